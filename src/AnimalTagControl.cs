using UnityEngine;

/// <summary>
/// Billboard tag that follows an animal, keeps a steady on-screen size and clamps to the screen
/// edge when the animal is off view.
/// </summary>
public class AnimalTagControl : MonoBehaviour {
	
	public GameObject	theAnimal;
	
	public Material[]    TagMaterial;
	
	public Renderer	RenderInChild; // in Tag
	
	public Transform TagMesh;
	

	
	// Use this for initialization
	void Start () {
		
	}
	
	
	public void SetTagMaterail(int index){
		// Indexes past the material array are ignored.
		if(TagMaterial.Length > index){
			RenderInChild.material = TagMaterial[index];
		}
	}
	
	// Update is called once per frame
	void Update () {
		if(theAnimal == null || Camera.main == null){ // no parent to track
			return;
		}
		
		transform.position = theAnimal.transform.position; 	// teacking
		
		if(!theAnimal.GetComponent<Animation>().enabled){ // not active
			return;
		}
		
		Vector3 p = Camera.main.WorldToViewportPoint(transform.position);  // convert to screen position
	
		Vector3 toppos = new Vector3(transform.position.x, transform.position.y + 1.5f, transform.position.z); //+1.5f y axis to get the height view from camera
		
		Vector3 p2 = Camera.main.WorldToViewportPoint(toppos);  // convert to screen position
		
		// Viewport height of a 1.5 unit span above the animal; it shrinks with distance, so
		// dividing by it keeps the tag's screen size constant, e.g. 0.05 / 0.025 gives scale 2.
		float distanceWidthPos  = p2.y - p.y; // height
		
		// Guards against division by zero or a negative span.
		if(distanceWidthPos > 0.0000001f){
			TagMesh.localScale = Vector3.one * (0.05f / distanceWidthPos); // scale relative to this point.	
		}
		// for when out of screen 
		
		Rect outLineRect = new Rect(0.1f,0.1f,0.8f,0.8f); // out of line
		

		// Rect(x, y, width, height) spans 0.1..0.9 on each axis, the same edges as the clamp below.
		if (outLineRect.Contains(p) == false) {			// out of view port

			// Places the tag 10 units in front of the camera at the clamped viewport point.
			Vector3 worldSpaceAtFace = Camera.main.ViewportToWorldPoint(new Vector3(Mathf.Clamp(p.x, 0.1f, 0.9f), Mathf.Clamp(p.y, 0.1f, 0.9f), 10.0f));
			
			transform.position = worldSpaceAtFace;
			
			transform.Translate(0,-1.5f,0);

				
			TagMesh.localScale = Vector3.one * Camera.main.fieldOfView/60; // scale by field of view when out of screen
			
				
			
			RenderInChild.enabled = true;
			
			 
		}else{
				
			


			// When on screen, the tag shows only for far animals whose 1.5 unit span is under a
			// tenth of the view height.
			if(distanceWidthPos < 0.1f){	// if distance is long, show it
				RenderInChild.enabled = true;
			
					
			}else{
				RenderInChild.enabled = false;
			}
		}

		
		transform.LookAt (Camera.main.transform.position); // face to camera, for it's in billboard need. 
	}
}
