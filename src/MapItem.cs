/*
 * Shows one level preset as a selectable map entry, filled in Start from the Level that MapPanel
 * assigns right after Instantiate.
 */
using UnityEngine;
using UnityEngine.UI;

public class MapItem : MonoBehaviour {
    [HideInInspector]
    public LevelPreset Level;
    public Text mapName;
    public Text mapDesc;
    public Image mapShotcut;
    [HideInInspector]
    public System.Action<string> OnSelectItem;

    void Start () {
	    if (Level != null) {
            mapName.text = Level.LevelName;
            mapDesc.text = Level.Detail;
            mapShotcut.sprite = Sprite.Create(Level.Icon, new Rect(0, 0, Level.Icon.width, Level.Icon.height), new Vector2(0.5f, 0.5f));
        }
    }
	
	public void OnValueChanged(Toggle toggle) {
        // Only a toggle turning on reports the scene name, so the off event from a group switch is
        // ignored.
        if (toggle != null && toggle.isOn && (OnSelectItem != null)) {
            OnSelectItem(Level.SceneName);
        }
    }
}
