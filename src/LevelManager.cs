/*
 * Drives the waves of one level. It builds a fixed list of wave settings, waits briefly after
 * start and sends the first wave through nextWave. It then reacts to each wave the wolves manager
 * finishes by sending the next wave, asking GameManager for the next mission, or ending the game,
 * depending on the play mode. In mission mode, progress is saved as waves advance.
 */
using UnityEngine;
using System.Collections;

public class LevelManager : MonoBehaviour {
	
	public	delegate	void	GotoNextWave(WaveSetting waveSetting);
	public	delegate	void	NextMission();
	public	delegate	void	EndGame();
	
	public SheepManager			sheepManager;
	
	public WolvesManager 			wolvesManager;
	
	public GotoNextWave 		nextWave;
	
	public int		IndexCurrentWave = 0; // index
	
	public Transform player;
	public Transform gunPos;
	public NextMission nextmission;
	public EndGame endgame;
	
	private int		TotalAnimal = 6;
	private int		wolfFacter = 5; //weight of a wolf
	private int		iStartSheepNum = 4;

	private PLAYMODE playmode;
	
	public ArrayList waveList = new ArrayList();

	//for mission
	public int SceneIndex = 1; // scene, and task  with Level
	public int LevelIndex = 1; // level in Game

	/// <summary>
	/// Example with 6 animals: 4 sheep get 1 to 2 wolves, 3 sheep get 1 to 3, 2 sheep get 1 to 4,
	/// and 1 sheep gets 1 to 5. That gives 14 waves of rising difficulty; a wave with 3 wolves
	/// stores totalWolf 15.
	/// </summary>
	void InitAttackList(){
		iStartSheepNum = TotalAnimal - 2;
		for(int iSheep =  iStartSheepNum ; iSheep >= 1 ; iSheep --){	//1 sheep - 4 sheep
			for(int iwolf = 1 ;iwolf <= TotalAnimal - iSheep ; iwolf ++){ // 1 wolf - 5 wolf
				WaveSetting waveSet = new WaveSetting();
				waveSet.totalWolf = iwolf * wolfFacter;
				waveSet.numWolf = iwolf;
				waveSet.numSheep = iSheep;
				waveList.Add(waveSet);
			}
		}
	}
	
	IEnumerator Start () {
		
		nextmission = GameManager.Instance.delegateNextMission;
		InitAttackList();
		
		player.position = gunPos.position;
		
		gunMarker.Instance.UpdateGunPosition();
		gunMarker.Instance.SetMapCameraPos();
		
		player.gameObject.GetComponent<MouseLooking>().target = sheepManager.spawnPoint.gameObject;
		
		endgame = GameManager.Instance.delegateGameEnd;
	
		playmode = GameDataPlayerPrefs.Instance.playmode;
		GameManager.Instance.Currentlevelmanager = this;
		// nextWave is invoked directly after this wait, so a handler must be attached by then.
		yield return new WaitForSeconds(0.5f);
		
		switch(playmode){ // then start each wave
		case PLAYMODE.DUMMY:

			break;
		case PLAYMODE.WOLF:

			// Wolf practice always uses the last wave in the list: 1 sheep and 5 wolves.
			nextWave(waveList[waveList.Count - 1] as WaveSetting);
			
			break;
		case PLAYMODE.MISSION:
			
			CheckLevelNumber();

			int tmpScene, tmpLevel;
			// The saved wave number is one-based and applies only when the saved level is this
			// one; otherwise play starts at wave 1. A saved wave beyond the list length starts no
			// wave.
			GameDataPlayerPrefs.Instance.dataMission.GetLevelReach(out tmpScene, out tmpLevel, out IndexCurrentWave);
			if(tmpLevel != LevelIndex){
				IndexCurrentWave = 1;
			}
			
			if(IndexCurrentWave <= waveList.Count)
			{
				nextWave(waveList[IndexCurrentWave - 1] as WaveSetting);
			}
			
			ShowWaveLevelInfoNow(LevelIndex, IndexCurrentWave);
			
			if(IndexCurrentWave == 1){
				GameDataPlayerPrefs.Instance.dataMission.SetLevelReach(SceneIndex, LevelIndex, IndexCurrentWave);
			}
			
			break;
		case PLAYMODE.ENDLESS:
			DIFFICULTY dif = GameDataPlayerPrefs.Instance.GetCurrentPlayingDifficult();
			
			// These are zero-based list indices: 1 is 4 sheep with 2 wolves, 8 is 2 sheep with 4
			// wolves, and 13 is 1 sheep with 5 wolves.
			int indexWave = 1;
			switch(dif)
			{
			case DIFFICULTY.EASY:
				indexWave = 1;
				break;
			case DIFFICULTY.NORMAL:
				indexWave = 8;
				break;
			case DIFFICULTY.HARD:
				indexWave = 13;
				break;
			}
			nextWave(waveList[indexWave] as WaveSetting);
			
			break;
		}
	}
	
