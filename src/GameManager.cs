/*
 * Runs one play session. At start it activates the single level object that matches the saved play
 * mode, starts an on-screen play clock, and sets the game running. Pause, game-over and game-end
 * paths set a state that freezes time through the time scale, show the matching menu and compose
 * scores. Levels call back through the delegate methods when a mission or the game finishes.
 */
using UnityEngine;
using System.Collections;

public class GameManager : MonoBehaviour {
	
	static public GameManager Instance{
		get;
		private set;
	}	

	/// <summary>
	/// Static, so other scripts can read the state without going through the instance; within this
	/// class only SetGameState writes it.
	/// </summary>
	static public GAMESTATE gameState = GAMESTATE.GAMERUNNING;

	void Awake () {
		if(Instance != null && Instance != this) {            
			Destroy (this.gameObject);        
		} else {            
			Instance = this;        
		}
	}
	
	public GameObject 	DummyLevel;
	public GameObject WolfLevel;
	public GameObject[]	Mission;
	public GameObject	Endless;

	public GameObject AS_Camera;

	public GameObject	AdMobPluginObject;
	public GameObject AdMobPluginIOS;

	private int		CurrentMission = 0;

	public MouseLooking		gunMouseLook;

	public LevelManager Currentlevelmanager;

	/// <summary>
	/// ActiveLevelDisableOtherMission must run before updateTimeUsing starts, because the coroutine
	/// reads iLastLevelTimeTaken before its first yield, and that value is loaded only in the
	/// mission branch.
	/// </summary>
	void Start () { // we do set playmode from gameobject activation setting
		ActiveLevelDisableOtherMission();

		StartCoroutine(updateTimeUsing(1.0f));
		SetSceneConfig();
		SetGameState(GAMESTATE.GAMERUNNING);
	}
	
	/// <summary>
	/// Seconds already spent on the saved mission level; in other modes it stays zero, so the clock
	/// starts from 0:0:0.
	/// </summary>
	int iLastLevelTimeTaken = 0;
	
	PLAYMODE	playmode;
	


	// we set level by PlayerPrefs.Resource 
	void ActiveLevelDisableOtherMission(){
		// Every level object is switched off first, so only the one chosen below stays active.
		DummyLevel.SetActive(false);
		WolfLevel.SetActive(false);
		Endless.SetActive(false);
		foreach(GameObject mission in Mission){
			mission.SetActive(false);
		}
		
		playmode = GameDataPlayerPrefs.Instance.playmode;
		switch(playmode){
		case PLAYMODE.DUMMY:
			OnScreenInfo.Instance.HideScreenInfo();
			AllMenuController.Instance.ShowAutoAim(false);
			DummyLevel.SetActive(true);
			break;
		case PLAYMODE.WOLF:
			OnScreenInfo.Instance.SetLevelInfo(string.Empty);
			AllMenuController.Instance.ShowAutoAim(true);
			WolfLevel.SetActive(true);
			break;
		case PLAYMODE.MISSION:
			iLastLevelTimeTaken = GameDataPlayerPrefs.Instance.GetTimeTaken();
			AllMenuController.Instance.ShowAutoAim(GameDataPlayerPrefs.Instance.GetCurrentPlayingDifficult() == DIFFICULTY.HARD? false:true);
			int iScene, iLevel, iWave;
			GameDataPlayerPrefs.Instance.dataMission.GetLevelReach(out iScene, out iLevel, out iWave);
			// The saved level number is one-based, so level 1 maps to Mission[0].
			CurrentMission = iLevel - 1;
			Mission[iLevel - 1].SetActive(true);
			break;
		case PLAYMODE.ENDLESS:
			AllMenuController.Instance.ShowAutoAim(GameDataPlayerPrefs.Instance.GetCurrentPlayingDifficult() == DIFFICULTY.HARD? false:true);
			OnScreenInfo.Instance.SetLevelInfo("ENDLESS");
			resetRecord();
			Endless.SetActive(true);
			break;
		}
	}
	
	/// <summary>
	/// Both effects are forced on at each start, so the death-motion check that follows reads back
	/// true.
	/// </summary>
	void SetSceneConfig(){//each time start game, use max effect at first
		GameDataPlayerPrefs.Instance.dataSetting.SetBulletEffect(true);
		GameDataPlayerPrefs.Instance.dataSetting.SetDeathMotion(true);
		ShowAS_ActionCamera(GameDataPlayerPrefs.Instance.dataSetting.GetDeathMotion()? true:false);
	}
	
	void resetRecord(){
		GameDataPlayerPrefs.Instance.dataEndless.ResetNowPlayingData();
	}
	
