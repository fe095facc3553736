/*
 * Keeps one MainMenuController alive across scene loads to hold the menu selection that MainMenu
 * reads, and switches on the ad plugin object at start.
 */
using UnityEngine;

public class MainMenuController : MonoBehaviour {
	
	
	public MAINMENUSELECT menuCurrent;
	public GameObject AdMobPluginObject;
	public GameObject AdMobPluginIOS;
	
	public static MainMenuController Instance {get; private set;}	
	
	void Awake(){
		
		if (Instance != null && Instance != this){
			Destroy(gameObject);
			return;			
		}else
			Instance = this;
		
		DontDestroyOnLoad(gameObject);

	}
	
	
	// Use this for initialization
	void Start () {
	
		AdMobPluginObject.SetActive(true);

	}
	
	


}
