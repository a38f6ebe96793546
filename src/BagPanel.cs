/*
 * The root bag window switches between the bag and crafting sub-panels and keeps the character
 * info panel visible. It also relays items from the bag sub-panel to the character info panel.
 * Start wires BagSubPanel's OnPushItem and OnDropItem callbacks to PushItem and DropItem, which
 * look up CharacterInfoPanel on each call.
 */
using UnityEngine;
using System;
using UnityEngine.UI;

public class BagPanel : MonoBehaviour {
	public GameObject bagSubPanel;
	public GameObject createSubPanel;

	public GameObject characterInfoPanel;

	// Use this for initialization
	void Start () {
		bagSubPanel.SetActive(true);
		createSubPanel.SetActive(false);
		characterInfoPanel.SetActive(true);
		
		BagSubPanel bsp = bagSubPanel.GetComponent<BagSubPanel>();
		bsp.OnPushItem = new Action<ItemCollector>(PushItem);
		bsp.OnDropItem = new Action<ItemCollector>(DropItem);
		
	}

	#region Button Event
	public void OnCloseButtonClicked() {
		// Destroys the whole window rather than hiding it.
		GameObject.Destroy(gameObject);
	}

	public void OpenPanelByName(string name) {
		// The name is compared with the sub-panel GameObject names; a name that matches neither
		// leaves every panel as it is.
		if (name != null && name == bagSubPanel.name) {
			bagSubPanel.SetActive(true);
			createSubPanel.SetActive(false);
			characterInfoPanel.SetActive(true);
		}
		else if (name != null && name == createSubPanel.name) {
			bagSubPanel.SetActive(false);
			createSubPanel.SetActive(true);
			characterInfoPanel.SetActive(true);
		}
	}
	#endregion

	private void PushItem(ItemCollector itemCollector) {
		CharacterInfoPanel infoPanel = characterInfoPanel.GetComponent<CharacterInfoPanel>();
		infoPanel.PushItem(itemCollector);
	}

	private void DropItem(ItemCollector itemCollector) {
		if (itemCollector == null) {
			return;
		}
		CharacterInfoPanel infoPanel = characterInfoPanel.GetComponent<CharacterInfoPanel>();
		infoPanel.PopItem(itemCollector);
	}
}
