/*
 * Shows the ammo count as "loaded/carried" text. While it is enabled, it listens for "UpdateAmmo"
 * notifications and writes each event's Ammo and AmmoHave values into the Text component found in
 * Awake.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// 弹药label
/// </summary>
public class AmmoLabel : MonoBehaviour
{
	private Text label;

	void OnEnable() {
		NotificationCenter.GetInstance().RegisterObserver("UpdateAmmo", new EventListenerDelegate(OnNotificationHandler));
	}

	void OnDisable() {
		NotificationCenter.GetInstance().RemoveObserver("UpdateAmmo", new EventListenerDelegate(OnNotificationHandler));
	}

	private void OnNotificationHandler(NotifyEvent notifyEvent) {
		switch(notifyEvent.Type) {
			case "UpdateAmmo": {
				if (notifyEvent.Params != null) {
					// Both keys must be present and must hold boxed ints; for example, Ammo 12 and
					// AmmoHave 48 give "12/48".
					int ammo = (int)notifyEvent.Params["Ammo"];
					int ammoHave = (int)notifyEvent.Params["AmmoHave"];
					label.text = string.Format("{0}/{1}", ammo, ammoHave);
				}
				break;
			}
		}
	}

	void Awake() {
		this.label = this.GetComponent<Text>();
	}
}
