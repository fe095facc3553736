/*
 * A trigger that, when a collider carrying a WolfBehavior enters, reports this waypoint through
 * that wolf.
 */
using UnityEngine;

public class wayPoint : MonoBehaviour
{
    void Start()
    {
      
    }
	void OnTriggerEnter(Collider other) 
	{	
		WolfBehavior awolf = other.gameObject.GetComponent<WolfBehavior>();
		if(awolf) 
		{
			awolf.reachWayPoint(other.gameObject,gameObject);
		}	
	}

   
}
