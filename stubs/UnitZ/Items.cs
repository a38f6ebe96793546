// Small working replacement of the game kit's items, inventory and crafting, written from their callers
// in src/: called members only. Not the kit itself.
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

/// <summary>
/// An item in the world.
/// </summary>
public class ItemData : MonoBehaviour
{
    public string ItemID;
    public string ItemName;
    public Sprite ImageSprite;
}

/// <summary>
/// A stack of one item in an inventory.
/// </summary>
public class ItemCollector
{
    public ItemData Item;
    public int Num;
    public int NumTag;
    public bool Active;
    /// <summary>
    /// The item's place in the item manager's list, -1 when it has none.
    /// </summary>
    public int Index = -1;
}

public class CharacterSystem : MonoBehaviour
{
    public CharacterInventory inventory = new CharacterInventory();
}

/// <summary>
/// A character's stacks and its five quick slots. A change to the stacks posts "UpdateBagPanel", a
/// change to the slots "UpdateShotcutsPanel". A null collector changes nothing.
/// </summary>
public class CharacterInventory
{
    public List<ItemCollector> Items = new List<ItemCollector>();
    public ItemCollector EquippedItem;
    private ItemCollector[] shortcuts = new ItemCollector[5];

    internal IEnumerable<ItemCollector> StacksOf(ItemData item)
    {
        return Items.Where(c => c.Item != null && c.Item.ItemID == item.ItemID).ToList();
    }

    /// <summary>
    /// Adds num of the item to its stack, or to a new stack placed by the item manager's list.
    /// </summary>
    public void AddItem(ItemData item, int num)
    {
        ItemCollector stack = StacksOf(item).FirstOrDefault();
        if (stack == null)
        {
            stack = new ItemCollector { Item = item, Active = true };
            stack.Index = UnitZ.itemManager ? Array.FindIndex(UnitZ.itemManager.Items, i => i.ItemID == item.ItemID) : -1;
            Items.Add(stack);
        }
        stack.Num += num;
        Post("UpdateBagPanel");
    }

    /// <summary>
    /// Takes num off the stack; an emptied stack leaves the inventory and its quick slot.
    /// </summary>
    public void DropItemByCollector(ItemCollector collector, int num)
    {
        if (collector == null)
        {
            return;
        }
        collector.Num -= num;
        if (collector.Num <= 0)
        {
            Items.Remove(collector);
            DeleteShortcut(collector);
        }
        Post("UpdateBagPanel");
    }

    public void EquipItemByCollector(ItemCollector collector)
    {
        if (collector != null)
        {
            EquippedItem = collector;
        }
    }

    /// <summary>
    /// Puts the stack into the first free slot unless a slot holds it already.
    /// </summary>
    public void AddShortCut(ItemCollector collector)
    {
        int free = Array.IndexOf(shortcuts, null);
        if (collector == null || free < 0 || shortcuts.Contains(collector))
        {
            return;
        }
        shortcuts[free] = collector;
        Post("UpdateShotcutsPanel");
    }

    public ItemCollector GetItemByShortCutIndex(int index)
    {
        return shortcuts[index];
    }

    public void DeleteShortcut(ItemCollector collector)
    {
        int slot = Array.IndexOf(shortcuts, collector);
        if (collector == null || slot < 0)
        {
            return;
        }
        shortcuts[slot] = null;
        Post("UpdateShotcutsPanel");
    }

    private static void Post(string type)
    {
        NotificationCenter.GetInstance().PostNotification(new NotifyEvent(type, null));
    }
}

public class ItemManager : MonoBehaviour
{
    public ItemData[] Items;
    /// <summary>
    /// Minimap icon prefabs, each named by the item id it stands for ("Enemy" for enemies).
    /// </summary>
    public GameObject[] MinimapIcons;

    public ItemData CloneItemData(ItemData item)
    {
        return item ? Instantiate(item) : null;
    }

    public GameObject GetIconById(string id)
    {
        return Array.Find(MinimapIcons, icon => icon.name == id);
    }
}

/// <summary>
/// The bag a character leaves behind.
/// </summary>
public class ItemBackpack : MonoBehaviour
{
    public List<ItemCollector> Items = new List<ItemCollector>();

    public void AddItem(ItemCollector collector)
    {
        Items.Add(collector);
    }
}

public class ItemNeeded
{
    public ItemData Item;
    public int Num;
}

public class ItemCrafter
{
    public ItemData ItemResult;
    public ItemNeeded[] ItemNeeds;
}

public class ItemCraftManager : MonoBehaviour
{
    public ItemCrafter[] ItemCraftList;
    private ItemCrafter selected;

    /// <summary>
    /// True when the inventory holds at least Num of every needed item, its stacks added up.
    /// </summary>
    public bool CheckNeeds(ItemCrafter crafter, CharacterInventory inventory)
    {
        return crafter.ItemNeeds.All(need => inventory.StacksOf(need.Item).Sum(c => c.Num) >= need.Num);
    }

    public void CraftSelected(ItemCrafter crafter)
    {
        selected = crafter;
    }

    /// <summary>
    /// Takes the selected recipe's needs out of the inventory and adds its result, when they are met.
    /// </summary>
    public void Craft(CharacterInventory inventory)
    {
        if (selected == null || !CheckNeeds(selected, inventory))
        {
            return;
        }
        foreach (ItemNeeded need in selected.ItemNeeds)
        {
            int left = need.Num;
            foreach (ItemCollector stack in inventory.StacksOf(need.Item))
            {
                int take = Math.Min(left, stack.Num);
                if (take > 0)
                {
                    inventory.DropItemByCollector(stack, take);
                    left -= take;
                }
            }
        }
        inventory.AddItem(selected.ItemResult, 1);
    }
}
