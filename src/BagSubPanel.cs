/*
 * Lists the playing character's inventory as BagItem rows under content. The list is rebuilt on
 * enable and whenever an "UpdateBagPanel" notification arrives while enabled. Each rebuild
 * destroys the old rows and creates one row per usable item.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using UnityEngine.UI;
using System;

public class BagSubPanel : MonoBehaviour {
	public GameObject content;

	public GameObject bagItemPrefab;

	public Action<ItemCollector> OnPushItem;

	public Action<ItemCollector> OnDropItem;

	void OnEnable() {
		UpdatePanel();
		NotificationCenter.GetInstance().RegisterObserver("UpdateBagPanel", new EventListenerDelegate(OnUpdateBagPanelHandler));
	}

	void OnDisable() {
		NotificationCenter.GetInstance().RemoveObserver("UpdateBagPanel", new EventListenerDelegate(OnUpdateBagPanelHandler));
	}

	private void OnUpdateBagPanelHandler(NotifyEvent notifyEvent) {
		UpdatePanel();
	}

	private void UpdatePanel() {
		if (UnitZ.playerManager == null || UnitZ.playerManager.playingCharacter == null) {
			return;
		}

		ClearContent();

		IList<ItemCollector> items = UnitZ.playerManager.playingCharacter.inventory.Items;

		for(int i = 0; i < items.Count; i++) {
			// Only stacks with a positive count, a non-null item and an index of 0 or more get a
			// row.
			if (items[i].Num > 0 && items[i].Item != null && items[i].Index > -1) {
				AddItemToRaw(items[i]);
			}
		}
	}

	private void AddItemToRaw(ItemCollector item) {
		GameObject bagItemGo = GameObject.Instantiate(bagItemPrefab);
		if (bagItemGo) {
			BagItem bagItem = bagItemGo.GetComponent<BagItem>();
			bagItem.itemIndex = item.Index;
			bagItem.itemCount = item.Num;
			bagItem.icon.sprite = item.Item.ImageSprite;
			bagItem.itemNameTxt.text = item.Item.ItemName;
			bagItem.itemData = item;

			// Assigning parent keeps the world scale, so localScale is reset to one afterwards.
			bagItemGo.transform.parent = content.transform;
			bagItemGo.transform.localScale = Vector3.one;
			
			Toggle toggle = bagItemGo.GetComponent<Toggle>();

			// Sharing content's ToggleGroup lets only one row be selected at a time.
			toggle.group = content.GetComponent<ToggleGroup>();
		}        
	}

	private void ClearContent() {
		foreach (Transform child in content.transform) {
			// Destroy is deferred to the end of the frame, so the old rows still exist while the
			// new ones are added.
			GameObject.Destroy(child.gameObject);
		}
	}


	private void EquipItem(ItemCollector data) {
	}

	private void DropItem(ItemCollector data) {
	}

	private void OnUseItem(ItemCollector data) {
	}
}
