/*
 * A singleton holding the HUD's text labels. Start sizes each label from the screen height. The
 * setters and HideScreenInfo act only on assigned objects, so a scene may leave any of them out
 * without errors.
 */
using UnityEngine;

public class OnScreenInfo : MonoBehaviour
{

    public UILabel LabelWolvesKilled;
    public UILabel LabelSheepLiving;
    public UILabel LabelTimeUsing;

    public UILabel LabelLevel;

    public GameObject OnScreenInfoObject;

    public static OnScreenInfo Instance { get; private set; }

    void Awake()
    {

        // A later copy destroys its GameObject and keeps the first Instance.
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
        // Integer division, so a 720-pixel screen gives 36 and a 1080-pixel screen gives 54.
        int fontsize = Screen.height / 20;

        if (LabelWolvesKilled) LabelWolvesKilled.fontSize = fontsize;
        if (LabelSheepLiving) LabelSheepLiving.fontSize = fontsize;
        if (LabelTimeUsing) LabelTimeUsing.fontSize = fontsize;
        if (LabelLevel) LabelLevel.fontSize = fontsize;
    }

    public void SetWolvesKilledNum(string text)
    {
        if (LabelWolvesKilled)
        {

            LabelWolvesKilled.text = text;
        }
    }

    public void SetSheepLivingNum(string text)
    {
        if (LabelSheepLiving)
        {

            LabelSheepLiving.text = text;
        }
    }

    public void SetTimeUsing(string text)
    {
        if (LabelTimeUsing)
        {

            LabelTimeUsing.text = text;
        }
    }

    public void SetLevelInfo(string text)
    {
        if (LabelLevel)
        {
            LabelLevel.text = text;
        }
    }

    public void HideScreenInfo()
    {
        if (OnScreenInfoObject != null)
        {

            OnScreenInfoObject.SetActive(false);
        }
    }




}
