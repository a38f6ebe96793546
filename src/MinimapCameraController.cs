/*
 * Moves an orthographic camera above the playing character and uses a trigger box matching its
 * view to report what the minimap should show. Each frame the camera sits 500 units up, looks
 * straight down and turns with the character's heading. For each overlapping Item-layer object
 * with ItemData, or Enemy-tagged object, it posts UpdateMiniMap with the object, an icon id and
 * its viewport position. Leaving the box posts DelMinimapIcon.
 */
using UnityEngine;
using System.Collections.Generic;

public class MinimapCameraController : MonoBehaviour {
    private Vector3 playerPos;
    private Quaternion playerQuaternion;

    private BoxCollider boxCollider;
    private Camera minicamera;
    void Awake() {
        minicamera = GetComponent<Camera>();
        // Size 30 gives a view 60 units tall.
        minicamera.orthographicSize = 30.0f;
        boxCollider = GetComponent<BoxCollider>();
    }

    void Update() {
        if (UnitZ.playerManager.playingCharacter != null) {
            playerPos = UnitZ.playerManager.playingCharacter.transform.position;
            transform.position = new Vector3(playerPos.x, 500.0f, playerPos.z);
            // Pitch 90 points the camera down, so its local z axis runs toward the ground. The box
            // is sized twice the orthographic size on x and y, so size 30 gives 60 by 60, and 1000
            // deep along that axis.
            transform.rotation = Quaternion.Euler(90, UnitZ.playerManager.playingCharacter.transform.eulerAngles.y, 0);
            // 根据缩放调整碰撞盒子大小
            boxCollider.size = new Vector3(minicamera.orthographicSize * 2, minicamera.orthographicSize * 2, 1000);
        }
    }

    void OnTriggerStay(Collider other) {
        if (LayerMask.LayerToName(other.gameObject.layer) == "Item") {
            ItemData itemData = other.GetComponent<ItemData>();
            if (itemData == null) {
                return ;
            }
            NotifyEvent notifyEvent = new NotifyEvent("UpdateMiniMap", this);
            notifyEvent.Params = new Dictionary<string, object>();
            notifyEvent.Params.Add("Item", other.gameObject);
            notifyEvent.Params.Add("ItemId", itemData.ItemID);
            // WorldToViewportPoint gives x and y from 0 to 1 across the view, which Minimap turns
            // into icon offsets.
            notifyEvent.Params.Add("ItemPos", minicamera.WorldToViewportPoint(other.transform.position));
            NotificationCenter.GetInstance().PostNotification(notifyEvent);
        } else if (other.gameObject.tag == "Enemy") {
            NotifyEvent notifyEvent = new NotifyEvent("UpdateMiniMap", this);
            notifyEvent.Params = new Dictionary<string, object>();
            notifyEvent.Params.Add("Item", other.gameObject);
            notifyEvent.Params.Add("ItemId", "Enemy");
            notifyEvent.Params.Add("ItemPos", minicamera.WorldToViewportPoint(other.transform.position));
            NotificationCenter.GetInstance().PostNotification(notifyEvent);
        }
    }

    void OnTriggerExit(Collider other) {
        if (LayerMask.LayerToName(other.gameObject.layer) == "Item") {
            NotifyEvent notifyEvent = new NotifyEvent("DelMinimapIcon", this);
            notifyEvent.Params = new Dictionary<string, object>();
            notifyEvent.Params.Add("Item", other.gameObject);
            NotificationCenter.GetInstance().PostNotification(notifyEvent);
        } else if (other.gameObject.tag == "Enemy") {
            NotifyEvent notifyEvent = new NotifyEvent("DelMinimapIcon", this);
            notifyEvent.Params = new Dictionary<string, object>();
            notifyEvent.Params.Add("Item", other.gameObject);
            NotificationCenter.GetInstance().PostNotification(notifyEvent);
        }
    }
}
