/*
 * One row in a role list. It stores its position in the list and reports that position through
 * callbacks when its toggle turns on or its delete button is clicked.
 */
using UnityEngine;
using UnityEngine.UI;

public class RoleItem : MonoBehaviour
{
    [HideInInspector]
    public int roleIndex;

    public Image icon;
    public Text nameTxt;
    public Text roleTypeTxt;

    [HideInInspector]
    public System.Action<int> OnSelectItem;
    [HideInInspector]
    public System.Action<int> OnDelItem;

    public void OnValueChanged(Toggle toggle)
    {
        // Only a switch to on raises OnSelectItem, so deselection by a toggle group sends nothing.
        if(toggle.isOn)
        {
            if(OnSelectItem!=null)
            {
                OnSelectItem(roleIndex);
            }
        }
    }

    public void OnDelButtonClicked()
    {
        if(OnDelItem!=null)
        {
            OnDelItem(roleIndex);
        }
    }
}
