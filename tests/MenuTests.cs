/*
 * Drives three menu flows by building small UI hierarchies in code, wiring the listeners a scene
 * would, then calling Play and asserting on what the player would see. Each test adds its manager
 * components to root, builds panels under scene and list-row prefabs under prefabs, and finishes
 * all wiring before Play. Results are read back through the save list, the selected character,
 * PlayerPrefs and the active flags of nodes.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class MenuTests : Host
{
    /// <summary>
    /// Builds a "Row" object under parent that carries both a Toggle and a component of type T, so
    /// a list prefab's toggle and its item script sit on one GameObject.
    /// </summary>
    static Toggle Row<T>(GameObject parent, out T script) where T : Component
    {
        Toggle toggle = Ui<Toggle>("Row", parent, typeof(T));
        script = toggle.GetComponent<T>();
        return toggle;
    }

    [Fact]
    public void SavedCharactersAreListedChosenAndDeleted()
    {
        PlayerSave saves = root.AddComponent<PlayerSave>();
        CharacterManager characters = root.AddComponent<CharacterManager>();
        // Preset order gives CharacterIndex its meaning here: index 0 is Soldier and index 1 is
        // Medic, which the expected row texts below rely on.
        characters.CharacterPresets = new[]
        {
            new CharacterPreset { CharacterType = "Soldier", Icon = new Texture2D(8, 8) },
            new CharacterPreset { CharacterType = "Medic", Icon = new Texture2D(8, 8) },
        };
        RolePanel panel = Ui<RolePanel>("RolePanel", scene);
        panel.hasRoleNode = Ui("HasRole", panel.gameObject);
        panel.noRoleNode = Ui("NoRole", panel.gameObject);
        panel.content = Ui("Content", panel.hasRoleNode, typeof(ToggleGroup));
        // The row lives under prefabs as a template, and the panel copies it into content for each
        // saved character.
        Toggle toggle = Row(prefabs, out RoleItem row);
        row.icon = Ui<Image>("Icon", row.gameObject);
        row.nameTxt = Ui<Text>("Name", row.gameObject);
        row.roleTypeTxt = Ui<Text>("Type", row.gameObject);
        toggle.onValueChanged.AddListener(row.OnValueChanged, toggle);
        panel.roleItemPrefab = row.gameObject;
        Play();

        // With no saves yet, the empty-state node shows and the list node stays hidden.
        Assert.Equal((false, true), (panel.hasRoleNode.activeSelf, panel.noRoleNode.activeSelf));
        saves.Characters.Add(new CharacterSave { PlayerName = "Ann", CharacterIndex = 1 });
        saves.Characters.Add(new CharacterSave { PlayerName = "Bob", CharacterIndex = 0 });
        // The new saves only show up as rows after the panel is turned off and on again.
        panel.gameObject.SetActive(false);
        panel.gameObject.SetActive(true);
        RoleItem[] rows = Children<RoleItem>(panel.content);
        // Rows follow save order, and each row's type comes from the preset at its CharacterIndex:
        // Ann has index 1, so she reads "Ann Medic".
        Assert.Equal(new[] { "Ann Medic", "Bob Soldier" }, rows.Select(r => r.nameTxt.text + " " + r.roleTypeTxt.text));
        Assert.True(panel.hasRoleNode.activeSelf && !panel.noRoleNode.activeSelf);

        // Turning on the second row's toggle must make Bob's save the selected character.
        rows[1].GetComponent<Toggle>().isOn = true;
        Assert.Same(saves.Characters[1], characters.SelectedCharacter);
        panel.gameObject.SetActive(false);
        panel.gameObject.SetActive(true);
        // A frame passes before the children are read again, so the rebuilt rows are the ones
        // found.
        Engine.Frame();
        rows = Children<RoleItem>(panel.content);
        // After the rebuild, the selection is restored: only Bob's row is on.
        Assert.Equal(new[] { false, true }, rows.Select(r => r.GetComponent<Toggle>().isOn));
        // Deleting Ann's row must remove both the row and her save, leaving Bob as the single
        // entry in each.
        rows[0].OnDelButtonClicked();
        Engine.Frame();
        Assert.Equal("Bob", Assert.Single(Children<RoleItem>(panel.content)).nameTxt.text);
        Assert.Equal("Bob", Assert.Single(saves.Characters).PlayerName);
    }

    [Fact]
    public void NewCharacterTakesTheChosenRoleAndName()
    {
        PlayerSave saves = root.AddComponent<PlayerSave>();
        CharacterManager characters = root.AddComponent<CharacterManager>();
        CreateRolePanel panel = Ui<CreateRolePanel>("CreateRole", scene);
        panel.ccc = Ui<CharacterCreatorCanvas>("CharacterCreator", scene);
        panel.nameInputField = Ui<InputField>("Name", panel.gameObject);
        panel.nameInputField.textComponent = Ui<Text>("Text", panel.nameInputField.gameObject);
        // The Police toggle carries the ToggleGroup that Medic also joins, so only one role can be
        // on at a time.
        panel.policRole = Ui<Toggle>("Police", panel.gameObject, typeof(ToggleGroup));
        Toggle medic = Ui<Toggle>("Medic", panel.gameObject);
        medic.group = panel.policRole.group = panel.policRole.GetComponent<ToggleGroup>();
        // The bound arguments 0 and 1 are the role indices, and Medic's 1 is what the save's
        // CharacterIndex is expected to hold.
        panel.policRole.onValueChanged.AddListener(panel.OnRoleToogleValueChanged, 0);
        medic.onValueChanged.AddListener(panel.OnRoleToogleValueChanged, 1);
        CharactersBadgesRefresher refresher = Ui<CharactersBadgesRefresher>("Badges", scene);
        refresher.characterCreator = panel.ccc;
        // The refresher starts inactive, so it only reads the creator's characters after the save
        // exists.
        refresher.gameObject.SetActive(false);
        Play();

        // The default name is "Player" followed by one to three digits, and Police is the default
        // role.
        Assert.Matches("^Player[0-9]{1,3}$", panel.nameInputField.text);
        Assert.True(panel.policRole.isOn);
        medic.isOn = true;
        panel.nameInputField.text = "Zed";
        // The typed name is committed through the end-edit handler before the start button is
        // pressed.
        panel.OnInputFieldEnd();
        panel.OnStartGameButtonClicked();
        // Starting the game creates exactly one save, and that same object becomes the selected
        // character.
        CharacterSave save = Assert.Single(saves.Characters);
        Assert.Equal(("Zed", 1), (save.PlayerName, save.CharacterIndex));
        Assert.Same(save, characters.SelectedCharacter);

        // Enabling the refresher must fill the creator's character list with just that save.
        refresher.gameObject.SetActive(true);
        Assert.Same(save, Assert.Single(panel.ccc.Characters));
    }

    [Fact]
    public void MapChoiceIsStoredAndTheMenuOpensIt()
    {
        // Row order follows these presets, and choosing a row stores its SceneName under the
        // "StartScene" key.
        root.AddComponent<SceneManager>().LevelPresets = new[]
        {
            new LevelPreset { LevelName = "Town", Detail = "Streets", Icon = new Texture2D(8, 8), SceneName = "town" },
            new LevelPreset { LevelName = "Desert", Detail = "Sand", Icon = new Texture2D(8, 8), SceneName = "desert" },
        };
        MainMenuPanel menu = Ui<MainMenuPanel>("MainMenu", scene);
        menu.subPanel = Ui<PanelsManager>("Panels", menu.gameObject);
        // The role and map panels are siblings under the panels manager, so showing one should
        // hide the other.
        GameObject roles = Ui("RolePanel", menu.subPanel.gameObject, typeof(PanelInstance));
        MapPanel maps = Ui<MapPanel>("MapPanel", menu.subPanel.gameObject, typeof(PanelInstance));
        maps.content = Ui("Content", maps.gameObject, typeof(ToggleGroup));
        Toggle toggle = Row(prefabs, out MapItem row);
        row.mapName = Ui<Text>("Name", row.gameObject);
        row.mapDesc = Ui<Text>("Detail", row.gameObject);
        row.mapShotcut = Ui<Image>("Shot", row.gameObject);
        toggle.onValueChanged.AddListener(row.OnValueChanged, toggle);
        maps.mapItemPrefab = row.gameObject;
        menu.rightButtons = Ui<RadioButtonGroup>("RightButtons", menu.gameObject);
        // Buttons are ordered Role, then Map, which fixes the expected order of the lit flags
        // below.
        menu.rightButtons.buttons = new[] { "Button(Role)", "Button(Map)" }.Select(name =>
        {
            RadioButton button = Ui<RadioButton>(name, menu.rightButtons.gameObject);
            button.activeNode = Ui("On", button.gameObject);
            button.deActiveNode = Ui("Off", button.gameObject);
            return button;
        }).ToArray();
        Play();

        MapItem[] rows = Children<MapItem>(maps.content);
        Assert.Equal(new[] { "Town Streets", "Desert Sand" }, rows.Select(r => r.mapName.text + " " + r.mapDesc.text));
        rows[1].GetComponent<Toggle>().isOn = true;
        Assert.Equal("desert", PlayerPrefs.GetString("StartScene"));

        roles.SetActive(true);
        // The notification alone must switch to the map panel, hide the role panel and light the
        // Map button.
        NotificationCenter.GetInstance().PostNotification(new NotifyEvent("ShowMapChosePanel", this));
        Assert.Equal((false, true), (roles.activeSelf, maps.gameObject.activeSelf));
        // A button counts as lit when its On node is active and its Off node is not.
        bool[] Lit() => menu.rightButtons.buttons.Select(b => b.activeNode.activeSelf && !b.deActiveNode.activeSelf).ToArray();
        Assert.Equal(new[] { false, true }, Lit());
        // Re-enabling the button group lights the first (Role) button again, even though the map
        // panel was last shown.
        menu.rightButtons.gameObject.SetActive(false);
        menu.rightButtons.gameObject.SetActive(true);
        Assert.Equal(new[] { true, false }, Lit());
    }
}
