/*
 * One row of the crafting list for a single ItemCrafter recipe; Crafter and itemIndex are set
 * before Start runs. Start shows the result item, adds a CreateItemNeed row under Info for each
 * ingredient, sizes Info and the expandable toggle to fit them, and shows the create button only
 * when the inventory meets the recipe.
 */
using UnityEngine;
using UnityEngine.UI;

public class CreateItem : MonoBehaviour {
	[HideInInspector]
	public int itemIndex;
	public Image itemIcon;
	public Text itemName;
	[Tooltip("放置所需材料的面板")]
	public GameObject Info;
	public GameObject createItemNeedPrefab;
	[HideInInspector]
	public ItemCrafter Crafter;

	public GameObject createButton;

	// Use this for initialization
	void Start () {
		if (createButton && UnitZ.playerManager && UnitZ.playerManager.playingCharacter) {
			if (UnitZ.itemCraftManager.CheckNeeds(Crafter, UnitZ.playerManager.playingCharacter.inventory)) {
				createButton.gameObject.SetActive(true);
			}
			else {
				createButton.gameObject.SetActive(false);
			}
		}

		itemIcon.sprite = Crafter.ItemResult.ImageSprite;
		itemName.text = Crafter.ItemResult.ItemName;

		for(int i = 0; i < Crafter.ItemNeeds.Length; i++) {
			GameObject createItemNeed = GameObject.Instantiate(createItemNeedPrefab);
			if (createItemNeed) {
				ItemNeeded itemNeeded = Crafter.ItemNeeds[i];
				CreateItemNeed itemNeed = createItemNeed.GetComponent<CreateItemNeed>();
				itemNeed.itemCount.text = "x" + itemNeeded.Num;				
				itemNeed.itemName.text = itemNeeded.Item.ItemName;
				itemNeed.itemIcon.sprite = itemNeeded.Item.ImageSprite;
				
				createItemNeed.transform.parent = Info.transform;
				createItemNeed.transform.localScale = Vector3.one;
			}
		}
		// Each ingredient row takes 45 units of height; for example, 3 ingredients give Info a
		// height of 135.
		Info.GetComponent<RectTransform>().sizeDelta = new Vector2(Info.GetComponent<RectTransform>().sizeDelta.x, Crafter.ItemNeeds.Length * 45);

		ToggleSizeChange toggleSizeChange = this.GetComponent<ToggleSizeChange>();
		if (toggleSizeChange) {
			// Expanded height is 120 plus 45 per ingredient, so 3 ingredients give 255; collapsed
			// height is 110.
			toggleSizeChange.OnHeight = 120 + Crafter.ItemNeeds.Length * 45;
			toggleSizeChange.OffHeight = 110;
		}

		Toggle toggle = this.GetComponent<Toggle>();
		toggle.isOn = false;
		
		// Only the row with itemIndex 0 starts expanded.
		if (itemIndex == 0) {
			toggle.isOn = true;
		}
		
	}

	public void OnCreateButtonClicked() {
		if (UnitZ.itemCraftManager && UnitZ.playerManager && UnitZ.playerManager.playingCharacter) {
			// The recipe has to be selected first because Craft takes only the inventory.
			UnitZ.itemCraftManager.CraftSelected(Crafter);
			UnitZ.itemCraftManager.Craft(UnitZ.playerManager.playingCharacter.inventory);
		}
	}
}
