/*
 * Stores endless-mode statistics in PlayerPrefs: one now-playing set of counters (wolves killed,
 * sheep lost, gun shots, gun hits, time), a separate running-total set for each difficulty (the
 * ES, NM and HD properties), and a game-over flag for each difficulty. No property keeps a field;
 * each get or set goes straight to PlayerPrefs under a key built by ETS, so every instance sees
 * the same values. Methods branch on the stored DifficultySetting to choose which total set to
 * read or write. Counters grow during a game, SumUpEndLessData adds them into the selected
 * difficulty's totals, and the text and data getters show either the now-playing value or a total
 * plus the now-playing value.
 */
using UnityEngine;

public class DataEndless
{

    #region  Constructors
    public DataEndless()
	{

	}

    #endregion

    #region  Private method
    /// <summary>
    /// The PlayerPrefs key is the DEPOSIT member's name, so renaming a member changes its key and
    /// previously saved values under the old name are no longer read.
    /// </summary>
    private string ETS(DEPOSIT oneEnum)
    {
        return oneEnum.ToString();
    }

    #endregion

    #region  Properties
    /// <summary>
    /// The stored DIFFICULTY selects the Easy, Normal or Hard totals in every switch below; any
    /// other value makes those switches do nothing. An unset key reads as 0, so a fresh install
    /// starts on Easy.
    /// </summary>
    public int DifficultySetting
    {
        get
        {
            return PlayerPrefs.GetInt(ETS(DEPOSIT.ENDLESS_DIFFICULTY));
        }
        set
        {
            PlayerPrefs.SetInt(ETS(DEPOSIT.ENDLESS_DIFFICULTY), value);
        }
    }

    #region Now Playing Data //===========================================================
    /// <summary>
    /// The now-playing counters hold only the game in progress. They are set to zero by Reset and
    /// ResetNowPlayingData, and are added into the difficulty totals only by SumUpEndLessData.
    /// </summary>
    public int WolfKilled
    {
        get
        {
            return PlayerPrefs.GetInt(ETS(DEPOSIT.WOLVES_KILLED));
        }
        set
        {
            PlayerPrefs.SetInt(ETS(DEPOSIT.WOLVES_KILLED), value);
        }
    }

    public int SheepLost
    {
        get
        {
            return PlayerPrefs.GetInt(ETS(DEPOSIT.SHEEP_LOST));
        }
        set
        {
            PlayerPrefs.SetInt(ETS(DEPOSIT.SHEEP_LOST), value);
        }
    }

    public int GunShots
    {
        get
        {
            return PlayerPrefs.GetInt(ETS(DEPOSIT.GUN_SHOTS));
        }
        set
        {
            PlayerPrefs.SetInt(ETS(DEPOSIT.GUN_SHOTS), value);
        }
    }

    public int GunHits
    {
        get
        {
            return PlayerPrefs.GetInt(ETS(DEPOSIT.GUN_HITS));
        }
        set
        {
            PlayerPrefs.SetInt(ETS(DEPOSIT.GUN_HITS), value);
        }
    }

    /// <summary>
    /// Holds seconds as a float. TimeFloatToText truncates it to whole seconds only when it is
    /// displayed.
    /// </summary>
    public float TimeTaken
    {
        get
        {
            return PlayerPrefs.GetFloat(ETS(DEPOSIT.TIME_TAKEN));
        }
        set
        {
            PlayerPrefs.SetFloat(ETS(DEPOSIT.TIME_TAKEN), value);
        }
    }

    #endregion //=========================================================================


    #region Easy Difficulty Data //======================================================

    /// <summary>
    /// Running totals for Easy. The NM and HD blocks below repeat the same shape, each under its
    /// own keys, so totals from one difficulty never mix with another's.
    /// </summary>
    public int ESWolfKilled
    {
        get
        {
            return PlayerPrefs.GetInt(ETS(DEPOSIT.ES_WOLVES_KILLED));
        }
        set
        {
            PlayerPrefs.SetInt(ETS(DEPOSIT.ES_WOLVES_KILLED), value);
        }
    }

    public int ESSheepLost
    {
        get
        {
            return PlayerPrefs.GetInt(ETS(DEPOSIT.ES_SHEEP_LOST));
        }
        set
        {
            PlayerPrefs.SetInt(ETS(DEPOSIT.ES_SHEEP_LOST), value);
        }
    }

