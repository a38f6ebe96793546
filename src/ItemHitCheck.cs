/*
 * Reacts to this object's trigger overlaps by layer name. Entering an Item collider opens the HUD
 * pick panel and posts HitPickItem with the item's GameObject. Entering a Vehicle collider shows
 * the enter-vehicle button, hides the exit one and posts HitVehicle. Leaving an item posts
 * UnhitPickItem. Leaving a vehicle, when a HUD exists, hides both buttons and posts UnhitVehicle.
 */
using UnityEngine;
using System.Collections.Generic;

public class ItemHitCheck : MonoBehaviour {

	void OnTriggerEnter(Collider other) {
        if (LayerMask.LayerToName(other.gameObject.layer) == "Item") {
            if (UnitZ.Hud) {
                UnitZ.Hud.pickPanel.SetActive(true);
                NotifyEvent notifyEvent = new NotifyEvent("HitPickItem", this);
                notifyEvent.Params = new Dictionary<string, object>();
                notifyEvent.Params.Add("Item", other.gameObject);
                NotificationCenter.GetInstance().PostNotification(notifyEvent);
            }
        } else if (LayerMask.LayerToName(other.gameObject.layer) == "Vehicle") { 
            if (UnitZ.Hud!=null&&UnitZ.Hud.mc != null) {
                UnitZ.Hud.mc.InCarButton.SetActive(true);
                UnitZ.Hud.mc.OutCarButton.SetActive(false);
                NotifyEvent notifyEvent = new NotifyEvent("HitVehicle", this);
                notifyEvent.Params = new Dictionary<string, object>();
                notifyEvent.Params.Add("Vehicle", other.GetComponent<Vehicle>());
                NotificationCenter.GetInstance().PostNotification(notifyEvent);
            }
        }
    }

    void OnTriggerExit(Collider other) {
        // Unlike the enter path, UnhitPickItem is posted even when no HUD exists.
        if (LayerMask.LayerToName(other.gameObject.layer) == "Item") {
            NotifyEvent notifyEvent = new NotifyEvent("UnhitPickItem", this);
            notifyEvent.Params = new Dictionary<string, object>();
            notifyEvent.Params.Add("Item", other.gameObject);
            NotificationCenter.GetInstance().PostNotification(notifyEvent);
        } else if (LayerMask.LayerToName(other.gameObject.layer) == "Vehicle") {
            if (UnitZ.Hud != null && UnitZ.Hud.mc != null) {
                UnitZ.Hud.mc.InCarButton.SetActive(false);
                UnitZ.Hud.mc.OutCarButton.SetActive(false);
                NotifyEvent notifyEvent = new NotifyEvent("UnhitVehicle", this);
                notifyEvent.Params = new Dictionary<string, object>();
                notifyEvent.Params.Add("Vehicle", other.GetComponent<Vehicle>());
                NotificationCenter.GetInstance().PostNotification(notifyEvent);
            }
        }
    }
}
