/*
 * Moves its object along its local forward axis at xmove units per second.
 */
using UnityEngine;

public class testMove : MonoBehaviour
{
	public float xmove = 1.28f;
    
    void Start()
    {
       
    }

    void Update()
    {
		transform.Translate(Vector3.forward * Time.deltaTime*xmove);
    }
}