    public int ESGunShots
    {
        get
        {
            return PlayerPrefs.GetInt(ETS(DEPOSIT.ES_GUN_SHOTS));
        }
        set
        {
            PlayerPrefs.SetInt(ETS(DEPOSIT.ES_GUN_SHOTS), value);
        }
    }

    public int ESGunHits
    {
        get
        {
            return PlayerPrefs.GetInt(ETS(DEPOSIT.ES_GUN_HITS));
        }
        set
        {
            PlayerPrefs.SetInt(ETS(DEPOSIT.ES_GUN_HITS), value);
        }
    }

    public float ESTimeTaken
    {
        get
        {
            return PlayerPrefs.GetFloat(ETS(DEPOSIT.ES_TIME_TAKEN));
        }
        set
        {
            PlayerPrefs.SetFloat(ETS(DEPOSIT.ES_TIME_TAKEN), value);
        }
    }

    /// <summary>
    /// Holds 0 when never set, 10 once a game is over and 9 when a game is in progress. GetGameOver
    /// tests for 10 and HasPlayed for 9.
    /// </summary>
    public int ESGameOver
    {
        get
        {
            return PlayerPrefs.GetInt(ETS(DEPOSIT.ES_GAMEOVER));
        }
        set
        {
            PlayerPrefs.SetInt(ETS(DEPOSIT.ES_GAMEOVER), value);
        }
    }
    #endregion //===========================================================================


    #region Normal Difficulty Data //=======================================================

    public int NMWolfKilled
    {
        get
        {
            return PlayerPrefs.GetInt(ETS(DEPOSIT.NM_WOLVES_KILLED));
        }
        set
        {
            PlayerPrefs.SetInt(ETS(DEPOSIT.NM_WOLVES_KILLED), value);
        }
    }

    public int NMSheepLost
    {
        get
        {
            return PlayerPrefs.GetInt(ETS(DEPOSIT.NM_SHEEP_LOST));
        }
        set
        {
            PlayerPrefs.SetInt(ETS(DEPOSIT.NM_SHEEP_LOST), value);
        }
    }

    public int NMGunShots
    {
        get
        {
            return PlayerPrefs.GetInt(ETS(DEPOSIT.NM_GUN_SHOTS));
        }
        set
        {
            PlayerPrefs.SetInt(ETS(DEPOSIT.NM_GUN_SHOTS), value);
        }
    }

    public int NMGunHits
    {
        get
        {
            return PlayerPrefs.GetInt(ETS(DEPOSIT.NM_GUN_HITS));
        }
        set
        {
            PlayerPrefs.SetInt(ETS(DEPOSIT.NM_GUN_HITS), value);
        }
    }

    public float NMTimeTaken
    {
        get
        {
            return PlayerPrefs.GetFloat(ETS(DEPOSIT.NM_TIME_TAKEN));
        }
        set
        {
            PlayerPrefs.SetFloat(ETS(DEPOSIT.NM_TIME_TAKEN), value);
        }
    }

    public int NMGameOver
    {
        get
        {
            return PlayerPrefs.GetInt(ETS(DEPOSIT.NM_GAMEOVER));
        }
        set
        {
            PlayerPrefs.SetInt(ETS(DEPOSIT.NM_GAMEOVER), value);
        }
    }

    #endregion//========================================================================

    #region Hard Difficulty Data //======================================================

    public int HDWolfKilled
    {
        get
        {
            return PlayerPrefs.GetInt(ETS(DEPOSIT.HD_WOLVES_KILLED));
        }
        set
        {
            PlayerPrefs.SetInt(ETS(DEPOSIT.HD_WOLVES_KILLED), value);
        }
    }

    public int HDSheepLost
    {
        get
        {
            return PlayerPrefs.GetInt(ETS(DEPOSIT.HD_SHEEP_LOST));
        }
        set
        {
            PlayerPrefs.SetInt(ETS(DEPOSIT.HD_SHEEP_LOST), value);
        }
    }

    public int HDGunShots
    {
        get
        {
            return PlayerPrefs.GetInt(ETS(DEPOSIT.HD_GUN_SHOTS));
        }
        set
        {
            PlayerPrefs.SetInt(ETS(DEPOSIT.HD_GUN_SHOTS), value);
        }
    }

