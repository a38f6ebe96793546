/*
 * Clicking the small map opens the HUD panel named MinimapBig when a HUD exists.
 */
using UnityEngine;
using UnityEngine.EventSystems;

public class MinimapSmallPanel : MonoBehaviour {
    public void OnMapClicked(BaseEventData baseEventData) {
        if (UnitZ.Hud != null) {
            UnitZ.Hud.OpenPanelByName("MinimapBig");
        }
    }
}