	/// <summary>
	/// Splits the starting seconds into a clock, then ticks it once per wait. Example: 125 saved
	/// seconds gives 0:2:5, with the next minute boundary at 180 and the next hour at 3600. When
	/// the level time plus the saved time reaches 180, the seconds reset and the minute becomes 3.
	/// The wait uses scaled time, so the clock stops while the time scale is zero.
	/// </summary>
	IEnumerator updateTimeUsing(float waittime){ // count time using, accumate by PlayerPrefs record
		
		int iHour = 0;
		int iMin = 0;
		int iSec = 0;
		
		int OneHourSec = 3600;
		int OneMinSec = 60;
		int iNextHourSecond = (iLastLevelTimeTaken / OneHourSec + 1) * OneHourSec;
		int iNextMinSecond = (iLastLevelTimeTaken / OneMinSec + 1) * OneMinSec;// nomarlized to per second
		
		iHour = iLastLevelTimeTaken / OneHourSec; // note: iLastLevelTimeTaken is for Mission case, if not become zero
		iMin = (iLastLevelTimeTaken % OneHourSec) / OneMinSec;
		iSec = (iLastLevelTimeTaken  % OneHourSec) % OneMinSec;
		int seconds = 0;
		while(true){
			yield return new WaitForSeconds(waittime);
			seconds = (int)Time.timeSinceLevelLoad + iLastLevelTimeTaken;
			
			if(seconds >= iNextMinSecond){
				iSec = 0;
				iMin++;
				iNextMinSecond += OneMinSec; // next
				if(seconds >= iNextHourSecond){ // next hour
					iHour ++;
					iNextHourSecond += OneHourSec;
					iMin = 0; // reset to zero
				}
			}else{
				iSec ++;
			}
			string info = " " + iHour + ":" + iMin + ":" + iSec;
			OnScreenInfo.Instance.SetTimeUsing(info);
		}
	}

	/// <summary>
	/// In mission mode, game over records the completion time and the final score; in endless mode
	/// it stores the time and sums the run. GotoMainMenu later checks for GAMEOVER so that this
	/// summing is not repeated.
	/// </summary>
	private void GotoMenuGameOver(){
		
		GameDataPlayerPrefs.Instance.SetGameOver(true);
		
		switch(playmode){
		case PLAYMODE.DUMMY:

			break;
		case PLAYMODE.WOLF:
			
			break;
		case PLAYMODE.MISSION:
			
			RecordLevelCompleteTime();
			AllMenuController.Instance.ShowMenu(MENU.LEVELOVER);
			ScoreDataPlayerPrefs.Instance.ComposeMissionNowScore(true);
			
			break;
		case PLAYMODE.ENDLESS:

			GameDataPlayerPrefs.Instance.SetTimeTaken(Time.timeSinceLevelLoad, false);
			AllMenuController.Instance.ShowMenu(MENU.ENDLESSOVER);

			GameDataPlayerPrefs.Instance.dataEndless.SumUpEndLessData();
			ScoreDataPlayerPrefs.Instance.ComposeEndlessScore(GetEndlessMode(), true);
			
			break;
		}
		SetGameState(GAMESTATE.GAMEOVER);
	}
	
	/// <summary>
	/// Shows the practice or level-end menu; in dummy and endless mode it only flags game over and
	/// stops time.
	/// </summary>
	private void GotoMenuGameEnd(){ // Endless or practice should not reach end
		GameDataPlayerPrefs.Instance.SetGameOver(true);
		
		switch(playmode){
		case PLAYMODE.DUMMY:
			break;
		case PLAYMODE.WOLF:
			AllMenuController.Instance.ShowMenu(MENU.PRACTICE_END);
			break;
		case PLAYMODE.MISSION:
			RecordLevelCompleteTime();
			AllMenuController.Instance.ShowMenu(MENU.LEVELEND);ScoreDataPlayerPrefs.Instance.ComposeMissionNowScore(true);
			break;
		case PLAYMODE.ENDLESS:
			break;
		}
		SetGameState(GAMESTATE.GAMEEND);
	}

	/// <summary>
	/// The state is set first, so time stops before the menu appears; mission and endless modes
	/// also compose a non-final score.
	/// </summary>
	public void ClickPause(){
		SetGameState(GAMESTATE.GAMEPAUSE);
		switch(playmode){
		case PLAYMODE.DUMMY:
			AllMenuController.Instance.ShowMenu(MENU.PRACTICE_PAUSE);
			break;
		case PLAYMODE.WOLF:
			AllMenuController.Instance.ShowMenu(MENU.PRACTICE_PAUSE);
			break;
		case PLAYMODE.MISSION:	
			AllMenuController.Instance.ShowMenu(MENU.LEVELPAUSE);	ScoreDataPlayerPrefs.Instance.ComposeMissionNowScore(false);
			break;
		case PLAYMODE.ENDLESS:
			GameDataPlayerPrefs.Instance.SetTimeTaken(Time.timeSinceLevelLoad, false);
			AllMenuController.Instance.ShowMenu(MENU.ENDLESSPAUSE);		ScoreDataPlayerPrefs.Instance.ComposeEndlessScore(GetEndlessMode(), false);
			break;
		}
	}
	