    public int HDGunHits
    {
        get
        {
            return PlayerPrefs.GetInt(ETS(DEPOSIT.HD_GUN_HITS));
        }
        set
        {
            PlayerPrefs.SetInt(ETS(DEPOSIT.HD_GUN_HITS), value);
        }
    }

    public float HDTimeTaken
    {
        get
        {
            return PlayerPrefs.GetFloat(ETS(DEPOSIT.HD_TIME_TAKEN));
        }
        set
        {
            PlayerPrefs.SetFloat(ETS(DEPOSIT.HD_TIME_TAKEN), value);
        }
    }

    public int HDGameOver
    {
        get
        {
            return PlayerPrefs.GetInt(ETS(DEPOSIT.HD_GAMEOVER));
        }
        set
        {
            PlayerPrefs.SetInt(ETS(DEPOSIT.HD_GAMEOVER), value);
        }
    }

    #endregion//========================================================================

    #endregion

    #region Public Methods

    #region Score related Data
    /// <summary>
    /// Get TimeTaken as Text.
    /// </summary>
    public string TextTimeTaken(ENDLESSMODE mode, out string text, bool bTotal = false)
    {
        // An ENDLESSMODE value that matches no case leaves the text empty, and the method returns
        // an empty string.
        text = string.Empty;
        switch (mode)
        {
            // NOW always shows just the running game's time and ignores bTotal.
            case ENDLESSMODE.NOW:
                text = TimeFloatToText(TimeTaken, out text);
                break;
            case ENDLESSMODE.EASY:
                // With bTotal the unsaved current time is added to the stored total. For example,
                // TimeTaken 30 and ESTimeTaken 90 give 120 seconds, shown as "00:02:00". This sum
                // includes the current game only while SumUpEndLessData has not yet folded it in.
                text = TimeFloatToText(bTotal ? TimeTaken + ESTimeTaken : ESTimeTaken, out text);
                break;
            case ENDLESSMODE.NORMAL:
                text = TimeFloatToText(bTotal ? TimeTaken + NMTimeTaken : NMTimeTaken, out text);
                break;
            case ENDLESSMODE.HARD:
                text = TimeFloatToText(bTotal ? TimeTaken + HDTimeTaken : HDTimeTaken, out text);
                break;
        }
        // The same string comes back both through the out parameter and as the return value, so a
        // caller may use either.
        return text;
    }

    /// <summary>
    /// Convert and shows the Second with HH:MM:SS
    /// </summary>
    /// <param name="fTime">Seconds</param>
    /// <param name="text">Text</param>
    /// <returns>Text</returns>
    private string TimeFloatToText(float fTime, out string text)
    {
        // Builds the text from whole hours, the remaining minutes and the remaining seconds, each
        // truncated toward zero and padded to two digits. For example, 3725.9 gives 1, then
        // 125.9/60 = 2, then 5.9 = 5, for "01:02:05". The "00" format pads without capping, so 100
        // hours or more prints three or more digits.
        string[] ss = { string.Empty, ((int)(fTime / 3600)).ToString("00"), ":", 
                        ((int)(fTime % 3600 / 60)).ToString("00"),":",
                        ((int)(fTime % 60)).ToString("00")};
        return text = string.Concat(ss);
    }
    #endregion


    /// <summary>
    /// Reset all data of difficulty-data and current-game-data
    /// </summary>
    public void Reset()
    {
        // The now-playing counters are cleared whatever the difficulty is. Only the totals of the
        // selected difficulty are cleared below, and the other two difficulties keep theirs.
        this.GunShots = 0;
        this.GunHits = 0;
        this.WolfKilled = 0;
        this.SheepLost = 0;
        this.TimeTaken = 0.0f;
        // SetGameOver(false) stores 9 for the selected difficulty, so after a reset HasPlayed
        // reports true for it and GetGameOver false.
        this.SetGameOver(false);

        // A stored difficulty that matches no case clears none of the totals.
        switch ((DIFFICULTY)DifficultySetting)
        { 
            case DIFFICULTY.EASY: // Reset Easy Difficulty data
                this.ESGunShots = 0;
                this.ESGunHits = 0;
                this.ESWolfKilled = 0;
                this.ESSheepLost = 0;
                this.ESTimeTaken = 0.0f;
                break;
            
            case DIFFICULTY.NORMAL: // Reset Normal Difficulty data
                this.NMGunShots = 0;
                this.NMGunHits = 0;
                this.NMWolfKilled = 0;
                this.NMSheepLost = 0;
                this.NMTimeTaken = 0.0f;
                break;

            case DIFFICULTY.HARD: // Reset Hard Difficulty data
                this.HDGunShots = 0;
                this.HDGunHits = 0;
                this.HDWolfKilled = 0;
                this.HDSheepLost = 0;
                this.HDTimeTaken = 0.0f;
                break;
        }
    }

