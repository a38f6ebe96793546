/*
 * Binds a UI toggle to the audio manager's Mute flag: Awake shows the saved state, and changes
 * write it back.
 */
using UnityEngine;
using UnityEngine.UI;
public class AudioToggleButton : MonoBehaviour {
	public Toggle audioToggle;

	void Awake() {
		if (UnitZ.audioManager != null) {
			audioToggle.isOn = UnitZ.audioManager.Mute;
		}
	}

	public void OnValueChanged(Toggle toggle) {
		if (toggle != null && UnitZ.audioManager != null) {
			UnitZ.audioManager.Mute = toggle.isOn;
		}
	}
}
