/*
 * Runs the settings window. Each time it is enabled, it loads touch speed, action camera and hit
 * effects from the saved settings into its controls, hooks the slider's drag-finished callback and
 * sets the text sizes. Changes are written back on drag end or toggle click, and touch speed and
 * action camera are also applied at once through GameManager. Closing hides the window and resumes
 * the game.
 */
using UnityEngine;

public class WInConfig : MonoBehaviour
{

    public delegate void test();
    public UISlider sliderTouchSpeed;
    public UIToggle toggleActionCamera;
    public UIToggle toggleHitEffects;
    public UILabel Title;
    public UILabel TouchSpeed;


    public test mytest;

    // Use this for initialization
    void Start()
    {

    }

    void OnEnable()
    {

        // Assigned, not added, so enabling the window again replaces the callback instead of
        // stacking calls.
        sliderTouchSpeed.onDragFinished = OnValueChange;
        sliderTouchSpeed.value = GameDataPlayerPrefs.Instance.dataSetting.Touch_MovingSpeed;

        toggleActionCamera.value = GameDataPlayerPrefs.Instance.dataSetting.GetDeathMotion();
        toggleHitEffects.value = GameDataPlayerPrefs.Instance.dataSetting.GetBulletEffect();

        Title.fontSize = AllMenuController.sFontSizeTitle;
        TouchSpeed.fontSize = AllMenuController.sFontSizeContent;
    }

    void OnClose()
    {
        gameObject.SetActive(false);
        GameManager.Instance.ContinueGame();
    }

    public void OnValueChange()
    {

        GameDataPlayerPrefs.Instance.dataSetting.Touch_MovingSpeed = sliderTouchSpeed.value;
        GameManager.Instance.UpdateGunMouseLookSpeed();
    }

    public void OnClickActionCamera()
    {
        GameDataPlayerPrefs.Instance.dataSetting.SetDeathMotion(toggleActionCamera.value);
        GameManager.Instance.ShowAS_ActionCamera(toggleActionCamera.value);

    }

    public void OnClickHitEffects()
    {
        // Only saved; unlike the action camera, no GameManager call applies it at once.
        GameDataPlayerPrefs.Instance.dataSetting.SetBulletEffect(toggleHitEffects.value);
    }
}