    /// <summary>
    /// Only Reset current-playing-game data
    /// </summary>
    public void ResetNowPlayingData()
    {
        this.GunShots = 0;
        this.GunHits = 0;
        this.WolfKilled = 0;
        this.SheepLost = 0;
        this.TimeTaken = 0.0f;
    }

    /// <summary>
    /// Get whether player played a game
    /// </summary>
    public bool HasPlayed()
    {
        // HasPlayed writes as well as reads. An unset (0) flag is first set to GAMEOVERWIN, so a
        // difficulty that has never been played reports false here, and GetGameOver then reports
        // true for it.
        switch ((DIFFICULTY)DifficultySetting)
        {
            case DIFFICULTY.EASY:
                if (ESGameOver == 0)
                    ESGameOver = (int)GAMEOVER.GAMEOVERWIN;
                // True only while the flag holds GAMEOVERPLAYING, which SetGameOver(false) stores.
                // Reset does that too.
                return ESGameOver == (int)GAMEOVER.GAMEOVERPLAYING;

            case DIFFICULTY.NORMAL:
                if (NMGameOver == 0)
                    NMGameOver = (int)GAMEOVER.GAMEOVERWIN;
                return NMGameOver == (int)GAMEOVER.GAMEOVERPLAYING;

            case DIFFICULTY.HARD:
                if (HDGameOver == 0)
                    HDGameOver = (int)GAMEOVER.GAMEOVERWIN;
                return HDGameOver == (int)GAMEOVER.GAMEOVERPLAYING;

            // An unrecognised difficulty reports no game in progress and writes nothing.
            default:
                return false;
        }
    }

   

    /// <summary>
    /// Set Total data.
    /// </summary>
    public void SetTimeTakenDifficulty(float timetaken)
    {
        // Adds to the selected difficulty's total time only. The now-playing TimeTaken is left as
        // it is, and each call adds again.
        switch ((DIFFICULTY)DifficultySetting)
        { 
            case DIFFICULTY.EASY:
                ESTimeTaken += timetaken;
                break;

            case DIFFICULTY.NORMAL:
                NMTimeTaken += timetaken;
                break;

            case DIFFICULTY.HARD:
                HDTimeTaken += timetaken;
                break;
        }
    }

    /// <summary>
    /// Get the string about difficulty setting.
    /// </summary>
    public string TextDifficulty()
    {
        // An unrecognised difficulty yields an empty string.
        string difficulty = string.Empty;
        switch ((DIFFICULTY)DifficultySetting)
        {
            case DIFFICULTY.EASY:
                difficulty = "Easy";
                break;
            case DIFFICULTY.NORMAL:
                difficulty = "Normal";
                break;
            case DIFFICULTY.HARD:
                difficulty = "Hard";
                break;
        }
        return difficulty;
    }

