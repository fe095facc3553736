using UnityEngine;

/// <summary>
/// Player settings kept in PlayerPrefs under DEPOSIT key names. The on/off settings use 9 for on,
/// 10 for off and 0 for never set.
/// </summary>
public class DataSetting
{

    #region  Constructors
    public DataSetting()
	{

	}
    #endregion

    #region  Private method
    private string ETS(DEPOSIT oneEnum)
    {
        return oneEnum.ToString();
    }
    #endregion

    #region Properties

    /// <summary>
    /// 0.1 ~ 1.0
    /// </summary>
    public float Touch_MovingSpeed
    {
        get { return PlayerPrefs.GetFloat(ETS(DEPOSIT.TOUCH_MOVINGSPEED)); }
        set { PlayerPrefs.SetFloat(ETS(DEPOSIT.TOUCH_MOVINGSPEED),value); }
    }

    private int Enable_DeathMotion
    {
        get { return PlayerPrefs.GetInt(ETS(DEPOSIT.ENABLE_DEATHMOTION)); }
        set { PlayerPrefs.SetInt(ETS(DEPOSIT.ENABLE_DEATHMOTION), value); }
    }

    private int Enable_BulletEffect
    {
        get { return PlayerPrefs.GetInt(ETS(DEPOSIT.ENABLE_BULLETEFFECTIVE)); }
        set { PlayerPrefs.SetInt(ETS(DEPOSIT.ENABLE_BULLETEFFECTIVE), value); }
    }

    public int Has_Init
    {
        get { return PlayerPrefs.GetInt(ETS(DEPOSIT.HADINIT)); }
        set { PlayerPrefs.SetInt(ETS(DEPOSIT.HADINIT), value); }
    }

    #endregion

    #region Public Methods
    /// <summary>
    /// Reset all data in this class
    /// </summary>
    public void Reset()
    {
        this.Touch_MovingSpeed = 0.5f;
        // 9 turns the effect on, which matches the value GetDeathMotion and GetBulletEffect treat
        // as enabled.
        this.Enable_DeathMotion = 9;
        this.Enable_BulletEffect = 9;
    }

    /// <summary>
    /// Reset data if it was changed after any update
    /// </summary>
    public void Init()
    {
        // Use a Value to know if it's the first time init the data or not.
        if (Has_Init != 100)
        {
            // The sentinel 100 is written only after Reset, so settings are reapplied until both
            // steps have completed. Changing 100 resets every existing player's settings once.
            this.Reset();
            this.Has_Init = 100;
        }
    }

    /// <summary>
    /// Set whether show effect when gun fire
    /// </summary>
    public void SetBulletEffect(bool bShow)
    {
        this.Enable_BulletEffect = bShow ? 9 : 10;
    }

    /// <summary>
    /// Get whether show effect when gun fire
    /// </summary>
    public bool GetBulletEffect()
    {
        // An unset key (0) is stored as 9, so the effect defaults to on.
        if (Enable_BulletEffect == 0)
        {
            this.Enable_BulletEffect = 9;
        }
        return Enable_BulletEffect == 9 ? true : false;
    }

    /// <summary>
    /// Set whether show motion when wolves dead
    /// </summary>
    public void SetDeathMotion(bool bShow)
    {
        this.Enable_DeathMotion = bShow ? 9 : 10;
    }

    /// <summary>
    /// Get wether show motion when wolves dead
    /// </summary>
    public bool GetDeathMotion()
    {
        // As with GetBulletEffect, an unset key defaults to on and is saved as 9.
        if (Enable_DeathMotion == 0)
        {
            this.Enable_DeathMotion = 9;
        }
        return Enable_DeathMotion == 9 ? true : false;
    }
    #endregion
}
