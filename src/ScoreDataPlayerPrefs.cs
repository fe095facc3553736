/*
 * Stores score lines as strings in PlayerPrefs. Each key is the name of a SCORE enum value.
 * Callers compose the current mission or endless result with ComposeMissionNowScore or
 * ComposeEndlessScore. Passing the log flag then pushes that result into a five-entry history, and
 * the oldest entry is dropped. GetScoreString joins the current results and the histories into the
 * text shown on the score page. The object destroys duplicates and survives scene loads, so there
 * is one Instance.
 */
using UnityEngine;

public class ScoreDataPlayerPrefs : MonoBehaviour {
	
	
	public static ScoreDataPlayerPrefs Instance {get; private set;}	
	
	/// <summary>
	/// Keeps the first instance and destroys later copies. DontDestroyOnLoad keeps it alive when
	/// the menu loads the game scene.
	/// </summary>
	void Awake(){
	
		if (Instance != null && Instance != this){
			Destroy(gameObject);
			return;
		}else
			Instance = this;
		
		DontDestroyOnLoad(gameObject);
	}
	
	
	
	/// <summary>
	/// Converts an enum value to its name, so for example SCORE.MISSION1 becomes the key
	/// "MISSION1".
	/// </summary>
	string ETS(SCORE oneEnum)
	{
		return oneEnum.ToString ();
	}
	
	
	// Use this for initialization
	void Start () {
		
		
		
	}
	
	/// <summary>
	/// Each property reads and writes PlayerPrefs directly with no cached field. A key never
	/// written reads as an empty string.
	/// </summary>
	public string MissionNow{
	
		set{
			PlayerPrefs.SetString(ETS(SCORE.MISSION_NOW), value);	
		}
		
		get{
			return PlayerPrefs.GetString(ETS(SCORE.MISSION_NOW));
		}
	}
	
	public string Mission1{
		
		set{
			PlayerPrefs.SetString(ETS(SCORE.MISSION1), value);	
		}
		
		get{
			return PlayerPrefs.GetString(ETS(SCORE.MISSION1));
		}
	}
	
	public string Mission2{
	
		set{
			PlayerPrefs.SetString(ETS(SCORE.MISSION2), value);	
		}
		
		get{
			return PlayerPrefs.GetString(ETS(SCORE.MISSION2));
		}
	}
	
	public string Mission3{
	
		set{
			PlayerPrefs.SetString(ETS(SCORE.MISSION3), value);	
		}
		
		get{
			return PlayerPrefs.GetString(ETS(SCORE.MISSION3));
		}
	}
	
	public string Mission4{
	
		set{
			PlayerPrefs.SetString(ETS(SCORE.MISSION4), value);	
		}
		
		get{
			return PlayerPrefs.GetString(ETS(SCORE.MISSION4));
		}
	}
	
	public string Mission5{
	
		set{
			PlayerPrefs.SetString(ETS(SCORE.MISSION5), value);	
		}
		
		get{
			return PlayerPrefs.GetString(ETS(SCORE.MISSION5));
		}
	}
	
	public string Endless_Easy{
	
		set{
			PlayerPrefs.SetString(ETS(SCORE.ENDLESS_EASY), value);	
		}
		
		get{
			return PlayerPrefs.GetString(ETS(SCORE.ENDLESS_EASY));
		}
	}
	
	public string Endless_Normal{
	
		set{
			PlayerPrefs.SetString(ETS(SCORE.ENDLESS_NORMAL), value);	
		}
		
		get{
			return PlayerPrefs.GetString(ETS(SCORE.ENDLESS_NORMAL));
		}
	}
	
	public string Endless_Hard{
	
		set{
			PlayerPrefs.SetString(ETS(SCORE.ENDLESS_HARD), value);	
		}
		
		get{
			return PlayerPrefs.GetString(ETS(SCORE.ENDLESS_HARD));
		}
	}
	
	
	
	public string Endless1{
		
		set{
			PlayerPrefs.SetString(ETS(SCORE.ENDLESS1), value);	
		}
		
		get{
			return PlayerPrefs.GetString(ETS(SCORE.ENDLESS1));
		}
	}
	
	public string Endless2{
		
		set{
			PlayerPrefs.SetString(ETS(SCORE.ENDLESS2), value);	
		}
		
		get{
			return PlayerPrefs.GetString(ETS(SCORE.ENDLESS2));
		}
	}
	