	/// <summary>
	/// The completion time adds this session's time since level load to the time already saved for
	/// the level.
	/// </summary>
	public void RecordLevelCompleteTime(){
		GameDataPlayerPrefs.Instance.dataMission.TimeTaken = iLastLevelTimeTaken + Time.timeSinceLevelLoad;
	}
	
	public void ClickConfig(){
		SetGameState(GAMESTATE.GAMEPAUSE);
		AllMenuController.Instance.ShowMenu(MENU.CONFIG);
	}
	
	public void GotoMainMenu(){
		
		switch(playmode){
		case PLAYMODE.DUMMY:
			break;
		case PLAYMODE.WOLF:
			break;
		case PLAYMODE.MISSION:
			ScoreDataPlayerPrefs.Instance.ComposeMissionNowScore(false);
			break;
		case PLAYMODE.ENDLESS:
			// Skipped after game over, because GotoMenuGameOver has already stored the time and
			// summed the endless data.
			if(gameState != GAMESTATE.GAMEOVER){
				GameDataPlayerPrefs.Instance.SetTimeTaken(Time.timeSinceLevelLoad, false);

				GameDataPlayerPrefs.Instance.dataEndless.SumUpEndLessData();
				ScoreDataPlayerPrefs.Instance.ComposeEndlessScore(GetEndlessMode(), false);
			}
			break;
		}
		
		GameDataPlayerPrefs.Instance.SaveDataToDisk(); // save data to disk
		
		Application.LoadLevel("MainMenu");
	}
	
	/// <summary>
	/// Every state other than running freezes the game by setting the time scale to zero.
	/// </summary>
	public void SetGameState(GAMESTATE state){
		gameState = state;
		if(gameState == GAMESTATE.GAMERUNNING){
			Time.timeScale = 1.0f;
		}else{
			Time.timeScale = 0.0f;
		}
	}
	
	/// <summary>
	/// After game over the scene is reloaded; from any other state the game simply resumes.
	/// </summary>
	public void RestartOrContinue(){
		if(gameState == GAMESTATE.GAMEOVER){
			RestartLevel();
		}else{
			ContinueGame();
		}
	}
	
	public void RestartLevel(){
		Application.LoadLevel(Application.loadedLevel);
	}
	
	public void ContinueGame(){
		SetGameState(GAMESTATE.GAMERUNNING);
	}
	
	public void NewGame(){ // reset stored data, then reload
		GameDataPlayerPrefs.Instance.ResetSavedData();//  reset stored.
		Application.LoadLevel(Application.loadedLevel);
	}
	
	public void UpdateGunMouseLookSpeed(){
		gunMouseLook.CalculateTouchSpeed();
	}
	

	public void ShowAS_ActionCamera(bool show){
		if(AS_Camera){
			AS_Camera.SetActive(show);
		}
	}
	/// <summary>
	/// Maps the stored endless difficulty number onto an endless score category; a value outside
	/// the three difficulties falls back to NOW.
	/// </summary>
	ENDLESSMODE GetEndlessMode(){
		switch((DIFFICULTY)GameDataPlayerPrefs.Instance.dataEndless.DifficultySetting){
		case DIFFICULTY.EASY:
			return ENDLESSMODE.EASY;
		case DIFFICULTY.NORMAL:
			return ENDLESSMODE.NORMAL;
		case DIFFICULTY.HARD:
			return ENDLESSMODE.HARD;
		default:
			return ENDLESSMODE.NOW;
		}
	}
	
	
	//------------------------------------Delegate Funtion for message route------------------------------
	public void delegateGameEnd(){
		GotoMenuGameEnd();
	}

	public void delegateGameOver(){
		GotoMenuGameOver();
	}

	/// <summary>
	/// Called by a level after its last wave. Deactivating the current mission object unsubscribes
	/// its LevelManager from wave events, and activating the next one runs that object's own enable
	/// and start. After the last mission the game ends.
	/// </summary>
	public void delegateNextMission(){
		if(CurrentMission < Mission.Length - 1){
			Mission[CurrentMission].GetComponent<LevelManager>().CleanDataForNextMission();
			Mission[CurrentMission].SetActive(false);
			CurrentMission ++;
			Mission[CurrentMission].SetActive(true);
		}else{
			GotoMenuGameEnd();
		}
	}
	
	/// <summary>
	/// The listener is removed first, so it handles this popup only once; a result text containing
	/// RATED stores 1 under the RATED preference.
	/// </summary>
	void onRatePopUpClose(CEvent e) {
		( e.dispatcher as IOSRateUsPopUp ).removeEventListener( "complete", onRatePopUpClose );
		
		string ID = e.data.ToString();
		if(ID.Contains("RATED")) {
			IOSNative.showMessage("Thanks!","Thanks for your rate,Enjoy!");
			PlayerPrefs.SetInt("RATED",1);
		}
	}
	public void PopupRateMe(){
		IOSRateUsPopUp rate = IOSRateUsPopUp.Create();
		rate.addEventListener("complete", onRatePopUpClose );
	}
}
