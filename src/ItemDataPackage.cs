/*
 * Serializable pairing of an item with a quantity, defaulting to one.
 */
using UnityEngine;

[System.Serializable]
public class ItemDataPackage {

	public ItemData item;
	public int Num = 1;
}
