/*
 * Drives the main menu: public handlers wired to buttons choose a play mode or difficulty, record
 * it on the shared MainMenuController and GameDataPlayerPrefs singletons, and then either open
 * another page or load the game scene. Pages are GameObjects shown one at a time: GotoPage pushes
 * the page being left onto MenuStack, and BackPage pops it back. Most handlers return at once
 * while isChartBoostVisible reports an ad impression on screen, so taps under the ad do nothing.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class MainMenu : MonoBehaviour {

	public GameObject theMainMenu;
	public GameObject theLoadingPage;
	public GameObject theMemuDifficulty;
	public GameObject theMenuNewContinue;
	public GameObject theScoreHelp;
	public GameObject theUpgradePage;
	public GameObject theHelpAndUpgrade;
	public GameObject thePageNewFeature;
	public GameObject theButtonUpgrade;
	public GameObject theLabelFree;
	public GameObject theButtonScore;
	public GameObject theLabelPro;
	
	/// <summary>
	/// Page currently shown. It is null until the first GotoPage, which is why that first call
	/// pushes nothing onto the stack.
	/// </summary>
	GameObject lastPage;
	/// <summary>
	/// Pages left by GotoPage, most recent on top; BackPage restores them in reverse order.
	/// </summary>
	Stack MenuStack = new Stack();
	
	
	// Use this for initialization
	static bool bShowHelp = true;
	void Start () {

		// Both labels are sized from the screen: font size and height are a sixth of screen height
		// and width is two thirds of screen width, so 1920x1080 gives a 180 px font, 180 px height
		// and 1280 px width.
		theLabelPro.GetComponent<UILabel>().fontSize = Screen.height/6;
		theLabelPro.GetComponent<UILabel>().width = Screen.width*2/3;
		theLabelPro.GetComponent<UILabel>().height = Screen.height/6;
			
		theLabelFree.GetComponent<UILabel>().fontSize = Screen.height/6;
		theLabelFree.GetComponent<UILabel>().width = Screen.width*2/3;
		theLabelFree.GetComponent<UILabel>().height = Screen.height/6;
		
		
		theButtonScore.SetActive(false);
		theLabelPro.SetActive(false);
				
		// The main menu must be opened first so it becomes lastPage; the new-feature panel is then
		// switched on over it directly, without touching the page stack.
		GotoPage(theMainMenu);
		CheckAndShowNewFeature();
		
	

	}
	
	bool isChartBoostVisible(){
		
		return Chartboost.CBBinding.isImpressionVisible();
	}
	
	/// <summary>
	/// Hides and stacks the current page before showing the new one, so only one page from this
	/// stack is active at a time and BackPage can return to it.
	/// </summary>
	public void GotoPage(GameObject newPage){
		if(lastPage){
			MenuStack.Push(lastPage);
			lastPage.SetActive(false);
		}
		newPage.SetActive(true);
		lastPage = newPage;
		

	
	}



	/// <summary>
	/// Needs at least one page pushed by an earlier GotoPage, because Stack.Pop throws
	/// InvalidOperationException on an empty stack.
	/// </summary>
	public void BackPage(){
		lastPage.SetActive(false);
		lastPage = (GameObject)MenuStack.Pop() ;
		lastPage.SetActive(true);
	}
	
	public void MenuDummy(){
		if(isChartBoostVisible()){
			return;	
		}	
		MainMenuController.Instance.menuCurrent = MAINMENUSELECT.DUMMY;
		GameDataPlayerPrefs.Instance.playmode = PLAYMODE.DUMMY;
		LoadGame();
	}
	
	public void MenuWolf(){
		
		if(isChartBoostVisible()){
			return;	
		}	
		MainMenuController.Instance.menuCurrent = MAINMENUSELECT.WOLF;
		GameDataPlayerPrefs.Instance.playmode = PLAYMODE.WOLF;
		LoadGame();
		
	}
	
	/// <summary>
	/// A mission already played goes to the New/Continue choice; otherwise it goes straight to
	/// difficulty selection.
	/// </summary>
	public void MenuMission(){
		if(isChartBoostVisible()){
			return;	
		}	
		MainMenuController.Instance.menuCurrent = MAINMENUSELECT.MISSION;
		GameDataPlayerPrefs.Instance.playmode = PLAYMODE.MISSION;
		if(GameDataPlayerPrefs.Instance.dataMission.HasPlayed()){
			GotoPage(theMenuNewContinue);
		}else{
			GotoPage(theMemuDifficulty);
		}
	}
	
	/// <summary>
	/// Endless always goes to difficulty selection first; the check for an earlier game happens in
	/// the difficulty handlers.
	/// </summary>
	public void MenuEndless(){
		if(isChartBoostVisible()){
			return;	
		}				
		MainMenuController.Instance.menuCurrent = MAINMENUSELECT.ENDLESS;
		GameDataPlayerPrefs.Instance.playmode = PLAYMODE.ENDLESS;
		GotoPage(theMemuDifficulty);
	}
	
	
	
	public void MenuScore(){
		if(isChartBoostVisible()){
			return;	
		}		
		MainMenuController.Instance.menuCurrent = MAINMENUSELECT.SCORE;
		GotoPage(theScoreHelp);
	}
	
	public void MenuUpgrade(){
		if(isChartBoostVisible()){
			return;	
		}		
		MainMenuController.Instance.menuCurrent = MAINMENUSELECT.UPGRADE;
		GotoPage(theUpgradePage);
	}
	
	public void MenuHelpAndUpgrade(){
		if(isChartBoostVisible()){
			return;	
		}		
		MainMenuController.Instance.menuCurrent = MAINMENUSELECT.HELPANDUPGRADE;
		GotoPage(theHelpAndUpgrade);
	}

	/// <summary>
	/// In mission mode a new game still needs a difficulty, so it opens that page. Any other mode
	/// resets saved data and loads at once.
	/// </summary>
	public void MenuNewGame(){
		
		if(isChartBoostVisible()){
			return;	
		}
		
		if( MainMenuController.Instance.menuCurrent == MAINMENUSELECT.MISSION )
				GotoPage(theMemuDifficulty);
		else{
			GameDataPlayerPrefs.Instance.ResetSavedData();
			LoadGame();
		}
	}
		
	/// <summary>
	/// Mission continues from its saved data unchanged. Other modes clear only the endless
	/// now-playing data before loading.
	/// </summary>
	public void MemuContinue(){
		if(isChartBoostVisible()){
			return;	
		}		
			
		if( MainMenuController.Instance.menuCurrent == MAINMENUSELECT.MISSION )
				LoadGame();
		else{
			GameDataPlayerPrefs.Instance.dataEndless.ResetNowPlayingData();			
			LoadGame();
		}
	}
	
	/// <summary>
	/// Stores the difficulty, then in mission mode starts a fresh game. In endless mode an earlier
	/// game leads to the New/Continue page; otherwise a fresh game starts.
	/// </summary>
	public void MenuEasy(){
		if(isChartBoostVisible()){
			return;	
		}		
		GameDataPlayerPrefs.Instance.SetDifficulty(DIFFICULTY.EASY);
		if(MainMenuController.Instance.menuCurrent == MAINMENUSELECT.MISSION)
			LoadGame(true);
		else{
			if(GameDataPlayerPrefs.Instance.dataEndless.HasPlayed()){
				GotoPage(theMenuNewContinue);
			}else{
				LoadGame(true);	
			}
		}
	}
	
	/// <summary>
	/// Same routing as MenuEasy, with NORMAL difficulty.
	/// </summary>
	public void MenuNormal(){
		if(isChartBoostVisible()){
			return;	
		}	

		GameDataPlayerPrefs.Instance.SetDifficulty(DIFFICULTY.NORMAL);
		if(MainMenuController.Instance.menuCurrent == MAINMENUSELECT.MISSION)
			LoadGame(true);
		else{
			if(GameDataPlayerPrefs.Instance.dataEndless.HasPlayed()){
				GotoPage(theMenuNewContinue);
			}else{
				LoadGame(true);	
			}
		}		
		
		
	}
	
	/// <summary>
	/// Same routing as MenuEasy, with HARD difficulty.
	/// </summary>
	public void MenuHard(){
		if(isChartBoostVisible()){
			return;	
		}		

		GameDataPlayerPrefs.Instance.SetDifficulty(DIFFICULTY.HARD);
		if(MainMenuController.Instance.menuCurrent == MAINMENUSELECT.MISSION)
			LoadGame(true);
		else{
			if(GameDataPlayerPrefs.Instance.dataEndless.HasPlayed()){
				GotoPage(theMenuNewContinue);
			}else{
				LoadGame(true);	
			}
		}
		

		
	}
	
	
	public void MenuBack(){
		if(isChartBoostVisible()){
			return;	
		}

		BackPage();
	}
	
	
	public void MenuScoreHelp(){
		if(isChartBoostVisible()){
			return;	
		}
		
		
		if(bShowHelp){
			
			
		}
			
	}
	
	public void ButtonUpgrade(){
		
		if(isChartBoostVisible()){
			return;	
		}
		
		Application.OpenURL("market://details?id=com.example.wolvescomingalps");

	}
	
	public void ButtonGameWebsite(){
		if(isChartBoostVisible()){
			return;	
		}		
		Application.OpenURL("http://wolvescoming.example");
		
	}
	
	
	public void MenuGameCenter(){
		if(isChartBoostVisible()){
			return;	
		}		
		
		GameCenterController.Instance.ShowLeaderBoards();
		
	}
	
	
	/// <summary>
	/// bNewGame makes LoadGame wipe saved data through ResetSavedData before loading; the default
	/// keeps saved data for continuing.
	/// </summary>
	void LoadGame(bool bNewGame = false){
		
		if(isChartBoostVisible())
			return;
		
		if(bNewGame)
			GameDataPlayerPrefs.Instance.ResetSavedData();
		
		// The scene loads only when both pages are assigned. The current page is hidden and the
		// loading page shown before Application.LoadLevel replaces the scene.
		if( theMainMenu && theLoadingPage ){
			lastPage.SetActive(false);
			theLoadingPage.SetActive(true);
			Application.LoadLevel("Level_RockMount");
		}
			
		
	}

	
	
	public void MenuRateMe(){
		if(isChartBoostVisible()){
			return;	
		}				
		IOSRateUsPopUp.Create();
		
	}
	
	
	// new feature page
	
	void CheckAndShowNewFeature(){
		
		// GetInt returns 0 for a missing key, so the panel appears on first launch and again
		// whenever the stored value differs from versionHave. After that it is stored so later
		// starts skip the panel.
		int newGame = PlayerPrefs.GetInt("HasShowNewFeature");
		
		int versionHave = 9;
		
		if(newGame != versionHave)	{
			ButtonNewFeature();
			PlayerPrefs.SetInt("HasShowNewFeature", versionHave);					
		}
		
		
	}
	
	public void ButtonCloseNewFeature(){
		thePageNewFeature.SetActive(false);
	}
	
	public void ButtonNewFeature(){
		thePageNewFeature.SetActive(true);
	}
	



}
