/*
 * Drives the bag, quick-slot, crafting and dropped-backpack UI through a scene built by Host. Each
 * test makes item prefabs and a player inventory, wires row prefabs and panel fields by hand as
 * the editor would, and calls Play() to wake the scene and run its first frame. The tests then
 * call click handlers directly and check the inventory, the rows spawned under content objects and
 * which panels are active. Removals are checked only after one more Engine.Frame().
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class BagTests : Host
{
    [Fact]
    public void BagListsStacksAndItsButtonsActOnTheRow()
    {
        ItemData apple = Item("Apple");
        // Stacks get Index 0, 1 and 2. Bread has a count of 0 and Knife's Index is set to -1
        // below, so of the three only Apple x3 is expected to get a row.
        CharacterInventory inventory = Player((apple, 3), (Item("Bread"), 0), (Item("Knife"), 1));
        inventory.Items[2].Index = -1;
        BagPanel panel = Ui<BagPanel>("BagPanel", scene);
        BagSubPanel bag = Ui<BagSubPanel>("BagSubPanel", panel.gameObject);
        bag.content = Ui("Content", bag.gameObject, typeof(ToggleGroup));
        BagItem row = Ui<BagItem>("Row", prefabs, typeof(Toggle));
        row.itemNameTxt = Ui<Text>("Name", row.gameObject);
        row.itemCountTxt = Ui<Text>("Count", row.gameObject);
        row.icon = Ui<Image>("Icon", row.gameObject);
        bag.bagItemPrefab = row.gameObject;
        panel.bagSubPanel = bag.gameObject;
        panel.createSubPanel = Ui("CreateSubPanel", panel.gameObject);
        panel.characterInfoPanel = Ui("CharacterInfoPanel", panel.gameObject, typeof(CharacterInfoPanel));
        Play();

        BagItem shown = Assert.Single(Children<BagItem>(bag.content));
        Assert.Equal(("Apple", "x3"), (shown.itemNameTxt.text, shown.itemCountTxt.text));
        // Equip is expected to put the row's stack in quick slot 0, and Use to make it the
        // equipped item; both act on the same ItemCollector, hence Assert.Same.
        shown.OnEquipButtonClicked();
        Assert.Same(inventory.Items[0], inventory.GetItemByShortCutIndex(0));
        shown.OnUseButtonClicked();
        Assert.Same(inventory.Items[0], inventory.EquippedItem);
        // The frame lets a deferred destroy of the row take effect before the content is checked.
        shown.OnDelButtonClicked();
        Engine.Frame();
        Assert.Empty(Children<BagItem>(bag.content));

        // Opening the create panel hides the bag. The unknown name is expected to change none of
        // the three, and the character info panel stays active throughout.
        panel.OpenPanelByName("CreateSubPanel");
        panel.OpenPanelByName("Unknown");
        Assert.Equal((false, true, true), (bag.gameObject.activeSelf, panel.createSubPanel.activeSelf, panel.characterInfoPanel.activeSelf));
        panel.OpenPanelByName("BagSubPanel");
        Assert.Equal((true, false), (bag.gameObject.activeSelf, panel.createSubPanel.activeSelf));
        // panel == null uses the engine object's null comparison, which holds once the closed
        // panel has been destroyed at the frame; the C# reference itself is still set.
        panel.OnCloseButtonClicked();
        Engine.Frame();
        Assert.True(panel == null);
    }

    [Fact]
    public void QuickSlotsFollowTheInventory()
    {
        ItemData apple = Item("Apple"), rope = Item("Rope");
        CharacterInventory inventory = Player((apple, 1), (rope, 1));
        inventory.AddShortCut(inventory.Items[0]);
        ItemGrid[] grids = Enumerable.Range(0, 5).Select(i =>
        {
            ItemGrid grid = Ui<ItemGrid>("Grid" + i, scene);
            // No closeBtn is assigned here, yet closeBtn is read at the end, so each grid is
            // expected to pick up this child on its own.
            Ui("Button(Close)", grid.gameObject);
            grid.itemIcon = Ui<Image>("Icon", grid.gameObject);
            return grid;
        }).ToArray();
        ItemShotcutsPanel panel = Ui<ItemShotcutsPanel>("Shortcuts", scene);
        panel.itemGirds = grids;
        Play();

        Assert.Equal(new[] { true, false, false, false, false }, grids.Select(g => g.itemIcon.enabled));
        Assert.Same(apple.ImageSprite, grids[0].itemIcon.sprite);
        inventory.AddShortCut(inventory.Items[1]);
        Assert.Same(rope.ImageSprite, grids[1].itemIcon.sprite);
        grids[1].OnButtonClicked();
        Assert.Same(inventory.Items[1], inventory.EquippedItem);
        // Deleting slot 0 leaves Rope in slot 1 rather than shifting it up, so the one enabled
        // icon moves from grid 0 to grid 1.
        grids[0].OnDelButtonClicked();
        Assert.Equal(new[] { false, true, false, false, false }, grids.Select(g => g.itemIcon.enabled));

        // The setting is expected to take effect when the panel is enabled again, which the off/on
        // cycle provides.
        panel.ShowCloseButton = false;
        panel.gameObject.SetActive(false);
        panel.gameObject.SetActive(true);
        Assert.All(grids, g => Assert.False(g.closeBtn.activeSelf));
    }

    [Fact]
    public void CraftingListsRecipesAndCraftsWhenNeedsAreMet()
    {
        ItemData wood = Item("Wood"), stone = Item("Stone"), knife = Item("Knife");
        CharacterInventory inventory = Player((wood, 2), (stone, 1));
        root.AddComponent<ItemManager>().Items = new[] { wood, stone, knife };
        // Knife needs 2 Wood and 1 Stone, exactly the player's stacks. Rope needs 5 Grass, which
        // the player lacks, so only Knife can be crafted.
        root.AddComponent<ItemCraftManager>().ItemCraftList = new[]
        {
            new ItemCrafter { ItemResult = knife, ItemNeeds = new[] { new ItemNeeded { Item = wood, Num = 2 }, new ItemNeeded { Item = stone, Num = 1 } } },
            new ItemCrafter { ItemResult = Item("Rope"), ItemNeeds = new[] { new ItemNeeded { Item = Item("Grass"), Num = 5 } } },
        };
        CreateItemNeed need = Ui<CreateItemNeed>("Need", prefabs);
        need.itemIcon = Ui<Image>("Icon", need.gameObject);
        need.itemName = Ui<Text>("Name", need.gameObject);
        need.itemCount = Ui<Text>("Count", need.gameObject);
        CreateItem entry = Ui<CreateItem>("Entry", prefabs, typeof(Toggle), typeof(ToggleSizeChange));
        entry.itemIcon = Ui<Image>("Icon", entry.gameObject);
        entry.itemName = Ui<Text>("Name", entry.gameObject);
        entry.Info = Ui("Info", entry.gameObject);
        entry.createButton = Ui("Button(Create)", entry.gameObject);
        entry.createItemNeedPrefab = need.gameObject;
        // This is wired as the editor would do it: a change of the toggle calls ToggleSizeChange
        // with the toggle itself as the fixed argument, which drives the entry heights checked
        // below.
        entry.GetComponent<Toggle>().onValueChanged.AddListener(entry.GetComponent<ToggleSizeChange>().OnToggleValueChanged, entry.GetComponent<Toggle>());
        CreateItemSubPanel panel = Ui<CreateItemSubPanel>("CreateSubPanel", scene);
        panel.content = Ui("Content", panel.gameObject, typeof(ToggleGroup));
        panel.createItemPrefab = entry.gameObject;
        Play();

        CreateItem[] entries = Children<CreateItem>(panel.content);
        Assert.Equal(new[] { "Knife", "Rope" }, entries.Select(e => e.itemName.text));
        CreateItemNeed[] needs = Children<CreateItemNeed>(entries[0].Info);
        Assert.Equal(new[] { "Wood x2", "Stone x1" }, needs.Select(n => n.itemName.text + " " + n.itemCount.text));
        // Heights seen: Info for two needs is 90. An open entry with two needs is 210, a closed
        // entry is 110, and an open entry with one need is 165.
        Assert.Equal(90, entries[0].Info.GetComponent<RectTransform>().sizeDelta.y);
        Assert.Equal(new[] { true, false }, entries.Select(e => e.GetComponent<Toggle>().isOn));
        Assert.Equal(210, entries[0].GetComponent<RectTransform>().sizeDelta.y);
        entries[1].GetComponent<Toggle>().isOn = true;
        Assert.Equal((110, 165), (entries[0].GetComponent<RectTransform>().sizeDelta.y, entries[1].GetComponent<RectTransform>().sizeDelta.y));
        // The create button follows whether the needs are met, not which entry is open: Knife's
        // stays shown while closed, and Rope's stays hidden while open.
        Assert.Equal(new[] { true, false }, entries.Select(e => e.createButton.activeSelf));

        // Crafting uses up both material stacks, leaving one Knife stack whose Index 2 follows the
        // 0 and 1 that the used stacks held.
        entries[0].OnCreateButtonClicked();
        ItemCollector crafted = Assert.Single(inventory.Items);
        Assert.Equal(("Knife", 1, 2), (crafted.Item.ItemID, crafted.Num, crafted.Index));
    }

    [Fact]
    public void DroppedBackpackHoldsCopiesOfTheItems()
    {
        ItemData apple = Item("Apple");
        root.AddComponent<ItemManager>();
        // CharacterSystem is not added here, so the droper is expected to bring it along; its
        // inventory holds one Apple stack with NumTag 7.
        CharacterItemDroper droper = Ui<CharacterItemDroper>("Player", scene);
        droper.GetComponent<CharacterSystem>().inventory.Items.Add(new ItemCollector { Item = apple, Num = 3, NumTag = 7 });
        droper.Backpack = Ui("Backpack", prefabs, typeof(ItemBackpack));
        Play();

        droper.DropItem();
        // The prefab sits under the inactive holder, so FindObjectOfType finds the dropped copy,
        // and that copy holds its own ItemData rather than the prefab's.
        ItemCollector dropped = Assert.Single(Object.FindObjectOfType<ItemBackpack>().Items);
        Assert.NotSame(apple, dropped.Item);
        Assert.Equal(("Apple", 3, 7, true), (dropped.Item.ItemName, dropped.Num, dropped.NumTag, dropped.Active));
    }
}
