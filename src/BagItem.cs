using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using UnityEngine.UI;

/// <summary>
/// One row of the bag list. Its buttons act on itemData through the playing character's inventory.
/// </summary>
public class BagItem : MonoBehaviour {
	/// <summary>
	/// 物品可使用的xml index
	/// </summary>
	[HideInInspector]
	public int itemIndex; //对应的道具ID Item ID
	/// <summary>
	/// 数量
	/// </summary>
	[HideInInspector]
	public int itemCount;
	/// <summary>
	/// 物体名称
	/// </summary>
	public Text itemNameTxt;
	/// <summary>
	/// 物品图标
	/// </summary>
	public Image icon;
	/// <summary>
	/// 物品数量
	/// </summary>
	public Text itemCountTxt;
	[HideInInspector]
	public ItemCollector itemData;

	// Use this for initialization
	void Start () {
		// The count is written once at start. The bag list rebuilds its rows rather than updating
		// them in place.
		itemCountTxt.text = "x" + itemCount;
	}

	#region Button Event

	public void OnDelButtonClicked() {
		if (UnitZ.playerManager == null || UnitZ.playerManager.playingCharacter == null) {
			return;
		}

		// Drops the whole stack, because it passes the collector's full Num and not a single unit.
		UnitZ.playerManager.playingCharacter.inventory.DropItemByCollector(itemData, itemData.Num);
	}

	/// <summary>
	/// 装备
	/// </summary>
	public void OnEquipButtonClicked() {
		if (UnitZ.playerManager == null || UnitZ.playerManager.playingCharacter == null) {
			return;
		}

		UnitZ.playerManager.playingCharacter.inventory.AddShortCut(itemData);		
	}
	/// <summary>
	/// 使用
	/// </summary>
	public void OnUseButtonClicked() {
		if (UnitZ.playerManager == null || UnitZ.playerManager.playingCharacter == null) {
			return;
		}

		UnitZ.playerManager.playingCharacter.inventory.EquipItemByCollector(itemData);
	}

	#endregion
}
