/*
 * Listens for ShowMapChosePanel only while enabled, registering in OnEnable and removing the same
 * handler in OnDisable. On that event it opens the sub-panel named MapPanel and activates the
 * matching right-side button.
 */
using UnityEngine;

public class MainMenuPanel : MonoBehaviour {
    public PanelsManager subPanel;
    public RadioButtonGroup rightButtons;

    void OnEnable () {
        NotificationCenter.GetInstance().RegisterObserver("ShowMapChosePanel", OnNotificationHandler);
    }

    void OnDisable () {
        NotificationCenter.GetInstance().RemoveObserver("ShowMapChosePanel", OnNotificationHandler);
    }

    private void OnNotificationHandler(NotifyEvent notifyEvent) {
        switch (notifyEvent.Type) {
            case "ShowMapChosePanel":
                subPanel.OpenPanelByName("MapPanel");
                rightButtons.ActiveButtonByName("Button(Map)");
                break;
        }
    }
}
