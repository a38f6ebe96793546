/*
 * Shows an interstitial ad each time the panel opens; continue hides the panel, and exit asks the
 * game manager to quit.
 */
using UnityEngine;

public class ExitGamePanel : MonoBehaviour {
    // Use this for initialization
    void OnEnable () {
        NativeClass.ShowInterstitialAd();
    }
	
    public void OnContinueButtonClicked() {
        gameObject.SetActive(false);
    }

    public void OnExitButtonClicked() {
        if (UnitZ.gameManager) {
            UnitZ.gameManager.QuitGame();
        }
    }
}
