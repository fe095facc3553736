/*
 * Runs the endless-mode pause and game-over panel. SetMenu stores the chosen view in theShow,
 * hides the four buttons, then turns on the title and buttons for PAUSE or OVER and fills the
 * statistics from the endless data. Each button handler first calls SetMenu with the same view and
 * false to hide that view's title and buttons, then hands control to GameManager. Titles are not
 * reset at the top of SetMenu, so they go off only through that false call.
 */
using UnityEngine;

public class MenuEndless : MonoBehaviour
{


    public GameObject ButtonContinue;
    public GameObject ButtonMainMenu;
    public GameObject ButtonNew;
    public GameObject Label_GameOver;
    public GameObject Label_GamePause;
    public GameObject ButtonReport;

    public UILabel labelWolvesKilled;
    public UILabel labelSheepLost;
    public UILabel labelShots;
    public UILabel labelHits;
    public UILabel labelTimeTanken;

    public UILabel labelWolvesKilledTotal;
    public UILabel labelSheepLostTotal;
    public UILabel labelShotsTotal;
    public UILabel labelHitsTotal;
    public UILabel labelTimeTankenTotal;
    public UILabel labelDifficulty;


    /// <summary>
    /// Remembers the last view so the handlers hide the right elements and ReportScore picks which
    /// wolf figure to submit.
    /// </summary>
    private MENUENDLESS theShow;



    public void SetMenu(MENUENDLESS show, bool isShow = true)
    {


        // ButtonReport is hidden on every call and is never turned back on by this method.
        ButtonContinue.SetActive(false);
        ButtonMainMenu.SetActive(false);
        ButtonNew.SetActive(false);
        ButtonReport.SetActive(false);

        theShow = show;

        if (show == MENUENDLESS.PAUSE)
        {



            Label_GamePause.SetActive(isShow);
            ButtonContinue.SetActive(isShow);
            ButtonMainMenu.SetActive(isShow);

        }
        else if (show == MENUENDLESS.OVER)
        {

            Label_GameOver.SetActive(isShow);
            ButtonMainMenu.SetActive(isShow);
            ButtonNew.SetActive(isShow);
        }

        // Statistics are refreshed only when showing, not when a handler hides the view.
        if (isShow)
        {
            SetWindowMessage();
        }


    }

    public void SetWindowMessage()
    {

        // The false flag feeds the per-run labels; the block below passes true for the matching
        // Total labels.
        labelWolvesKilled.text = GameDataPlayerPrefs.Instance.dataEndless.TextGetDataByType(DATATYPE.WOLF, false);
        labelSheepLost.text = GameDataPlayerPrefs.Instance.dataEndless.TextGetDataByType(DATATYPE.SHEEP, false);
        labelShots.text = GameDataPlayerPrefs.Instance.dataEndless.TextGetDataByType(DATATYPE.SHOT, false);
        labelHits.text = GameDataPlayerPrefs.Instance.dataEndless.TextGetDataByType(DATATYPE.HIT, false);
        labelTimeTanken.text = GameDataPlayerPrefs.Instance.dataEndless.TextGetDataByType(DATATYPE.TIME, false);


        labelWolvesKilledTotal.text = GameDataPlayerPrefs.Instance.dataEndless.TextGetDataByType(DATATYPE.WOLF, true);
        labelSheepLostTotal.text = GameDataPlayerPrefs.Instance.dataEndless.TextGetDataByType(DATATYPE.SHEEP, true);
        labelShotsTotal.text = GameDataPlayerPrefs.Instance.dataEndless.TextGetDataByType(DATATYPE.SHOT, true);
        labelHitsTotal.text = GameDataPlayerPrefs.Instance.dataEndless.TextGetDataByType(DATATYPE.HIT, true);
        labelTimeTankenTotal.text = GameDataPlayerPrefs.Instance.dataEndless.TextGetDataByType(DATATYPE.TIME, true);

        labelDifficulty.text = GameDataPlayerPrefs.Instance.dataEndless.TextDifficulty();
    }

    // Use this for initialization
    void Start()
    {

        // Sizes come from AllMenuController's shared statics, so they depend on that script's
        // Start having already set them.
        Label_GameOver.GetComponent<UILabel>().fontSize = AllMenuController.sFontSizeTitle;
        Label_GamePause.GetComponent<UILabel>().fontSize = AllMenuController.sFontSizeTitle;

        labelWolvesKilled.fontSize = AllMenuController.sFontSizeContent;
        labelSheepLost.fontSize = AllMenuController.sFontSizeContent;
        labelShots.fontSize = AllMenuController.sFontSizeContent;
        labelHits.fontSize = AllMenuController.sFontSizeContent;
        labelTimeTanken.fontSize = AllMenuController.sFontSizeContent;

        labelWolvesKilledTotal.fontSize = AllMenuController.sFontSizeContent;
        labelSheepLostTotal.fontSize = AllMenuController.sFontSizeContent;
        labelShotsTotal.fontSize = AllMenuController.sFontSizeContent;
        labelHitsTotal.fontSize = AllMenuController.sFontSizeContent;
        labelTimeTankenTotal.fontSize = AllMenuController.sFontSizeContent;

        labelDifficulty.fontSize = AllMenuController.sFontSizeContent;

    }

    void Continue()
    {

        // Continue and Restart deactivate the panel before calling GameManager; MainMenu only
        // hides the view's elements.
        SetMenu(theShow, false);
        gameObject.SetActive(false);
        GameManager.Instance.ContinueGame();


    }

    void MainMenu()
    {

        SetMenu(theShow, false);
        GameManager.Instance.GotoMainMenu();
    }

    void Restart()
    {
        SetMenu(theShow, false);
        gameObject.SetActive(false);
        GameManager.Instance.NewGame();
    }


    void ReportScore()
    {

        //scores are wolfkilled
        int score = GameDataPlayerPrefs.Instance.dataEndless.GetDataByType(DATATYPE.WOLF, (theShow == MENUENDLESS.PAUSE ? true : false));
        // The score is the WOLF figure, read with the flag true when paused and false at game
        // over, and submitted under the current difficulty. Afterwards a paused game resumes and a
        // finished game goes to the main menu.
        GameCenterController.Instance.SubmitScore(GameDataPlayerPrefs.Instance.GetCurrentPlayingDifficult(), score);

        if (theShow == MENUENDLESS.PAUSE)
        {
            Continue();
        }
        else
        {
            MainMenu();
        }
    }

    void ButtonRateMe()
    {
        IOSRateUsPopUp.Create();

    }
}
