/*
 * At startup, subscribes to one named notification and writes each event it receives to the Unity
 * log.
 */
using UnityEngine;

public class CustomMessageLogger : MonoBehaviour
{
    void Start()
    {
        NotificationCenter.GetInstance().RegisterObserver("自定义消息", OnBtnClickedHandler);
    }
    private void OnBtnClickedHandler(NotifyEvent notifyEvent)
    {
        Debug.Log("CustomMessageLogger: " + notifyEvent.ToString());
    }

}
