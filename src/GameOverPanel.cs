/*
 * Shows the kill count when opened, falling back to zero without a player manager, and shows an
 * interstitial ad. Restart clears killCount before posting SpawnPlayer, then hides the panel.
 */
using UnityEngine;
using UnityEngine.UI;

public class GameOverPanel : MonoBehaviour {
    public Text  killCountTxt;

    void OnEnable () {
        string str = "淘汰 0 个玩家";
        if (UnitZ.playerManager) {
            str = string.Format("淘汰 {0} 个玩家", UnitZ.playerManager.killCount);
        }
        killCountTxt.text = str;
        NativeClass.ShowInterstitialAd();
    }

    public void OnExitButtonClicked() {
        if (UnitZ.gameManager) {
            UnitZ.gameManager.QuitGame();
        }
    }

    public void OnRestartButtonClicked() {
        if (UnitZ.playerManager) {
            UnitZ.playerManager.killCount = 0;
        }
        NotifyEvent notifyEvent = new NotifyEvent("SpawnPlayer", this);
        NotificationCenter.GetInstance().PostNotification(notifyEvent);
        gameObject.SetActive(false);
    }
}
