/*
 * One shortcut slot. PushItem shows an item's icon and remembers its collector, and PopItem hides
 * the icon and forgets the collector. Clicks equip the remembered item or remove it from the
 * shortcuts through the player's inventory.
 */
using UnityEngine;
using UnityEngine.UI;
public class ItemGrid : MonoBehaviour {
	/// <summary>
	///  图标
	/// </summary>
	public Image itemIcon;
	
	private ItemCollector itemCollector;

	public GameObject closeBtn;

	void Awake() {
		// A child named "Button(Close)" must exist, or Find returns null and this line throws.
		closeBtn = this.transform.Find("Button(Close)").gameObject;
	}

	public void PushItem(ItemCollector itemCollector) {
		this.itemCollector = itemCollector;
		itemIcon.sprite = itemCollector.Item.ImageSprite;
		itemIcon.enabled = true;
	}

	public void PopItem() {
		itemIcon.enabled = false;
		itemCollector = null;
	}
	
	#region Button Event

	public void OnButtonClicked() {
		if (UnitZ.playerManager == null || UnitZ.playerManager.playingCharacter == null) {
			return;
		}

		UnitZ.playerManager.playingCharacter.inventory.EquipItemByCollector(itemCollector);
	}

	public void OnDelButtonClicked() {
		if (UnitZ.playerManager == null || UnitZ.playerManager.playingCharacter == null) {
			return;
		}

		UnitZ.playerManager.playingCharacter.inventory.DeleteShortcut(itemCollector);
	}

	#endregion
}
