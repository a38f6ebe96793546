/*
 * Sets the height of a toggle's RectTransform to one of two configured values according to its on
 * state, keeping the width unchanged.
 */
using UnityEngine;
using UnityEngine.UI;

public class ToggleSizeChange : MonoBehaviour
{
    [Tooltip("开启时的高度")]
    public float OnHeight;
    [Tooltip("关闭时的高度")]
    public float OffHeight;

    public void OnToggleValueChanged(Toggle toggle)
    {
        if(toggle==null)
        {
            return;
        }
        var rt = toggle.GetComponent<RectTransform>();
        // The size is logged before the height changes, so the log shows the previous height.
        Debug.Log($"sizeDelta: x = {rt.sizeDelta.x}; y = {rt.sizeDelta.y}");
        if(toggle.isOn)
        {
            // Only the y component of sizeDelta changes, so the width carries over from the
            // current value.
            rt.sizeDelta = new Vector2(rt.sizeDelta.x, OnHeight);
        }
        else
        {
            rt.sizeDelta = new Vector2(rt.sizeDelta.x, OffHeight);
        }
    }
}
