/*
 * Keeps one icon on the minimap for each tracked world object, driven by the UpdateMiniMap and
 * DelMinimapIcon notifications it listens to while enabled. items and itemIcons are parallel
 * lists: the icon for items[i] is itemIcons[i], so every add and removal touches both at the same
 * index. An update either moves an existing icon or clones a new one from the item manager's icon
 * for the item id. Update drops entries whose object has been destroyed. Disabling destroys all
 * icons and empties the lists.
 */
using UnityEngine;
using System.Collections.Generic;

public class Minimap : MonoBehaviour {
    private List<GameObject> items = new List<GameObject>();
    private List<Transform> itemIcons = new List<Transform>();
    private List<GameObject> delArray = new List<GameObject>();
    private int itemIndex = 0;

    void OnEnable() {
        NotificationCenter.GetInstance().RegisterObserver("UpdateMiniMap", OnNotificationHandler);
        NotificationCenter.GetInstance().RegisterObserver("DelMinimapIcon", OnNotificationHandler);
    }

    void OnDisable() {
        items.Clear();
        foreach (Transform tf in itemIcons) {
            if (tf != null) {
                Destroy(tf.gameObject);
            }
        }
        itemIcons.Clear();
        NotificationCenter.GetInstance().RemoveObserver("UpdateMiniMap", OnNotificationHandler);
        NotificationCenter.GetInstance().RemoveObserver("DelMinimapIcon", OnNotificationHandler);
    }

    private void OnNotificationHandler(NotifyEvent notifyEvent) {
        switch (notifyEvent.Type) {
            case "UpdateMiniMap":
                if (notifyEvent.Params != null && notifyEvent.Params["Item"] != null) {
                    Vector3 itemPos = (Vector3)notifyEvent.Params["ItemPos"];
                    // Viewport coordinates from 0 to 1 become local offsets of width*(x-1). With a
                    // map 200 wide, x=0.5 gives -100, x=1 gives 0 and x=0 gives -200. y is mapped
                    // the same way with the height.
                    itemPos.x = (1 - itemPos.x) * this.GetComponent<RectTransform>().sizeDelta.x * -1;
                    itemPos.y = (1 - itemPos.y) * this.GetComponent<RectTransform>().sizeDelta.y * -1;

                    itemPos.z = 0;
                    string itemId = (string)notifyEvent.Params["ItemId"];
                    GameObject itemObj = (GameObject)notifyEvent.Params["Item"];
                    if (itemObj != null) {
                        // A known object only has its icon moved. An icon is cloned only on an
                        // object's first report, and only if the item manager yields an icon for
                        // its id.
                        if (items.Contains(itemObj)) {
                            int index = items.IndexOf(itemObj);
                            Transform tr = itemIcons[index];
                            if (tr != null) {
                                tr.localPosition = itemPos;
                            }
                        } else {
                            if (UnitZ.itemManager != null) {
                                GameObject icon = UnitZ.itemManager.GetIconById(itemId);
                                if (icon != null) {
                                    GameObject itemIconGo = Instantiate(icon, Vector3.zero, Quaternion.identity);
                                    if (itemIconGo) {
                                        items.Add(itemObj);
                                        itemIcons.Add(itemIconGo.transform);
                                        // Parented with its local values kept, so the icon stands at
                                        // itemPos under the map at its own scale.
                                        itemIconGo.transform.SetParent(this.transform, false);
                                        itemIconGo.transform.localPosition = itemPos;
                                    }
                                }
                            }
                        }
                    }
                }
                break;
            case "DelMinimapIcon":
                if (notifyEvent.Params != null && notifyEvent.Params["Item"] != null) {
                    GameObject itemObj = (GameObject)notifyEvent.Params["Item"];
                    if (itemObj != null && items.Contains(itemObj)) {
                        int index = items.IndexOf(itemObj);
                        // The index is read before Remove so the icon is taken from the same slot
                        // in the parallel list.
                        Destroy(itemIcons[index].gameObject);
                        items.Remove(itemObj);
                        itemIcons.RemoveAt(index);
                    }
                }
                break;
            default:
                break;
        }
    }

    void Update () {
        delArray.Clear();
        foreach (GameObject item in items) {
            if (item == null) {
                delArray.Add(item);
            }
        }
        // Removal happens in a second pass because changing items while enumerating it would
        // throw. The index is looked up again for each entry because every RemoveAt shifts the
        // later ones.
        foreach (GameObject delItem in delArray) {
            itemIndex = items.IndexOf(delItem);
            Destroy(itemIcons[itemIndex].gameObject);
            itemIcons.RemoveAt(itemIndex);
            items.RemoveAt(itemIndex);
        }
    } 
}
