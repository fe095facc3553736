/*
 * Fills the upgrade page: it hides the rate-me button when assigned, sizes the title and body
 * fonts to a tenth and a twentieth of screen height, and shows the fixed upgrade text.
 */
using UnityEngine;

public class UpgradePage : MonoBehaviour {

	public UILabel Title;
	public UILabel Content;	
	
	public GameObject ButtonRateMe;
	
	
	string textContent = "\n     UPGRADE to play MORE LEVELS (More than 40)!\n     \n     MORE LOCATION, AND MORE MODE!\n\n     And share the SCORE in GAMECENTER with your friends!\n\n     And REMOVE ADS!\n\n     And even more!!!\n\t \n\t Wolves Coming...";


	// Use this for initialization
	void Start () {
	
		
		if(ButtonRateMe)			
			ButtonRateMe.SetActive(false);
		
		
		Title.fontSize = Screen.height/10;		
		Content.fontSize = Screen.height/20;
		Content.text = textContent;
	}
	
	
}
