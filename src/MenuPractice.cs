/*
 * Runs the practice panel. SetMenu hides all five managed elements and then shows the back-to-menu
 * question with Yes and No for PAUSE, or the end title with a main-menu button for END. Both Yes
 * and MainMenu leave for the main menu, and No resumes the game and hides the panel. SetMenu never
 * touches ButtonRateMe, which Start hides if it is assigned.
 */
using UnityEngine;

public class MenuPractice : MonoBehaviour
{

    public GameObject ButtonNo;
    public GameObject ButtonYes;
    public GameObject ButtonMainMenu;
    public GameObject ButtonRateMe;

    public GameObject Label_GameBackMain;
    public GameObject Label_GameEnd;

    public void SetMenu(MENUPRRACTICE show)
    {
        ButtonNo.SetActive(false);
        ButtonYes.SetActive(false);
        ButtonMainMenu.SetActive(false);
        Label_GameBackMain.SetActive(false);
        Label_GameEnd.SetActive(false);

        if (show == MENUPRRACTICE.PAUSE)
        {
            Label_GameBackMain.SetActive(true);
            ButtonNo.SetActive(true);
            ButtonYes.SetActive(true);


        }
        else if (show == MENUPRRACTICE.END)
        {
            Label_GameEnd.SetActive(true);
            ButtonMainMenu.SetActive(true);


        }
        else
        {
            // Any other value keeps everything hidden, matching the reset at the top.
            ButtonNo.SetActive(false);
            ButtonYes.SetActive(false);
            ButtonMainMenu.SetActive(false);
            Label_GameBackMain.SetActive(false);
            Label_GameEnd.SetActive(false);
        }

    }

    // Use this for initialization
    void Start()
    {
        if (ButtonRateMe)
        {

            ButtonRateMe.SetActive(false);
        }

    }

    void OnClick_MainMenu()
    {
        GameManager.Instance.GotoMainMenu();
    }

    void OnClick_Yes()
    {
        GameManager.Instance.GotoMainMenu();
    }

    void OnClick_No()
    {

        // The game is resumed before the panel is deactivated.
        GameManager.Instance.ContinueGame();
        gameObject.SetActive(false);
    }
    void OnClick_RateMe()
    {
        // IOS App rating
        IOSRateUsPopUp.Create();

    }



}
