/*
 * Makes a map marker follow one object's x/z at the map height every 0.3 seconds and scales it to
 * the map camera's orthographic size, a tenth of it. Once the tracked transform is gone, since
 * destroyed objects compare as null, the marker destroys its own GameObject one second later.
 */
using UnityEngine;
using System.Collections;

public class mapMarker : MonoBehaviour {
	
	public Transform theObjectTransform;
	public Transform theMapRoot;
	public Camera theMapCamera;
	public float fZoomFactor = 100f;
	
	// Use this for initialization
	void Start () {
	
		if(theMapRoot) transform.parent = theMapRoot.transform;

		StartCoroutine(updatePos(0.3f));
	}
	
	

	
	protected IEnumerator updatePos(float waitTime){
        
	    while(true){
			   
		   	yield return new WaitForSeconds(waitTime);
		
				
				if(theMapCamera){
					float fScale = theMapCamera.orthographicSize/10;
					transform.localScale = new Vector3(fScale, fScale, fScale);
				}							
				
				if(theObjectTransform){
						
					transform.position = new Vector3(theObjectTransform.position.x, -99, theObjectTransform.position.z);
				
				}else{
				
					DestroyObject(this.gameObject,1);	
				}
					
					
				
	    }
	}
	
	

}