	public string Endless3{
		
		set{
			PlayerPrefs.SetString(ETS(SCORE.ENDLESS3), value);	
		}
		
		get{
			return PlayerPrefs.GetString(ETS(SCORE.ENDLESS3));
		}
	}
	
	public string Endless4{
		
		set{
			PlayerPrefs.SetString(ETS(SCORE.ENDLESS4), value);	
		}
		
		get{
			return PlayerPrefs.GetString(ETS(SCORE.ENDLESS4));
		}
	}
	
	public string Endless5{
		
		set{
			PlayerPrefs.SetString(ETS(SCORE.ENDLESS5), value);	
		}
		
		get{
			return PlayerPrefs.GetString(ETS(SCORE.ENDLESS5));
		}
	}
		
	
	
	
	
	
	void ComposeEndlessScoreEasy(){
		
		string stringtime;
		System.DateTime today = System.DateTime.Now;
		float fAccuracy = 0.0f;
		
		// Accuracy stays 0 when no shots were fired, which avoids a division by zero. For example,
		// 45 hits from 60 shots gives 0.75.
		if(GameDataPlayerPrefs.Instance.dataEndless.ESGunShots != 0)
			fAccuracy = (float)GameDataPlayerPrefs.Instance.dataEndless.ESGunHits / (float)GameDataPlayerPrefs.Instance.dataEndless.ESGunShots;

		
		
		Endless_Easy = today.ToString();
		// Each += reads and rewrites the stored string. "000" pads counts to three digits, so 7
		// becomes "007", and "00.0%" turns 0.75 into "75.0%".
		Endless_Easy += " KILLED: "+GameDataPlayerPrefs.Instance.dataEndless.ESWolfKilled.ToString("000");
		Endless_Easy += " LOST: "+GameDataPlayerPrefs.Instance.dataEndless.ESSheepLost.ToString("00");
		Endless_Easy += " SHOTS:"+GameDataPlayerPrefs.Instance.dataEndless.ESGunShots.ToString("000");
		Endless_Easy += " HITS: "+GameDataPlayerPrefs.Instance.dataEndless.ESGunHits.ToString("000");
		Endless_Easy += " ACCURACY: "+fAccuracy.ToString("00.0%");
		Endless_Easy += " TIME:"+GameDataPlayerPrefs.Instance.dataEndless.TextTimeTaken(ENDLESSMODE.EASY, out stringtime, false);
		Endless_Easy += " MODE:Easy";
			
		
	}
	
	void ComposeEndlessScoreNormal(){
		
		string stringtime;
		System.DateTime today = System.DateTime.Now;
		float fAccuracy = 0.0f;
		
		if(GameDataPlayerPrefs.Instance.dataEndless.NMGunShots != 0)
			fAccuracy = (float)GameDataPlayerPrefs.Instance.dataEndless.NMGunHits / (float)GameDataPlayerPrefs.Instance.dataEndless.NMGunShots;

		
		Endless_Normal = today.ToString();
		Endless_Normal += " KILLED: "+GameDataPlayerPrefs.Instance.dataEndless.NMWolfKilled.ToString("000");
		Endless_Normal += " LOST: "+GameDataPlayerPrefs.Instance.dataEndless.NMSheepLost.ToString("00");
		Endless_Normal += " SHOTS:"+GameDataPlayerPrefs.Instance.dataEndless.NMGunShots.ToString("000");
		Endless_Normal += " HITS: "+GameDataPlayerPrefs.Instance.dataEndless.NMGunHits.ToString("000");
		Endless_Normal += " ACCURACY: "+fAccuracy.ToString("00.0%");
		Endless_Normal += " TIME:"+GameDataPlayerPrefs.Instance.dataEndless.TextTimeTaken(ENDLESSMODE.NORMAL, out stringtime, false);
		Endless_Normal += " MODE:Normal";
			
		
	}
	
