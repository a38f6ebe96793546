/*
 * Zooms the big minimap: the slider's value becomes the camera's orthographic size, reset to the
 * slider minimum when the panel opens or closes. The buttons step the slider by 10 within its
 * range.
 */
using UnityEngine;
using UnityEngine.UI;

public class MinimapBigPanel : MonoBehaviour {
    public Camera minimapCamera;
    public Slider slider;

    void OnEnable() {
        minimapCamera.orthographicSize = slider.minValue;
        slider.value = slider.minValue;
    }

    void OnDisable() {
        minimapCamera.orthographicSize = slider.minValue;
    }

    public void OnValueChanged(Slider slider) {
        minimapCamera.orthographicSize = slider.value;
    }

    public void OnAddButtonClicked() {
        slider.value += 10;
    }

    public void OnSubButtonClicked() {
        slider.value -= 10;
    }

    public void OnCloseButtonClicked() {
        if (UnitZ.Hud != null) {
            UnitZ.Hud.ClosePanelByName("MinimapBig");
        }
    }
}
