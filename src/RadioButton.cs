/*
 * Marks a button as selected or not by showing one of two child nodes, chosen by the flag passed
 * to SetButtonActive.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

public class RadioButton : MonoBehaviour
{
    public GameObject activeNode;
    public GameObject deActiveNode;
    public void SetButtonActive(bool active)
    {
        if(active)
        {
            ActiveButton();
        }else
        {
            DeactiveButton();
        }
    }
    /// <summary>
    /// Both nodes are set on every call, so exactly one of them is visible afterwards.
    /// </summary>
    void ActiveButton()
    {
        activeNode.SetActive(true);
        deActiveNode.SetActive(false);
    }
    void DeactiveButton()
    {
        activeNode.SetActive(false);
        deActiveNode.SetActive(true);
    }

}