	/// <summary>
	/// The first digit found in the object name wins, so a name containing both 1 and 3 gives level
	/// 1; a name without 1, 2 or 3 keeps the inspector value.
	/// </summary>
	void CheckLevelNumber(){
		if(name.Contains("1")){
			LevelIndex = 1;
		}else if(name.Contains("2")){
			LevelIndex = 2;
		}else if(name.Contains("3")){
			LevelIndex = 3;
		}
	}

	/// <summary>
	/// Subscribing only while enabled keeps an inactive mission from reacting when the wolves
	/// manager finishes a wave.
	/// </summary>
	void OnEnable(){
		wolvesManager.waveFinished += this.WaveFinished;
	}
	void OnDisable(){
		wolvesManager.waveFinished -= this.WaveFinished;
	}
	void OnDestroy(){
		wolvesManager.waveFinished -= this.WaveFinished;
	}

	void WaveFinished(){ // set next 
		switch(playmode){
		case PLAYMODE.DUMMY:
			if(endgame != null) endgame ();
			break;
		case PLAYMODE.WOLF:
			if(endgame != null) endgame ();
			break;
		case PLAYMODE.MISSION:
			
			GameManager.Instance.RecordLevelCompleteTime();
			
			if(IndexCurrentWave < waveList.Count){
				IndexCurrentWave ++;
				nextWave(waveList[IndexCurrentWave - 1] as WaveSetting);
				ShowWaveLevelInfoNow(LevelIndex, IndexCurrentWave);
				GameDataPlayerPrefs.Instance.dataMission.SetLevelReach(SceneIndex, LevelIndex, IndexCurrentWave);
			}else{
				if(nextmission != null) {nextmission();}
				else{if(endgame != null) endgame ();}
			}
			
			break;
		case PLAYMODE.ENDLESS:
			
			// The float form of Random.Range can return its maximum, and the modulo wraps that
			// case back to 0. With 14 waves, a result of 14 becomes index 0, while 13.7 truncates
			// to 13.
			int indexWave = (int)Random.Range(0f, waveList.Count) % waveList.Count;
			
			nextWave(waveList[indexWave] as WaveSetting);
			
			break;
		}
	}
	
	public void RestartLevel(){
		// Only a wave number from 1 to the list length is replayed.
		if(IndexCurrentWave > 0 && IndexCurrentWave <= waveList.Count){
			nextWave(waveList[IndexCurrentWave - 1] as WaveSetting);
			ShowWaveLevelInfoNow(LevelIndex, IndexCurrentWave);}
	}
	
	public void CleanDataForNextMission(){
		sheepManager.CleanSheepForNextMission();
	}
	
	void ShowWaveLevelInfoNow(int ilevel, int iwave){
		if(GameDataPlayerPrefs.Instance.playmode == PLAYMODE.MISSION){
			string string_level = string.Empty;
			string string_wave = string.Empty;
			// The gun position notice shows only for wave 1 on levels other than 1.
			if(iwave == 1 && ilevel != 1){string_level += MenuResource.Instance.GetGunPostionChangeInfoString();}
			string_wave += "Level " + ilevel + "\n Wave " + iwave; 
			AllMenuController.Instance.ShowLevelOrWaveInfo(string_level + string_wave);
			OnScreenInfo.Instance.SetLevelInfo(string_wave);
		}
	}
}
