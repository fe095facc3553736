/*
 * Scales the loading text to the screen once at Start. A screen 1080 high gives a title size of 67
 * and a content size of 38.
 */
using UnityEngine;

public class LoadingPage : MonoBehaviour
{
    #region  Constructors
    public LoadingPage()
	{

	}
    #endregion

    #region Props
    public UILabel Title;
    public UILabel Content;
    #endregion

    #region Init Data
    void Start()
    {
        Title.fontSize = Screen.height / 16;
        Content.fontSize = Screen.height / 28;
        Content.width = Screen.width;
    }
    #endregion
}
