// Stand-in for NGUI's widgets (not the package): the members the scripts call. Nothing is drawn;
// the example's `show` prints the labels' text.
using UnityEngine;

public class UILabel : MonoBehaviour
{
    public string text = "";
    public int fontSize;
    public int width;
    public int height;
}

public class UISlider : MonoBehaviour
{
    public delegate void OnDragFinished();

    public float value;
    /// <summary>Called when the player lets go of the slider.</summary>
    public OnDragFinished onDragFinished;
}

public class UIToggle : MonoBehaviour
{
    public bool value;
}
