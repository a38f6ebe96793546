/*
 * Shows the player's shortcut slots in itemGirds and refreshes them on enable and on each
 * "UpdateShotcutsPanel" notification while enabled. A refresh empties every grid, then fills grid
 * i from the inventory's shortcut index i.
 */
using UnityEngine;

/// <summary>
/// 物品快捷操作面板
/// </summary>
public class ItemShotcutsPanel : MonoBehaviour {
	public ItemGrid[] itemGirds;

	public bool ShowCloseButton = true;

	private void OnEnable() {
		if (!ShowCloseButton) {
			for(int i = 0; i < itemGirds.Length; i++) {
				itemGirds[i].closeBtn.SetActive(false);
			}
		}
		UpdatePanel();
		NotificationCenter.GetInstance().RegisterObserver("UpdateShotcutsPanel", new EventListenerDelegate(UpdateShotcutsPanelHandler));
	}

	private void OnDisable() {
		NotificationCenter.GetInstance().RemoveObserver("UpdateShotcutsPanel", new EventListenerDelegate(UpdateShotcutsPanelHandler));
	}

	private void UpdateShotcutsPanelHandler(NotifyEvent notifyEvent) {
		UpdatePanel();
	}

	private void UpdatePanel() {
		if (UnitZ.playerManager == null || UnitZ.playerManager.playingCharacter == null) {
			return;
		}

		ClearContent();

		// Indexes 0 to 4 are read, so itemGirds needs at least five entries; slots with no
		// collector stay empty from ClearContent.
		for(int i = 0; i < 5; i++) {
			ItemCollector itemCollector = UnitZ.playerManager.playingCharacter.inventory.GetItemByShortCutIndex(i);
			if (itemCollector != null) {
				itemGirds[i].PushItem(itemCollector);
			}
		}
	}

	private void ClearContent() {
		for(int i = 0; i < itemGirds.Length; i++) {
			itemGirds[i].PopItem();
		}
	}
}
