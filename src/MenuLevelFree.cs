/*
 * Runs the free-version panel: it hides the rate button at start, and its handlers ask GameManager
 * for the rate popup, open a store page with Application.OpenURL, or return to the main menu.
 */
using UnityEngine;


public class MenuLevelFree : MonoBehaviour
{

    public GameObject ButtonRateMe;

    void Start()
    {
        ButtonRateMe.SetActive(false);
    }

    void RateMe()
    {

        GameManager.Instance.PopupRateMe();
    }

    void UpgradeToPro()
    {
        Application.OpenURL("market://details?id=com.ralvedex.wolvescomingalps");

    }

    void MainMenu()
    {
        GameManager.Instance.GotoMainMenu();
    }
}
