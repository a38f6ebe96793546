/*
 * Fills a scroll list with one toggle entry per craft recipe each time the panel is enabled. Old
 * entries are destroyed first. Each ItemCrafter from the craft manager then gets a cloned prefab
 * whose CreateItem receives the crafter and its array index. The prefab's Toggle joins the
 * content's ToggleGroup, so only one entry is selected at a time.
 */
using UnityEngine;
using UnityEngine.UI;

public class CreateItemSubPanel : MonoBehaviour {
    public GameObject content;
    public GameObject createItemPrefab;

    void OnEnable () {
        UpdatePanel();
    }
	
	// 更新面板
	private void UpdatePanel() {
		if (UnitZ.itemCraftManager == null) {
			return;
		} 

		// 清楚里面的数据
		ClearContent();

        for (int i = 0; i < UnitZ.itemCraftManager.ItemCraftList.Length; i++) {
            ItemCrafter crafter = UnitZ.itemCraftManager.ItemCraftList[i];
            GameObject createItemGo = Instantiate(createItemPrefab, Vector3.zero, Quaternion.identity);
            if (createItemGo) {
                CreateItem createItem = createItemGo.GetComponent<CreateItem>();
                createItem.Crafter = crafter;
                createItem.itemIndex = i;
                createItemGo.transform.parent = content.transform;
                createItemGo.transform.localScale = Vector3.one;
                Toggle toggle = createItemGo.GetComponent<Toggle>();
                toggle.group = content.GetComponent<ToggleGroup>();
            }
        }
    }
	
	// 清除content中的子物体
	private void ClearContent() {
        foreach (Transform tf in content.transform) {
            Destroy(tf.gameObject);
        }
    }
}
