/*
 * Routes player input to the gun and the look script: on-screen button events fire, zoom, hold
 * breath and pick an auto-aim target, and the left Shift key also holds breath. Handlers subscribe
 * to the static EasyButton events in OnEnable and unsubscribe in OnDisable and OnDestroy, so a
 * disabled or destroyed component stops getting calls.
 */
using UnityEngine;

public class GunHanddle : MonoBehaviour
{
    /// <summary>
    /// Must carry a Gun component, which is looked up on each fire or zoom press.
    /// </summary>
    public GameObject Guns;

    private TouchScreenVal touchPress;

    private TouchScreenVal touchPressZoom;

    private void OnEnable()
    {
        EasyButton.On_ButtonUp += On_ButtonUp;
        EasyButton.On_ButtonDown += On_ButtonDown;
    }

    private void OnDisable()
    {
        EasyButton.On_ButtonUp -= On_ButtonUp;
        EasyButton.On_ButtonDown -= On_ButtonDown;
    }

    private void OnDestroy()
    {
        EasyButton.On_ButtonUp -= On_ButtonUp;
        EasyButton.On_ButtonDown -= On_ButtonDown;
    }

    private void Start()
    {
        // On a 1920x1080 screen this square spans x 1720–1920 and y 880–1080, and the zoom square
        // sits just left of it at x 1520–1720.
        touchPress = new TouchScreenVal(new Rect(Screen.width - 200, Screen.height - 200, 200, 200));
        touchPressZoom = new TouchScreenVal(new Rect(Screen.width - 400, Screen.height - 200, 200, 200));
    }

    private void Update()
    {
        UpdateGunHanddle(Guns);
    }

    /// <summary>
    /// Shift works like the BTHoldBreath button: Holdbreath(0) on press and Holdbreath(1) on
    /// release.
    /// </summary>
    public void UpdateGunHanddle(GameObject gun)
    {
        if (Input.GetKeyDown(KeyCode.LeftShift))
        {
            GetComponent<MouseLooking>().Holdbreath(0f);
        }

        if (Input.GetKeyUp(KeyCode.LeftShift))
        {
            GetComponent<MouseLooking>().Holdbreath(1f);
        }
    }

    private void On_ButtonDown(string buttonName)
    {
        // Presses act only while the game is running; other states drop them.
        if (GameManager.gameState != GAMESTATE.GAMERUNNING)
        {
            return;
        }

        if (buttonName == "BTFire")
        {
            Guns.GetComponent<Gun>().Shoot();
        }
        else if (buttonName == "BTZoomIn")
        {
            Guns.GetComponent<Gun>().ZoomDelta(1);
        }
        else if (buttonName == "BTZoomOut")
        {
            Guns.GetComponent<Gun>().ZoomDelta(-1);
        }
        else if (buttonName == "BTHoldBreath")
        {
            GetComponent<MouseLooking>().Holdbreath(0f);
        }
        else if (buttonName == "BTAutoAim")
        {
            GameObject target = AnimalPool.Instance.FindNextTarget();
            // With no target found, any target already set is kept.
            if (target)
            {
                GetComponent<MouseLooking>().target = target;
            }
        }
    }

    private void On_ButtonUp(string buttonName)
    {
        // Releases ignore game state, so breath and the aim target are still reset if the game
        // stops mid-press.
        if (buttonName == "BTHoldBreath")
        {
            GetComponent<MouseLooking>().Holdbreath(1f);
        }
        else if (buttonName == "BTAutoAim")
        {
            GetComponent<MouseLooking>().target = null;
        }
    }
}
