/*
 * Keeps one button of a fixed array selected. Enabling the group selects the first button, and a
 * name lookup can select another. Each selection clears every button first.
 */
using UnityEngine;

public class RadioButtonGroup : MonoBehaviour
{
    public RadioButton[] buttons;
    
    private void OnEnable() {
        // An empty array leaves all buttons as they were.
        if(buttons.Length<=0)
        {
            return;
        }
        ActiveButton(buttons[0]);
    }

    void ActiveButton(RadioButton btn)
    {
        if(btn == null)
        {
            return;
        }
        // Clearing first leaves the chosen button as the only active one, even if it was already
        // active.
        DeactiveAllButtons();
        btn.SetButtonActive(true);
    }

    void DeactiveAllButtons()
    {
        for(int i=0;i<buttons.Length;i++)
        {
            buttons[i].SetButtonActive(false);
        }
    }
    public void ActiveButtonByName(string name)
    {
        RadioButton activeBtn = null;
        for(int i=0;i<buttons.Length;i++)
        {
            // Matches on the GameObject's name. The first match wins when names repeat, and an
            // unknown name changes nothing.
            if(buttons[i].gameObject.name == name)
            {
                activeBtn = buttons[i];
                break;
            }
        }
        if(activeBtn == null)
        {
            return;
        }
        ActiveButton(activeBtn);
    }
}