    /// <summary>
    /// Returns the chosen statistic as text. Without isTotal it gives the now-playing value. With
    /// isTotal it gives the selected difficulty's stored total plus the now-playing value. For
    /// example, ESWolfKilled 12 and WolfKilled 3 give "15" on Easy.
    /// </summary>
    public string TextGetDataByType(DATATYPE t, bool isTotal = false)
    {
        string text = string.Empty;
        int count = 0;
        switch (t)
        {
            case DATATYPE.WOLF:
                if (!isTotal)
                {
                    count = WolfKilled;
                }
                else
                {
                    // An unrecognised difficulty leaves count at 0, so "0" is returned.
                    switch ((DIFFICULTY)DifficultySetting)
                    {
                        case DIFFICULTY.EASY: count = isTotal ? ESWolfKilled + WolfKilled : ESWolfKilled; break;
                        case DIFFICULTY.NORMAL: count = isTotal ? NMWolfKilled + WolfKilled : NMWolfKilled; break;
                        case DIFFICULTY.HARD: count = isTotal ? HDWolfKilled + WolfKilled : HDWolfKilled; break;
                    }
                }
                break;
            case DATATYPE.SHEEP:
                if (!isTotal)
                {
                    count = SheepLost;
                }
                else
                {
                    switch ((DIFFICULTY)DifficultySetting)
                    {
                        case DIFFICULTY.EASY: count = isTotal ? ESSheepLost + SheepLost : ESSheepLost; break;
                        case DIFFICULTY.NORMAL: count = isTotal ? NMSheepLost + SheepLost : NMSheepLost; break;
                        case DIFFICULTY.HARD: count = isTotal ? HDSheepLost + SheepLost : HDSheepLost; break;
                    }
                }
                break;
            case DATATYPE.SHOT:
                if (!isTotal)
                {
                    count = GunShots;
                }
                else
                {
                    switch ((DIFFICULTY)DifficultySetting)
                    {
                        case DIFFICULTY.EASY: count = isTotal ? ESGunShots + GunShots : ESGunShots; break;
                        case DIFFICULTY.NORMAL: count = isTotal ? NMGunShots + GunShots : NMGunShots; break;
                        case DIFFICULTY.HARD: count = isTotal ? HDGunShots + GunShots : HDGunShots; break;
                    }
                }
                break;
            case DATATYPE.HIT:
                if (!isTotal)
                {
                    count = GunHits;
                }
                else
                {
                    switch ((DIFFICULTY)DifficultySetting)
                    {
                        case DIFFICULTY.EASY: count = isTotal ? ESGunHits + GunHits : ESGunHits; break;
                        case DIFFICULTY.NORMAL: count = isTotal ? NMGunHits + GunHits : NMGunHits; break;
                        case DIFFICULTY.HARD: count = isTotal ? HDGunHits + GunHits : HDGunHits; break;
                    }
                }
                break;
            // TIME is formatted as HH:MM:SS by TextTimeTaken instead of as a number, so it returns
            // its own text here and skips the count conversion.
            case DATATYPE.TIME:
                if (!isTotal)
                {
                    TextTimeTaken(ENDLESSMODE.NOW, out text);
                }
                else
                {
                    switch ((DIFFICULTY)DifficultySetting)
                    {
                        case DIFFICULTY.EASY: TextTimeTaken(ENDLESSMODE.EASY, out text, isTotal); break;
                        case DIFFICULTY.NORMAL: TextTimeTaken(ENDLESSMODE.NORMAL, out text, isTotal); break;
                        case DIFFICULTY.HARD: TextTimeTaken(ENDLESSMODE.HARD, out text, isTotal); break;
                    }
                }
                return text;
        }
        // A DATATYPE that matches no case returns "0".
        return count.ToString();
    }

    /// <summary>
    /// Same selection as TextGetDataByType, but it returns the number itself. For example, on Hard
    /// with HDGunShots 40 and GunShots 5, SHOT with isTotal returns 45.
    /// </summary>
    public int GetDataByType(DATATYPE t, bool isTotal = false)
    {
        string time;
        int count = 0;
        switch (t)
        {
            case DATATYPE.WOLF:
                if (!isTotal)
                {
                    count = WolfKilled;
                }
                else
                {
                    switch ((DIFFICULTY)DifficultySetting)
                    {
                        case DIFFICULTY.EASY: count = isTotal ? ESWolfKilled + WolfKilled : ESWolfKilled; break;
                        case DIFFICULTY.NORMAL: count = isTotal ? NMWolfKilled + WolfKilled : NMWolfKilled; break;
                        case DIFFICULTY.HARD: count = isTotal ? HDWolfKilled + WolfKilled : HDWolfKilled; break;
                    }
                }
                break;
            case DATATYPE.SHEEP:
                if (!isTotal)
                {
                    count = SheepLost;
                }
                else
                {
                    switch ((DIFFICULTY)DifficultySetting)
                    {
                        case DIFFICULTY.EASY: count = isTotal ? ESSheepLost + SheepLost : ESSheepLost; break;
                        case DIFFICULTY.NORMAL: count = isTotal ? NMSheepLost + SheepLost : NMSheepLost; break;
                        case DIFFICULTY.HARD: count = isTotal ? HDSheepLost + SheepLost : HDSheepLost; break;
                    }
                }
                break;
            case DATATYPE.SHOT:
                if (!isTotal)
                {
                    count = GunShots;
                }
                else
                {
                    switch ((DIFFICULTY)DifficultySetting)
                    {
                        case DIFFICULTY.EASY: count = isTotal ? ESGunShots + GunShots : ESGunShots; break;
                        case DIFFICULTY.NORMAL: count = isTotal ? NMGunShots + GunShots : NMGunShots; break;
                        case DIFFICULTY.HARD: count = isTotal ? HDGunShots + GunShots : HDGunShots; break;
                    }
                }
                break;
            case DATATYPE.HIT:
                if (!isTotal)
                {
                    count = GunHits;
                }
                else
                {
                    switch ((DIFFICULTY)DifficultySetting)
                    {
                        case DIFFICULTY.EASY: count = isTotal ? ESGunHits + GunHits : ESGunHits; break;
                        case DIFFICULTY.NORMAL: count = isTotal ? NMGunHits + GunHits : NMGunHits; break;
                        case DIFFICULTY.HARD: count = isTotal ? HDGunHits + GunHits : HDGunHits; break;
                    }
                }
                break;
            case DATATYPE.TIME:
                if (!isTotal)
                {
                    TextTimeTaken(ENDLESSMODE.NOW, out time);
                }
                else
                {
                    switch ((DIFFICULTY)DifficultySetting)
                    {
                        case DIFFICULTY.EASY: TextTimeTaken(ENDLESSMODE.EASY, out time, isTotal); break;
                        case DIFFICULTY.NORMAL: TextTimeTaken(ENDLESSMODE.NORMAL, out time, isTotal); break;
                        case DIFFICULTY.HARD: TextTimeTaken(ENDLESSMODE.HARD, out time, isTotal); break;
                    }
                }
                break;
        }
        // For TIME, count is never assigned in this method, so TIME returns 0.
        return count;
    }

