/*
 * Sizes the touch-to-play label to the screen height, then loads MainMenu on the first touch or
 * after ten seconds, whichever comes first.
 */
using UnityEngine;
using System.Collections;

public class LetUsGo : MonoBehaviour {

	public UILabel TouchToPlay;
	// Use this for initialization
	IEnumerator Start () 
	{
		TouchToPlay.fontSize = Screen.height/30;
		
		yield return new WaitForSeconds(10f);
		StartGameNow();
	}

	void StartGameNow()
	{
		Application.LoadLevel("MainMenu");
	}
	
	
	void Update()
	{
		if (Input.touchCount >0)
		{
			TouchToPlay.text = "LOADING......";
			
			StartGameNow();
		}
	}
}
