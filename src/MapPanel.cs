/*
 * Rebuilds the map choice list each time it is enabled. Old entries are destroyed, then one
 * MapItem per level preset is cloned under content. Each entry joins the content's ToggleGroup and
 * is given OnMapItemSelect as its callback. A selection stores the chosen scene name in
 * PlayerPrefs under StartScene.
 */
using UnityEngine;
using UnityEngine.UI;

public class MapPanel : MonoBehaviour {
    public GameObject content;
    public GameObject mapItemPrefab;

    void OnEnable () {
        UpdatePanel();
    }

    public void UpdatePanel() {
        if (UnitZ.sceneManager != null) {
            ClearContent();
            for (int i = 0; i < UnitZ.sceneManager.LevelPresets.Length; i++) {
                GameObject go = Instantiate(mapItemPrefab, Vector3.zero, Quaternion.identity);
                go.transform.SetParent(content.transform);
                go.transform.localScale = Vector3.one;
                MapItem mapItem = go.GetComponent<MapItem>();
                Toggle toggle = go.GetComponent<Toggle>();
                if (toggle) {
                    toggle.group = content.GetComponent<ToggleGroup>();
                }
                if (mapItem) {   
                    mapItem.Level = UnitZ.sceneManager.LevelPresets[i];
                    mapItem.OnSelectItem = OnMapItemSelect;
                }
            }
        }
    }

    private void ClearContent() {
        // Destroy is deferred to the end of the frame, so old entries still sit under content
        // while the new ones are added.
        foreach (Transform tf in content.transform) {
            Destroy(tf.gameObject);
        }
    }

    private void OnMapItemSelect(string levelName) {
        PlayerPrefs.SetString("StartScene", levelName);
    }
}
