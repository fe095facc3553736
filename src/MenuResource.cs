/*
 * A singleton that holds references to UI labels grouped by menu: practice, mission, free version,
 * endless and config. It also holds two static gun-position messages, one Chinese and one English.
 * Nothing in this class writes to the labels; other code reaches them through Instance.
 * GetGunPostionChangeInfoString returns the English message whatever the language.
 */
using UnityEngine;

public class MenuResource : MonoBehaviour
{

    public static MenuResource Instance { get; private set; }


    //for practise
    public UILabel PractiseLabelBackMainMenu;
    public UILabel PractiseButtonYes;
    public UILabel PractiseButtonNo;
    public UILabel PractiseButtonMainMenu;
    public UILabel PractiseLabelEndOfPractise;



    //for mission
    public UILabel MissionButtonContinue;
    public UILabel MissionButtonMainMenu;
    public UILabel MissionButtonMainMemuEndOfGame;
    public UILabel MissionButtonNewGame;
    public UILabel MissionDifficulty;
    public UILabel MissionGameEnd;
    public UILabel MissionGameOver;
    public UILabel MissionPause;
    public UILabel MissionLeveReach;
    public UILabel MissionTimeTaken;

    //for free version
    public UILabel FreeMissionButtonMainMenu;
    public UILabel FreeMissionButtonUpgradeToPro;
    public UILabel FreeMissionFreeVersionInfo;
    public UILabel FreeMissionGameEnd;


    //for endless
    public UILabel EndlessButtonContinue;
    public UILabel EndlessButtonMainMenu;
    public UILabel EndlessButtonNew;
    public UILabel EndlessDifficulty;
    public UILabel EndlessGameOver;
    public UILabel EndlessGamePause;
    public UILabel EndlessHits;
    public UILabel EndlessSheepLost;
    public UILabel EndlessShots;
    public UILabel EndlessWolvesKilled;
    public UILabel EndlessTimeTaken;
    public UILabel EndlessCurrent;
    public UILabel EndlessTotal;




    //for config
    public UILabel ConfigTitle;
    public UILabel ConfigLabelActionCamera;
    public UILabel ConfigLabelEffects;
    public UILabel ConfigTouchSpeed;
    public UILabel ConfigToggleAC;
    public UILabel ConfigToggleEF;

    /// <summary>
    /// Public static, non-readonly fields, so any code can replace these texts at runtime. A change
    /// to the English one changes what the getter returns.
    /// </summary>
    public static string strGunPositionChangeInfoCH = "注意！射击地点已经变换！";
    public static string strGunPositionChangeInfoENG = "Gun Position Has Been Changed! \n\n";

    /// <summary>
    /// A second copy destroys its whole GameObject, so the labels it referenced stay with the first
    /// instance.
    /// </summary>
    void Awake()
    {

        if (Instance != null && Instance != this)
        {
            Destroy(gameObject);
        }
        else
        {
            Instance = this;
        }
    }


    // Use this for initialization
    void Start()
    {



    }

    /// <summary>
    /// Returns the English string regardless of any language setting, including its trailing blank
    /// lines.
    /// </summary>
    public string GetGunPostionChangeInfoString()
    {
        return strGunPositionChangeInfoENG;
    }
}
