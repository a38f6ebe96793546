// The start: does the host's part that Unity would and no more. It builds an in-game scene as the editor
// would, runs frames, clicks a button, and prints what the scripts in src/ show.
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

// Starts from an empty engine, so the FindObjectOfType calls in UnitZ's Awake see only the objects
// built here.
Engine.Reset();
// The scene is built inactive and woken whole, as a loaded scene is.
GameObject scene = new GameObject("Scene");
// While the scene is inactive, AddComponent runs no Awake or OnEnable, so the fields assigned
// below are in place before any script wakes.
scene.SetActive(false);
GameObject prefabs = Ui("Prefabs", scene);
// Prefabs stays inactive after the scene is woken, so the row prefab and the item objects under it
// never wake and FindObjectOfType skips them.
prefabs.SetActive(false);

// Only the managers listed here exist, so the other static fields of UnitZ, such as
// characterManager and playerSave, stay null after its Awake.
GameObject root = Ui("UnitZ", scene, typeof(UnitZ), typeof(GameManager), typeof(PlayerManager), typeof(ItemManager), typeof(AudioManager));
GameObject player = Ui("Player", scene, typeof(CharacterSystem));
ItemData[] items = { Item("Apple"), Item("Bandage"), Item("Ammo") };
root.GetComponent<ItemManager>().Items = items;
root.GetComponent<PlayerManager>().playingCharacter = player.GetComponent<CharacterSystem>();

// The bag panel: the bag list with its row prefab, and the character panel with five quick slots.
BagPanel bagPanel = Ui("BagPanel", scene, typeof(BagPanel)).GetComponent<BagPanel>();
BagSubPanel bag = Ui("BagSubPanel", bagPanel.gameObject, typeof(BagSubPanel)).GetComponent<BagSubPanel>();
bag.content = Ui("Content", bag.gameObject, typeof(ToggleGroup));
GameObject row = Ui("BagItem", prefabs, typeof(Toggle), typeof(BagItem));
BagItem rowScript = row.GetComponent<BagItem>();
rowScript.itemNameTxt = Ui("Name", row, typeof(Text)).GetComponent<Text>();
rowScript.itemCountTxt = Ui("Count", row, typeof(Text)).GetComponent<Text>();
rowScript.icon = Ui("Icon", row, typeof(Image)).GetComponent<Image>();
bag.bagItemPrefab = row;
bagPanel.bagSubPanel = bag.gameObject;
bagPanel.createSubPanel = Ui("CreateSubPanel", bagPanel.gameObject);
GameObject info = Ui("CharacterInfoPanel", bagPanel.gameObject, typeof(CharacterInfoPanel));
bagPanel.characterInfoPanel = info;
var grids = new List<ItemGrid>();
for (int i = 0; i < 5; i++)
{
    GameObject grid = Ui("ItemGrid" + i, info, typeof(ItemGrid));
    Ui("Button(Close)", grid);
    grid.GetComponent<ItemGrid>().itemIcon = Ui("Icon", grid, typeof(Image)).GetComponent<Image>();
    grids.Add(grid.GetComponent<ItemGrid>());
}
ItemShotcutsPanel shortcuts = Ui("ItemShotcutsPanel", info, typeof(ItemShotcutsPanel)).GetComponent<ItemShotcutsPanel>();
shortcuts.itemGirds = grids.ToArray();
info.GetComponent<CharacterInfoPanel>().itemShotcutsPanel = shortcuts;
Text ammo = Ui("AmmoLabel", scene, typeof(Text), typeof(AmmoLabel)).GetComponent<Text>();

// Wakes every script under the scene: for each object, Awake and OnEnable run for its components
// in order, then for its children.
scene.SetActive(true);
CharacterInventory inventory = player.GetComponent<CharacterSystem>().inventory;
// Each AddItem posts "UpdateBagPanel", and the new stack's Index comes from ItemManager.Items, so
// Apple gets 0, Bandage 1 and Ammo 2.
inventory.AddItem(items[0], 3);
inventory.AddItem(items[1], 1);
inventory.AddItem(items[2], 30);
Engine.Frame();

Console.WriteLine("Bag:");
var rows = new List<BagItem>();
foreach (Transform child in bag.content.transform)
{
    rows.Add(child.GetComponent<BagItem>());
    Console.WriteLine($"  {rows[^1].itemNameTxt.text} {rows[^1].itemCountTxt.text}");
}

// The quick slots are read only after the next frame has run.
rows[0].OnEquipButtonClicked();
Engine.Frame();
Console.WriteLine("Quick slots:");
foreach (ItemGrid grid in grids)
{
    // An empty slot shows as a disabled icon.
    Console.WriteLine("  " + (grid.itemIcon.enabled ? grid.itemIcon.sprite.name : "(empty)"));
}

// Reaches only the handlers registered for "UpdateAmmo"; if none are registered, nothing happens.
NotificationCenter.GetInstance().PostNotification(new NotifyEvent("UpdateAmmo",
    new Dictionary<string, object> { { "Ammo", 12 }, { "AmmoHave", 30 } }, null));
Console.WriteLine("Ammo: " + ammo.text);

GameObject Ui(string name, GameObject parent, params Type[] components)
{
    GameObject go = new GameObject(name, typeof(RectTransform));
    // A null parent leaves the object at the root. Passing false keeps the new object's local
    // values rather than its world ones.
    go.transform.SetParent(parent ? parent.transform : null, false);
    foreach (Type type in components) go.AddComponent(type);
    return go;
}

ItemData Item(string name)
{
    ItemData item = Ui(name, prefabs, typeof(ItemData)).GetComponent<ItemData>();
    // The id and the name are both the given name, so StacksOf and the item manager's FindIndex
    // match by it.
    item.ItemID = item.ItemName = name;
    item.ImageSprite = Sprite.Create(new Texture2D(64, 64) { name = name }, new Rect(0, 0, 64, 64), new Vector2(0.5f, 0.5f));
    return item;
}
