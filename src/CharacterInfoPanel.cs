/*
 * Holds the character portrait and the shortcut panel, and receives items that BagPanel pushes or
 * pops.
 */
using UnityEngine;
using UnityEngine.UI;

public class CharacterInfoPanel : MonoBehaviour
{
	public Image characterIcon;	
	public ItemShotcutsPanel itemShotcutsPanel;

	#region Push Item and Pop Item

	public void PushItem(ItemCollector itemCollector) {
		
	}

	public void PopItem(ItemCollector itemCollector) {
		
	}

	#endregion
}
