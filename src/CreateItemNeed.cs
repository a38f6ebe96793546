/*
 * Holds the icon, name and count Text for one crafting-ingredient row.
 */
using UnityEngine;
using UnityEngine.UI;

public class CreateItemNeed : MonoBehaviour {
	public Image itemIcon;
	public Text itemName;
	public Text itemCount;
}
