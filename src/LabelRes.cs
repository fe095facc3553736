/*
 * Gives other scripts one shared access point, through Instance, to the menu, help, upgrade and
 * loading labels held in public fields, which Unity serializes so they can be wired in the editor.
 * Awake keeps the first instance and destroys any later one. It does not call DontDestroyOnLoad,
 * so the instance ends with its scene, and Instance then compares equal to null, which lets the
 * next copy to Awake take over.
 */
using UnityEngine;

/// <summary>
/// 这个类用于把WordLanguage中相应的文字标签描在Lable上
/// </summary>
public class LabelRes : MonoBehaviour
{
    #region  Constructors
    public LabelRes()
	{

	}
    #endregion

    #region Props
    public static LabelRes Instance { get; private set; }

    // Champion
    public UILabel GameNameFree;
    public UILabel GameNamePaid;

    // Main menu
    public UILabel MainMenuDummy;
    public UILabel MainMenuWolves;
    public UILabel MainMenuMission;
    public UILabel MainMenuEndless;
    public UILabel MainMenuUpgrade;
    public UILabel MainMenuScore;

    // MenuDifficulty
    public UILabel MenuDifficaultyEasy;
    public UILabel MenuDifficaultyNormal;
    public UILabel MenuDifficaultyHard;
    public UILabel MenuDifficaultyBack;

    // MenuNewContinue
    public UILabel MenuNewContinueNew;
    public UILabel MenuNewContinueContinue;
    public UILabel MenuNewContinueBack;

    // Help and Upgrade
    public UILabel HelpScoreHelpTitle;
    public UILabel HelpScoreScoreTitle;
    public UILabel HelpScoreBack;
    public UILabel HelpScoreHelpAndScore;
    public UILabel HelpUpgradeBack;
    public UILabel HelpUpgradeUpgrade;
    public UILabel HelpUpgradeWebsite;

    public UILabel UpgradeTitle;
    public UILabel UpgradeContent;
    public UILabel UpgradeBack;
    public UILabel UpgradeUpgrade;

    // Loading
    public UILabel LabelLoading;
    public UILabel LabelCaution;
    #endregion

    #region Init Data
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

    void Start()
    { }

    // Update is called once per frame
    void Update()
    { }
    #endregion
}
