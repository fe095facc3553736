// Stand-in for EasyTouch's on-screen buttons (not the package): a button object raises the static
// events with its object's name when it is pressed and released; a hidden one cannot be pressed.
using UnityEngine;

public class EasyButton : MonoBehaviour
{
    public delegate void ButtonDownHandler(string buttonName);
    public delegate void ButtonUpHandler(string buttonName);

    public static event ButtonDownHandler On_ButtonDown;
    public static event ButtonUpHandler On_ButtonUp;

    /// <summary>Host side: the player's finger goes down (true) or up (false) on this button.</summary>
    public bool Press(bool down)
    {
        if (!gameObject.activeInHierarchy) return false;
        if (down) On_ButtonDown?.Invoke(name);
        else On_ButtonUp?.Invoke(name);
        return true;
    }
}