    /// <summary>
    /// Sum up data from CurrentPlayingData to Total Data
    /// </summary>
    public void SumUpEndLessData()
    {
        // Adds every now-playing counter into the totals of the selected difficulty. The
        // now-playing values are left in place, so a second call adds them again unless
        // ResetNowPlayingData runs in between.
        switch ((DIFFICULTY)DifficultySetting)
        {
            case DIFFICULTY.EASY:
                ESWolfKilled += WolfKilled;
                ESSheepLost += SheepLost;
                ESGunShots += GunShots;
                ESGunHits += GunHits;
                ESTimeTaken += TimeTaken;
                break;
            case DIFFICULTY.NORMAL:
                NMWolfKilled += WolfKilled;
                NMSheepLost += SheepLost;
                NMGunShots += GunShots;
                NMGunHits += GunHits;
                NMTimeTaken += TimeTaken;
                break;
            case DIFFICULTY.HARD:
                HDWolfKilled += WolfKilled;
                HDSheepLost += SheepLost;
                HDGunShots += GunShots;
                HDGunHits += GunHits;
                HDTimeTaken += TimeTaken;
                break;
        }
    }

    /// <summary>
    /// Get GameOver flag 
    /// 0: default value of PlayerPrefs which means the game hasn't started yet.
    /// 10: on Gameover flag. true.
    /// 9: off Gameover flag. false.
    /// </summary>
    public bool GetGameOver()
    {
        // Compares only against GAMEOVERWIN. A flag of 0 or GAMEOVERPLAYING both read as false.
        switch ((DIFFICULTY)DifficultySetting)
        { 
            case DIFFICULTY.EASY:
                return ESGameOver == (int)GAMEOVER.GAMEOVERWIN;
            case DIFFICULTY.NORMAL:
                return NMGameOver == (int)GAMEOVER.GAMEOVERWIN;
            case DIFFICULTY.HARD:
                return HDGameOver == (int)GAMEOVER.GAMEOVERWIN;
        }
        // Reached only for an unrecognised difficulty, which counts as game over.
        return true;
    }

    /// <summary>
    /// Set gameover flag
    /// </summary>
    public void SetGameOver(bool isGameOver)
    {
        // true stores GAMEOVERWIN and false stores GAMEOVERPLAYING. A difficulty matching no case
        // below stores nothing.
        int iFlag = isGameOver ? (int)GAMEOVER.GAMEOVERWIN : (int)GAMEOVER.GAMEOVERPLAYING;
        switch ((DIFFICULTY)DifficultySetting)
        {
            case DIFFICULTY.EASY: ESGameOver = iFlag; break;
            case DIFFICULTY.NORMAL: NMGameOver = iFlag; break;
            case DIFFICULTY.HARD: HDGameOver = iFlag; break;
        }
    }

    #endregion

}
