/*
 * Keeps one scene-surviving object that holds the current play mode and the three
 * PlayerPrefs-backed data objects, and sends game events to the endless or mission data according
 * to playmode. Awake keeps the first instance and destroys later copies. Start prepares the
 * settings defaults and clears the endless now-playing counters. The per-event counters change
 * only in ENDLESS mode, and nothing reaches disk until SaveDataToDisk calls PlayerPrefs.Save.
 */
using UnityEngine;

public class GameDataPlayerPrefs : MonoBehaviour
{

    #region  Constructors
    public GameDataPlayerPrefs()
	{

	}
    #endregion

    #region Init data
    public static GameDataPlayerPrefs Instance { get; private set; }
    #endregion

    #region DataProps
    /// <summary>
    /// PlayMode choice
    /// </summary>
    public PLAYMODE playmode;
    /// <summary>
    /// Mission data
    /// </summary>
    public DataMission dataMission = new DataMission();
    /// <summary>
    /// Endless data
    /// </summary>
    public DataEndless dataEndless = new DataEndless();
    /// <summary>
    /// data setting
    /// </summary>
    public DataSetting dataSetting = new DataSetting();
    #endregion

    #region Public Methods
    void Awake()
    {
        // A second copy, for example from reloading a scene that contains this object, destroys
        // itself and returns early, so Instance and the data already loaded stay unchanged.
        if (Instance != null && Instance != this)
        {
            Destroy(gameObject);
            return;
        }

        Instance = this;

        // Without this the instance would be destroyed on the next scene load, and Instance would
        // then compare equal to null under Unity's object equality.
        DontDestroyOnLoad(gameObject);
    }

    void Start()
    {
        // Settings are initialised before any gameplay reads them, and the now-playing endless
        // counters start at zero on every launch.
        this.dataSetting.Init();
        this.dataEndless.ResetNowPlayingData();
    }

    #endregion

    #region Endless Properties
    private string ETS(DEPOSIT oneEnum)
    {
        return oneEnum.ToString();
    }

    /// <summary>
    /// Add to the total wolves killed
    /// </summary>
    public void AddWolfKilled()
    {
        if (playmode == PLAYMODE.ENDLESS)
        {
            dataEndless.WolfKilled += 1;
        }
    }

    /// <summary>
    /// Add to the total sheeps lost
    /// </summary>
    public void AddSheepLost()
    {
        if (playmode == PLAYMODE.ENDLESS)
        {
            dataEndless.SheepLost += 1;
        }
    }

    /// <summary>
    /// Add to the total gun shots
    /// </summary>
    public void AddShoot()
    {
        if (playmode == PLAYMODE.ENDLESS)
        {
            dataEndless.GunShots += 1;
        }
    }

    /// <summary>
    /// Add to the total gun hits
    /// </summary>
    public void AddHit()
    {
        if (playmode == PLAYMODE.ENDLESS)
        {
            dataEndless.GunHits += 1;
        }
    }

    /// <summary>
    /// Set the difficulty.
    /// </summary>
    public void SetDifficulty(DIFFICULTY dif)
    {
        // Any mode other than ENDLESS, including DUMMY and WOLF, writes the mission difficulty.
        if (playmode == PLAYMODE.ENDLESS)
        {
            dataEndless.DifficultySetting = (int)dif;
        }
        else
        {
            dataMission.DifficultySetting = (int)dif;
        }
    }

    /// <summary>
    /// Set total time taken
    /// </summary>
    public void SetTimeTaken(float TimeTaken, bool bSumUp = false)
    {
        if (playmode == PLAYMODE.ENDLESS)
        {
            // In endless mode the time replaces the current value. In every other mode it is added
            // to the mission total. With bSumUp the same amount also goes into the difficulty
            // total, as SumUpEndLessData does from TimeTaken.
            dataEndless.TimeTaken = TimeTaken;

            if (bSumUp)
            {
                switch ((DIFFICULTY)dataEndless.DifficultySetting)
                {
                    case DIFFICULTY.EASY: dataEndless.ESTimeTaken += TimeTaken; break;
                    case DIFFICULTY.NORMAL: dataEndless.NMTimeTaken += TimeTaken; break;
                    case DIFFICULTY.HARD: dataEndless.HDTimeTaken += TimeTaken; break;
                }
            }
        }
        else
        {
            dataMission.TimeTaken += TimeTaken;
        }
    }

    public int GetTimeTaken()
    {
        // Returns the cumulative seconds for the selected difficulty, truncated. For example,
        // 125.9 becomes 125.
        if (playmode == PLAYMODE.ENDLESS)
            switch ((DIFFICULTY)dataEndless.DifficultySetting)
            {
                case DIFFICULTY.EASY: return (int)dataEndless.ESTimeTaken;
                case DIFFICULTY.NORMAL: return (int)dataEndless.NMTimeTaken;
                case DIFFICULTY.HARD: return (int)dataEndless.HDTimeTaken;
            }
        else
            return (int)dataMission.TimeTaken;

        // Reached only in endless mode when the stored difficulty matches no case.
        return 0;
    }

    public DIFFICULTY GetCurrentPlayingDifficult()
    {
        switch(playmode)
        { 
            // DUMMY and WOLF have no stored difficulty and always count as Normal.
            case PLAYMODE.DUMMY: return DIFFICULTY.NORMAL;
            case PLAYMODE.WOLF: return DIFFICULTY.NORMAL;
            case PLAYMODE.MISSION : return (DIFFICULTY)dataMission.DifficultySetting;
            case PLAYMODE.ENDLESS: return (DIFFICULTY)dataEndless.DifficultySetting;
        }
        return DIFFICULTY.NORMAL;
    }

    /// <summary>
    /// Reset the data you saved.
    /// </summary>
    public void ResetSavedData()
    {
        switch (playmode)
        { 
            case PLAYMODE.DUMMY:
                break;
            case PLAYMODE.WOLF:
                break;
            case PLAYMODE.MISSION:
                dataMission.Reset();
                break;
            case PLAYMODE.ENDLESS:
                dataEndless.Reset();
                break;
            default:
                break;
        }
    }

    /// <summary>
    /// Set the current game gameover 
    /// </summary>
    public void SetGameOver(bool isOver)
    {
        // Only MISSION goes to mission data. DUMMY, WOLF and ENDLESS all set the endless flag for
        // the endless difficulty.
        if (playmode == PLAYMODE.MISSION)
            dataMission.SetGameOver(isOver);
        else
            dataEndless.SetGameOver(isOver);
    }

    /// <summary>
    /// Save data to disk when game over.
    /// </summary>
    public void SaveDataToDisk()
    {
        PlayerPrefs.Save();
    }

    #endregion

    /// <summary>
    /// Always reads the endless wolf totals, picked by whatever difficulty the current mode
    /// reports. Any unmatched difficulty returns 0.
    /// </summary>
    public int GetCurrentTotalWolvesKilled()
    {
        switch (GetCurrentPlayingDifficult())
        {
            case DIFFICULTY.EASY:
                return dataEndless.ESWolfKilled;
            case DIFFICULTY.NORMAL:
                return dataEndless.NMWolfKilled;
            case DIFFICULTY.HARD:
                return dataEndless.HDWolfKilled;
        }
        return 0;
    }
}
