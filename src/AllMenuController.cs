/*
 * Acts as the scene's single entry point for in-game menus and HUD visibility. Awake keeps the
 * first instance as Instance and destroys any later copy. Start derives two shared font sizes from
 * the screen height, which the menu and config scripts read, and caches the play mode. ShowMenu
 * activates one menu object and tells its script which view to show, while ShowOnScreenStuff
 * toggles the HUD through a short coroutine. While enabled, it listens to EasyButton presses and
 * forwards pause and config presses to GameManager, but only while the game is running.
 */
using System.Collections;
using UnityEngine;

public class AllMenuController : MonoBehaviour
{

    public GameObject practice;
    public GameObject levelfree;
    public GameObject level;
    public GameObject endless;
    public GameObject config;
    public GameObject LevelWaveInfo;
    public GameObject HUDInfo;
    public GameObject HUDControl;
    public GameObject ButtonAutoAim;

    public static AllMenuController Instance { get; private set; }



    /// <summary>
    /// Filled in Start by integer division of the screen height, so a 720-pixel screen gives a
    /// title size of 720 / 16 = 45 and a content size of 720 / 24 = 30.
    /// </summary>
    public static int sFontSizeTitle;
    public static int sFontSizeContent;

    private static int sTitleHeightFactor = 16;
    private static int sContentHeightFactor = 24;

    /// <summary>
    /// Cached once in Start; ConShowOnScreenStuff reads it to decide whether HUDInfo may change.
    /// </summary>
    private PLAYMODE playmode;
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

        sFontSizeTitle = Screen.height / sTitleHeightFactor;
        sFontSizeContent = Screen.height / sContentHeightFactor;

        playmode = GameDataPlayerPrefs.Instance.playmode;

    }

    /// <summary>
    /// The show flag travels to the coroutine as a wait time, 2.0 for show and 0.5 for hide. The
    /// coroutine recovers the flag by comparing it with 1.0 and uses its own fixed delay instead.
    /// </summary>
    public void ShowOnScreenStuff(bool bShow)
    {
        StartCoroutine(ConShowOnScreenStuff(bShow ? 2.0f : 0.5f));
    }

    IEnumerator ConShowOnScreenStuff(float waittime)
    {
        bool bShow;

        if (waittime < 1.0f)
        {
            bShow = false;
        }
        else
        {
            bShow = true;
        }
        // The HUD change is applied after this 0.01 s wait, not within the calling frame.
        yield return new WaitForSeconds(0.01f);

        // Both HUD objects must be assigned; if either is missing, nothing is toggled.
        if (HUDInfo && HUDControl)
        {
            // In DUMMY and WOLF modes HUDInfo keeps its current state, while HUDControl is still
            // toggled.
            if (playmode != PLAYMODE.DUMMY && playmode != PLAYMODE.WOLF)
            {

                HUDInfo.SetActive(bShow);
            }

            HUDControl.SetActive(bShow);
        }
    }

    /// <summary>
    /// Only activates the chosen menu and never deactivates the others. A MENU value with no case
    /// here does nothing.
    /// </summary>
    public void ShowMenu(MENU menu)
    {
        switch (menu)
        {
            case MENU.PRACTICE_PAUSE:
                practice.SetActive(true);
                practice.GetComponent<MenuPractice>().SetMenu(MENUPRRACTICE.PAUSE);
                break;
            case MENU.PRACTICE_END:
                practice.SetActive(true);
                practice.GetComponent<MenuPractice>().SetMenu(MENUPRRACTICE.END);
                break;
            case MENU.LEVELFREE:
                levelfree.SetActive(true);
                break;
            case MENU.LEVELPAUSE:
                level.SetActive(true);
                level.GetComponent<MenuLevel>().SetMenu(MENULEVEL.PAUSE);
                break;
            case MENU.LEVELEND:
                level.SetActive(true);
                level.GetComponent<MenuLevel>().SetMenu(MENULEVEL.END);
                break;
            case MENU.LEVELOVER:
                level.SetActive(true);
                level.GetComponent<MenuLevel>().SetMenu(MENULEVEL.OVER);
                break;
            case MENU.ENDLESSPAUSE:
                endless.SetActive(true);
                endless.GetComponent<MenuEndless>().SetMenu(MENUENDLESS.PAUSE);
                break;
            case MENU.ENDLESSOVER:
                endless.SetActive(true);
                endless.GetComponent<MenuEndless>().SetMenu(MENUENDLESS.OVER);
                break;
            case MENU.CONFIG:
                config.SetActive(true);
                break;

        }
    }

    public void ShowLevelOrWaveInfo(string label)
    {
        if (LevelWaveInfo)
        {

            LevelWaveInfo.SetActive(true);
            LevelWaveInfo.GetComponent<ShowLevelWaveInfo>().SetLabel(label);
        }
    }


    /// <summary>
    /// Removing a handler with a new delegate instance still works, because delegates compare equal
    /// by target and method. Removing it again in OnDestroy after OnDisable is a harmless no-op.
    /// </summary>
    void OnEnable()
    {
        EasyButton.On_ButtonUp += new EasyButton.ButtonUpHandler(On_ButtonUp);
        EasyButton.On_ButtonDown += new EasyButton.ButtonDownHandler(On_ButtonDown);
    }

    void OnDisable()
    {
        EasyButton.On_ButtonUp -= new EasyButton.ButtonUpHandler(On_ButtonUp);
        EasyButton.On_ButtonDown -= new EasyButton.ButtonDownHandler(On_ButtonDown);
    }

    void OnDestroy()
    {
        EasyButton.On_ButtonUp -= new EasyButton.ButtonUpHandler(On_ButtonUp);
        EasyButton.On_ButtonDown -= new EasyButton.ButtonDownHandler(On_ButtonDown);
    }


    void On_ButtonDown(string buttonname)
    {
        // Presses are ignored in any state other than GAMERUNNING.
        if (GameManager.gameState != GAMESTATE.GAMERUNNING)
        {
            return;
        }

        // Buttons are matched by their exact name, so these strings must equal the button names
        // set in the scene.
        if (buttonname == "BTPause")
        {
            GameManager.Instance.ClickPause();
        }
        else if (buttonname == "BTConfig")
        {

            GameManager.Instance.ClickConfig();
        }
    }

    void On_ButtonUp(string buttonname)
    {

    }

    public void ShowAutoAim(bool bShow)
    {
        ButtonAutoAim.SetActive(bShow);
    }
}
