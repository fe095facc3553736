/*
 * Shows either help text or the saved score log in one pair of labels, and a button toggles
 * between them. Start loads the score text once from ScoreDataPlayerPrefs, so later score changes
 * appear only after the page restarts.
 */
using UnityEngine;

public class ScoreAndHelp : MonoBehaviour {
	
	
	public UILabel Label_Title;
	public UILabel Label_Content;
	public GameObject buttonGameCenter;
	
	string ScoreContent;
	
	int iMaxLineCharsScore = 65;	
	int iMaxLineCharsHelp = 42;
	int iMaxLines = 20;
	
	string strHelp="HELP";
	string strScore="SCORE";
	string HelpContent = "Goal:     Kill the wolves, Protect your sheep.\n             If all the sheep are killed by wolves than game over.\n\ngame Difficult: \n  Easy:     The bullet without Gravity effect,no drop, one shot kill the wolf.\n  Normal: The bullet with Gravity, and drop when tralvelling, One shot kill.\n  Hard:     The bullet with Gravity,Drop, One Head shot,or two body shot kill.\n               AutoTarget is disabled.\n\nFind the sheep and wolf by upright corner Radar.\n\nBullet Hit Effects and Action Slow motion Camera can be switched ON/OFF.\n\n\nBe Alert, WOLVES ARE COMING. . . . . .";

	/// <summary>
	/// Static, so the value is shared by all instances.
	/// </summary>
	static bool bShowHelp = true;
	
	
	// Use this for initialization
	void Start () {
		
		
		// Set to false so the toggle in ButtonScoreHelp flips it to true, and the page opens on
		// help.
		bShowHelp = false;
		ScoreContent = ScoreDataPlayerPrefs.Instance.GetScoreString();
	
		
		Label_Title.fontSize = Screen.height/20;
		
		if(buttonGameCenter)
			buttonGameCenter.SetActive(false);
			
		ButtonScoreHelp();
		

	}
	
	
	public void ButtonScoreHelp(){
		
		
		bShowHelp = !bShowHelp;
		
		if(bShowHelp)
			ShowHelp();
		else
			ShowScore();
		
	}
	
	void ShowHelp(){
			        
		
		// Font size is the smaller of a fifteenth of screen height and screen width divided by the
		// line length in characters. For 1920x1080 that is min(72, 45) = 45 for help; ShowScore
		// gets min(72, 29) = 29.
		Label_Content.fontSize = Screen.height/15<Screen.width/iMaxLineCharsHelp ? Screen.height/15:Screen.width/iMaxLineCharsHelp;
		Label_Title.text = strHelp;
		Label_Content.text = HelpContent;
	}
	
	void ShowScore(){

		Label_Content.fontSize = Screen.height/15<Screen.width/iMaxLineCharsScore ? Screen.height/15:Screen.width/iMaxLineCharsScore;			
		Label_Title.text = strScore;		
		Label_Content.text = ScoreContent;
	}
	
	

}
