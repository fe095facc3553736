/*
 * Stores mission progress in PlayerPrefs: the level reached packed into one integer, time taken,
 * difficulty and a game-over state. Each property reads or writes PlayerPrefs directly under a key
 * named after a DEPOSIT value, so nothing is cached in the instance and values persist between
 * sessions. The Text methods turn the stored values into display strings.
 */
using UnityEngine;

public class DataMission
{
	//Member
	private float MissionStartTime;

	private string ETS(DEPOSIT  oneEnum) 
	{
		return oneEnum.ToString();
	}

	private string ETSDIFFICULTY(DIFFICULTY  oneEnum) 
	{
		return oneEnum.ToString();
	}


	public DataMission()
	{
	}




	public void SetLevelReach(int Scene ,int LevelIndex, int WaveIndex)
	{
		// Packs the three indices as decimal digits, e.g. scene 1, level 2, wave 5 gives 1205;
		// unpacking only round-trips while LevelIndex is 0-9 and WaveIndex is 0-99.
		int val   = Scene * 1000 + LevelIndex * 100 + WaveIndex;
		LevelReach = val;
	}

	public void GetLevelReach(out int Scene , out int LevelIndex , out int WaveIndex)
	{
		// A stored 0 (PlayerPrefs' default for a missing key, and what Reset writes) is replaced
		// by 1101, meaning scene 1, level 1, wave 1, and written back.
		if (LevelReach == 0)
		{
			LevelReach = 1101;
		}

		int val = LevelReach;
		// Reverses the packing: 1205 gives scene 1205/1000 = 1, level 205/100 = 2, wave 1205%100 =
		// 5.
		Scene = val / 1000;
		LevelIndex = (val % 1000) / 100;
		WaveIndex  = val % 100;
	}

	public string TextLevelReach(out string text)
	{
		int scene, levelIndex, waveIndex;
		GetLevelReach(out scene, out levelIndex ,out waveIndex);

		return text = "Level " + scene + "-" + levelIndex + "-" + waveIndex; 
	}

	public string TextTimeTaken(out string text)
	{
		// Odd slots get zero-padded hours, minutes and seconds, and even slots hold the
		// separators, so 3725 seconds becomes "01:02:05".
		string[] textSet = new string[] {"" , "", ":", "", ":", ""};

		int hourTaken 		= (int)(TimeTaken / 3600);
		textSet[1] = hourTaken.ToString("00");

		int minuteTaken 	= ((int)(TimeTaken % 3600) / 60);
		textSet[3] = minuteTaken.ToString("00");

		int secTaken   		= ((int)TimeTaken % 60);
		textSet[5] = secTaken.ToString("00");

		return  text = string.Concat(textSet);
	}

	public string TextDifficulty(out string text)
	{
		// The stored integer is cast back to DIFFICULTY and shown by its enum name.
		return text = ETSDIFFICULTY((DIFFICULTY)DifficultySetting);
	}

	#region Properities
	public int LevelReach
	{
		get{return PlayerPrefs.GetInt(ETS(DEPOSIT.M_LEVELREACH))	;}
		set{PlayerPrefs.SetInt(ETS(DEPOSIT.M_LEVELREACH),value);}
	}

	public float TimeTaken
	{
		get{return PlayerPrefs.GetFloat(ETS(DEPOSIT.M_TIMETAKEN));}
		set{PlayerPrefs.SetFloat(ETS(DEPOSIT.M_TIMETAKEN),value);}
	}

	public int DifficultySetting
	{
		get
		{
			return PlayerPrefs.GetInt(ETS(DEPOSIT.M_DIFFICULTY));
		}
		
		set{PlayerPrefs.SetInt(ETS(DEPOSIT.M_DIFFICULTY), value );}
	}


	public int GameOver
	{
		get{return PlayerPrefs.GetInt(ETS(DEPOSIT.MISSION_GAMEOVER));}
		set{PlayerPrefs.SetInt(ETS(DEPOSIT.MISSION_GAMEOVER),value);}
	}

	public void Reset()
	{
		MissionStartTime = 0f;
		LevelReach = 0;
		TimeTaken = 0f;
		SetGameOver(false);
	}

	public bool isGameOver()
	{
		// True only after SetGameOver(true); HasPlayed is its counterpart for the GAMEOVERPLAYING
		// value that Reset writes.
		return (GameOver == (int)GAMEOVER.GAMEOVERWIN);
	}

	public void SetGameOver(bool isOver)
	{
		GameOver = isOver ? ((int)GAMEOVER.GAMEOVERWIN) : ((int)GAMEOVER.GAMEOVERPLAYING)  ;
	}

	public bool HasPlayed()
	{
		return (GameOver == (int)GAMEOVER.GAMEOVERPLAYING);
	}

	#endregion
}
