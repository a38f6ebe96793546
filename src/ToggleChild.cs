/*
 * Shows a toggle's graphic object only while the toggle is on, and ignores a missing toggle or
 * graphic.
 */
using UnityEngine;
using UnityEngine.UI;

public class ToggleChild : MonoBehaviour
{
    void Start()
    {
        
    }

    public void OnToggleValueChanged(Toggle toggle)
    {
        if(toggle==null || toggle.graphic==null)
        {
            return;
        }
        toggle.graphic.gameObject.SetActive(toggle.isOn);
    }
}
