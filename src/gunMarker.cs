/*
 * Keeps the player's marker on the map: it follows the player's x/z on a fixed map height and
 * turns with the player's heading. It also matches the map camera's zoom to the first-person
 * camera's field of view and scales itself to the camera size. Start positions it once, and then a
 * coroutine updates it every 0.1 seconds.
 */
using UnityEngine;
using System.Collections;

public class gunMarker : MonoBehaviour {
	
	public GameObject mapRoot;
	public GameObject player;
	public GameObject mapCamera;
	public Camera theFPScamera;
	public float orthographicSize = 120.0f;
	float lastViewField = 60f;
	

	public static gunMarker Instance {get; private set;}
	void Awake(){
		if (Instance != null && Instance != this){
			Destroy(gameObject);
			return;			
		}else
			Instance = this;
	}

	// Use this for initialization
	void Start () {
		
		
		if(mapRoot) transform.parent = mapRoot.transform;
				
		// y is fixed at -99.5 so the marker sits on the map plane whatever the player's height.
		if(player) transform.position = new Vector3(player.transform.position.x, -99.5f, player.transform.position.z);
		SetMapCameraPos();
		StartCoroutine(updatePos(0.1f));
	}
	
	
	public void UpdateGunPosition(){
		
		
		if(player) transform.position = new Vector3(player.transform.position.x, -99.5f, player.transform.position.z);
			

	}
	
	public void SetMapCameraPos(){
	
		if(mapCamera)
			mapCamera.transform.position = new Vector3(transform.position.x, mapCamera.transform.position.y, transform.position.z);
	}


	
	/// <summary>
	/// The camera's orthographic size is recomputed only when the field of view changes. With
	/// orthographicSize 120 and a field of view of 30, the size is 120*20/30 = 80 and the marker
	/// scale is 8. A field of view of 60 equals the starting lastViewField, so it causes no
	/// recompute.
	/// </summary>
	protected IEnumerator updatePos(float waitTime){
        
	    while(true){
			   
		   yield return new WaitForSeconds(waitTime);
					
				if(player) 
					transform.localEulerAngles = new Vector3(0, player.transform.localEulerAngles.y, 0);

			   if(theFPScamera)
			   if(theFPScamera.fieldOfView != lastViewField){
				   
				   lastViewField = theFPScamera.fieldOfView;
				   if(mapCamera) mapCamera.camera.orthographicSize = orthographicSize*20f/lastViewField;
				   
			   }
			   if(mapCamera){
					float fScale = mapCamera.camera.orthographicSize/10;
					transform.localScale = new Vector3(fScale, fScale, fScale);
			   }				
			
					
				
			
			
	    }
	}	
	
	
	
}