	void ComposeEndlessScoreHard(){
		
		string stringtime;
		System.DateTime today = System.DateTime.Now;
		float fAccuracy = 0.0f;
		
		if(GameDataPlayerPrefs.Instance.dataEndless.HDGunShots != 0)
			fAccuracy = (float)GameDataPlayerPrefs.Instance.dataEndless.HDGunHits / (float)GameDataPlayerPrefs.Instance.dataEndless.HDGunShots;

		
		Endless_Hard = today.ToString();
		Endless_Hard += " KILLED: "+GameDataPlayerPrefs.Instance.dataEndless.HDWolfKilled.ToString("000");
		Endless_Hard += " LOST: "+GameDataPlayerPrefs.Instance.dataEndless.HDSheepLost.ToString("00");
		Endless_Hard += " SHOTS:"+GameDataPlayerPrefs.Instance.dataEndless.HDGunShots.ToString("000");
		Endless_Hard += " HITS: "+GameDataPlayerPrefs.Instance.dataEndless.HDGunHits.ToString("000");
		Endless_Hard += " ACCURACY: "+fAccuracy.ToString("00.0%");
		Endless_Hard += " TIME:"+GameDataPlayerPrefs.Instance.dataEndless.TextTimeTaken(ENDLESSMODE.HARD, out stringtime, false);
		Endless_Hard += " MODE:Hard";
			
		
	}
	
	/// <summary>
	/// Shifting from the oldest slot down keeps each value intact; going the other way would copy
	/// one value into every slot. Mission5 is overwritten, and MissionNow must already hold the new
	/// result.
	/// </summary>
	void AddNewMissionLog(){
		
		Mission5 = Mission4;
		Mission4 = Mission3;
		Mission3 = Mission2;
		Mission2 = Mission1;
		Mission1 = MissionNow;		
		
	}
	
	/// <summary>
	/// Rotates like the mission log, then puts the current result for the given mode into Endless1.
	/// A mode outside the three cases leaves Endless1 equal to Endless2 after the shift.
	/// </summary>
	void AddNewEndlessLog(ENDLESSMODE endlessmode){
		
		Endless5 = Endless4;
		Endless4 = Endless3;
		Endless3 = Endless2;
		Endless2 = Endless1;

		
		switch (endlessmode){
			
		case ENDLESSMODE.EASY:
			Endless1 = Endless_Easy;			
			break;
			
		case ENDLESSMODE.NORMAL:
			Endless1 = Endless_Normal;				
			break;
			
		case ENDLESSMODE.HARD:
			Endless1 = Endless_Hard;				
			break;			
		}		
		
	}
	
	/// <summary>
	/// The current mission and the three current endless results are marked with "*", and each
	/// history block follows its current entries. Empty slots still add their newline.
	/// </summary>
	public string GetScoreString(){
		
		string composeString = "MISSION:\n";
		
		
		composeString+= MissionNow+"*\n";
		composeString+= Mission1+"\n";
		composeString+= Mission2+"\n";
		composeString+= Mission3+"\n";
		composeString+= Mission4+"\n";
		composeString+= Mission5+"\n\n";
		
		composeString+= "ENDLESS\n";
		
		composeString+= Endless_Easy+"*\n";
		composeString+= Endless_Normal+"*\n";
		composeString+= Endless_Hard+"*\n";
		
		
		composeString+= Endless1+"\n";
		composeString+= Endless2+"\n";
		composeString+= Endless3+"\n";
		composeString+= Endless4+"\n";
		composeString+= Endless5+"\n";		
		
		return composeString;
	}
	
	/// <summary>
	/// MissionNow is rebuilt before AddNewMissionLog runs, so the log takes the fresh result. The
	/// out strings from the Text calls are not used here.
	/// </summary>
	public void ComposeMissionNowScore(bool bAddLog = false){

		string stringtime;	
		
		System.DateTime today = System.DateTime.Now;
		MissionNow = today.ToString();
		MissionNow += " LEVELREACH: " + GameDataPlayerPrefs.Instance.dataMission.TextLevelReach(out stringtime);
		MissionNow += " TIMETAKEN: " + GameDataPlayerPrefs.Instance.dataMission.TextTimeTaken(out stringtime);
		MissionNow += " DIFFICULTY:" + GameDataPlayerPrefs.Instance.dataMission.TextDifficulty(out stringtime);
		
		if(bAddLog)
			AddNewMissionLog();
		
		
	}
	
	
	/// <summary>
	/// The result is composed first because AddNewEndlessLog copies the stored Endless_Easy,
	/// Endless_Normal or Endless_Hard value into the history.
	/// </summary>
	public void ComposeEndlessScore(ENDLESSMODE mode, bool bAddlog = false){
		
		switch(mode){
		case ENDLESSMODE.EASY:
			ComposeEndlessScoreEasy();					
			break;
			
		case ENDLESSMODE.NORMAL:
			ComposeEndlessScoreNormal();
			break;
		
		case ENDLESSMODE.HARD:
			ComposeEndlessScoreHard();			
			break;
		}
		
		if(bAddlog) AddNewEndlessLog(mode);
	}
	
	
	
	
		
}
