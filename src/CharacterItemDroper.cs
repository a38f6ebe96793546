/*
 * Spawns a copy of the Backpack prefab at the character's position, over the network in group 2
 * during a networked session or locally otherwise, then fills its ItemBackpack with copies of the
 * character's inventory entries. Start caches the CharacterSystem that DropItem reads, so a drop
 * before Start does nothing.
 */
using UnityEngine;

[RequireComponent(typeof(CharacterSystem))]
public class CharacterItemDroper : MonoBehaviour {
	
	
	public GameObject Backpack;
	private CharacterSystem character;
	
	void Start () 
	{
		character = GetComponent<CharacterSystem>();
	}
	
	void Update () {
	
	}
	
	public void DropItem()
	{
		if(character && Backpack)
		{
			GameObject go;
			ItemBackpack backpack = null;
			if(Network.isClient || Network.isServer)
			{
				go = Network.Instantiate(Backpack.gameObject, transform.position, Quaternion.identity, 2) as GameObject;
				backpack = go.GetComponent<ItemBackpack>();
			}
			else
			{
				go = Instantiate(Backpack.gameObject,transform.position, Quaternion.identity); 
				backpack = go.GetComponent<ItemBackpack>();
			}
			
			
			
			
			if(backpack){
			foreach(ItemCollector item in character.inventory.Items)
			{
				if(character != null && UnitZ.itemManager != null)
				{
					// Entries whose cloned item data comes back null are skipped, while count and
					// tag carry over unchanged.
					ItemData newItemData = UnitZ.itemManager.CloneItemData(item.Item);
					if(newItemData != null)
					{
						ItemCollector i = new ItemCollector();
						i.Item = newItemData;
						i.Num = item.Num;
						i.NumTag = item.NumTag;
						i.Active = true;
						
						
						backpack.AddItem(i);
					}
				}
			}
				
			}
		}
	}
}
