/*
 * Shows a banner label sized to screen height / 16 and deactivates its own object 3 s after Start
 * and after each SetLabel.
 */
using System.Collections;
using UnityEngine;

public class ShowLevelWaveInfo : MonoBehaviour
{

    public UILabel theLabel;

    // Use this for initialization
    void Start()
    {
        theLabel.fontSize = Screen.height / 16;
        StartCoroutine(HideLabel(3.0f));
    }

    IEnumerator HideLabel(float waittime)
    {
        yield return new WaitForSeconds(waittime);

        gameObject.SetActive(false);
    }

    /// <summary>
    /// Unity won't start a coroutine on an inactive object, so callers must activate it first, as
    /// ShowLevelOrWaveInfo does.
    /// </summary>
    public void SetLabel(string labelText)
    {
        theLabel.text = labelText;
        StartCoroutine(HideLabel(3.0f));
    }
}
