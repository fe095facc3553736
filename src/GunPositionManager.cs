/*
 * On each timer tick, moves the player to the next of this object's transforms.
 * GetComponentsInChildren includes this object's own transform at index 0, so the cycle runs
 * through indices 1 to 5 and then wraps to 0.
 */
using UnityEngine;
using System.Collections;

public class GunPositionManager : MonoBehaviour {

	public GameObject player;
	public Transform currentPos;
	
	public int currentIndex = 1;
	
	// Use this for initialization
	void Start () {
	
	}
	IEnumerator switchGunPosition(float waitTime)
	{	while(true){
			yield return new WaitForSeconds(waitTime);
			Transform[] allChildren  = GetComponentsInChildren<Transform>();
			if(currentIndex == 5){
				currentIndex = 0;
				player.transform.position = allChildren[0].position;
			}else{
				currentIndex ++;
				player.transform.position = allChildren[currentIndex].position;
			}
		}
	}

}
