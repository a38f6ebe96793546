using System.Collections.Generic;

public delegate void EventListenerDelegate(NotifyEvent notifyEvent);

/// <summary>
/// One shared centre that hands each posted event to the handlers registered for its type.
/// </summary>
public class NotificationCenter {
    private static NotificationCenter instance;

    private Dictionary<string, EventListenerDelegate> listeners = new Dictionary<string, EventListenerDelegate>();

    public static NotificationCenter GetInstance() {
        if (instance == null) {
            instance = new NotificationCenter();
        }
        return instance;
    }

    public void RegisterObserver(string type, EventListenerDelegate handler) {
        EventListenerDelegate handlers;
        listeners.TryGetValue(type, out handlers);
        listeners[type] = handlers + handler;
    }

    /// <summary>
    /// Removes the handler with the same target and method, so a new delegate of the same method pairs up.
    /// </summary>
    public void RemoveObserver(string type, EventListenerDelegate handler) {
        EventListenerDelegate handlers;
        if (listeners.TryGetValue(type, out handlers)) {
            listeners[type] = handlers - handler;
        }
    }

    public void PostNotification(NotifyEvent notifyEvent) {
        EventListenerDelegate handlers;
        if (listeners.TryGetValue(notifyEvent.Type, out handlers) && handlers != null) {
            handlers(notifyEvent);
        }
    }
}
