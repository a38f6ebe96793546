using UnityEngine;

public class PN2 : MonoBehaviour
{
    void Start()
    {
        // Senders must post this exact message name for the handler to fire.
        NotificationCenter.GetInstance().RegisterObserver("自定义消息", OnBtnClickedHandler);
    }
    private void OnBtnClickedHandler(NotifyEvent notifyEvent)
    {
        Debug.Log("PN2: " + notifyEvent.ToString());
    }

}
