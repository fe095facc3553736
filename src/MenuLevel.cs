/*
 * Runs the mission-mode pause, end and game-over panel. SetMenu records the view and switches its
 * title and buttons on or off. PAUSE and OVER share the same three buttons under different titles,
 * while END shows only its title and a separate main-menu button. Handlers hide the current view,
 * deactivate the panel and call GameManager.
 */
using UnityEngine;

public class MenuLevel : MonoBehaviour
{

    public GameObject ButtonContinue;
    public GameObject ButtonMainMenu;
    public GameObject ButtonMainMenuEndGame;
    public GameObject ButtonNewGame;
    public GameObject Label_GameEnd;
    public GameObject Label_GameOver;
    public GameObject Label_GamePause;

    public UILabel LabelLevel;
    public UILabel LabelTimeTaken;
    public UILabel LabelDifficulty;


    private MENULEVEL theShow;

    /// <summary>
    /// Nothing is hidden first, so anything an earlier view turned on stays on until that view is
    /// closed with bShow false, which the handlers do using theShow.
    /// </summary>
    public void SetMenu(MENULEVEL show, bool bShow = true)
    {

        theShow = show;

        if (show == MENULEVEL.PAUSE)
        {
            Label_GamePause.SetActive(bShow);
            ButtonContinue.SetActive(bShow);
            ButtonMainMenu.SetActive(bShow);
            ButtonNewGame.SetActive(bShow);

        }
        else if (show == MENULEVEL.END)
        {

            Label_GameEnd.SetActive(bShow);
            ButtonMainMenuEndGame.SetActive(bShow);

        }
        else if (show == MENULEVEL.OVER)
        {

            Label_GameOver.SetActive(bShow);
            ButtonContinue.SetActive(bShow);
            ButtonMainMenu.SetActive(bShow);
            ButtonNewGame.SetActive(bShow);

        }


        if (bShow)
        {
            SetWindowMessage();
        }
    }

    // Use this for initialization
    void Start()
    {

        Label_GameEnd.GetComponent<UILabel>().fontSize = AllMenuController.sFontSizeTitle;
        Label_GameOver.GetComponent<UILabel>().fontSize = AllMenuController.sFontSizeTitle;
        Label_GamePause.GetComponent<UILabel>().fontSize = AllMenuController.sFontSizeTitle;

        LabelLevel.fontSize = AllMenuController.sFontSizeContent;
        LabelTimeTaken.fontSize = AllMenuController.sFontSizeContent;
        LabelDifficulty.fontSize = AllMenuController.sFontSizeContent;
    }

    /// <summary>
    /// Each text is returned through an out parameter of the mission data and reuses the one local.
    /// </summary>
    public void SetWindowMessage()
    {

        string text;
        GameDataPlayerPrefs.Instance.dataMission.TextLevelReach(out text);
        LabelLevel.text = text;

        GameDataPlayerPrefs.Instance.dataMission.TextTimeTaken(out text);
        LabelTimeTaken.text = text;

        GameDataPlayerPrefs.Instance.dataMission.TextDifficulty(out text);
        LabelDifficulty.text = text;
    }


    /// <summary>
    /// Used for both PAUSE and OVER, so GameManager's RestartOrContinue must handle both cases.
    /// </summary>
    void Continue()
    {

        SetMenu(theShow, false);
        gameObject.SetActive(false);
        GameManager.Instance.RestartOrContinue();
    }

    void MainMenu()
    {
        SetMenu(theShow, false);
        gameObject.SetActive(false);
        GameManager.Instance.GotoMainMenu();
    }

    void NewGame()
    {
        SetMenu(theShow, false);
        gameObject.SetActive(false);
        GameManager.Instance.NewGame();
    }
}
