/*
 * Shows one pickable item in the pick list with its sprite and name. A click first posts
 * DelMinimapIcon for the item's GameObject, so the minimap drops its icon. It then posts PickItem
 * carrying the ItemData itself.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;
using System.Collections.Generic;

public class PickItem : MonoBehaviour {
    public ItemData itemData;
    public Image icon;
    public Text nameText;
    // Use this for initialization
    void Start () {
        icon.sprite = itemData.ImageSprite;
        nameText.text = itemData.ItemName;
    }

    public void OnItemClicked(BaseEventData eventData) {
        NotifyEvent notifyEvent = new NotifyEvent("DelMinimapIcon", this);
        notifyEvent.Params = new Dictionary<string, object>();
        // A missing itemData sends a null Item, which the minimap handler skips.
        notifyEvent.Params.Add("Item", itemData != null ? itemData.gameObject : null);
        NotificationCenter.GetInstance().PostNotification(notifyEvent);

        NotifyEvent notifyEvent2 = new NotifyEvent("PickItem", this);
        notifyEvent2.Params = new Dictionary<string, object>();
        notifyEvent2.Params.Add("Item", itemData);
        NotificationCenter.GetInstance().PostNotification(notifyEvent2);
    }
}
