/*
 * Shows the saved characters as selectable rows, or an empty-state node when there are none. Each
 * refresh reloads the saves, destroys the old rows and builds one prefab row per save, checking
 * the row that matches the current character. Rows pass back their index in the loaded array. The
 * select and delete handlers reload the saves and use that index, so they rely on the save order
 * staying the same between loads. Deleting a role rebuilds the panel.
 */
using UnityEngine;
using UnityEngine.UI;

public class RolePanel : MonoBehaviour
{
    public GameObject hasRoleNode;
    public GameObject noRoleNode;
    public GameObject content;
    public GameObject roleItemPrefab;
    public CharacterCreatorCanvas characterCreatorCanvas;

    void OnEnable()
    {
        // Without a player save, the panel keeps whatever nodes it already shows.
        if (UnitZ.playerSave)
        {
            var alreadyCharacters = UnitZ.playerSave.LoadAllCharacters();
            hasRoleNode.SetActive(alreadyCharacters.Length > 0);
            noRoleNode.SetActive(alreadyCharacters.Length <= 0);
            if (alreadyCharacters.Length > 0)
            {
                UpdatePanel();
            }
        }
    }
    
    public void UpdatePanel()
    {
        // The saves are reloaded here rather than passed in, so a call from OnDelRole sees the
        // list after the removal.
        var alreadyCharacters = UnitZ.playerSave.LoadAllCharacters();
        if (alreadyCharacters == null || alreadyCharacters.Length <= 0)
        {
            // This is the empty case, for example right after the last character is deleted.
            noRoleNode.SetActive(true);
            hasRoleNode.SetActive(false);
        }
        else
        {
            // Pre-checks the row whose saved name and preset match the selected character's.
            var currentSelectedChar = UnitZ.characterManager.SelectedCharacter;
            var currentSelectedIndex = currentSelectedChar.CharacterIndex;
            //Update Roles
            ClearContent();
            for (var c = 0; c < alreadyCharacters.Length; c++)
            {
                var charroleitem = Instantiate(roleItemPrefab, Vector3.zero, Quaternion.identity);
                // The scale is reset after reparenting so the row keeps its prefab size inside the
                // content.
                charroleitem.transform.SetParent(content.transform);
                charroleitem.transform.localScale = Vector3.one;
                var roleItem = charroleitem.GetComponent<RoleItem>();
                var toggle = charroleitem.GetComponent<Toggle>();
                // A shared ToggleGroup on the content makes the rows mutually exclusive.
                toggle.group = content.GetComponent<ToggleGroup>();
                // A match needs both the name and the preset index. For example, two saves with
                // the same name but different presets check only the one using the selected
                // preset.
                if (alreadyCharacters[c].PlayerName == currentSelectedChar.PlayerName &&
                    alreadyCharacters[c].CharacterIndex == currentSelectedIndex)
                {
                    // OnSelectItem is still unassigned at this point, so a toggle event fired by
                    // this pre-check cannot reach OnSelectRole.
                    toggle.isOn = true;
                }
                roleItem.nameTxt.text = alreadyCharacters[c].PlayerName;
                // The saved CharacterIndex selects the preset that supplies both the type label
                // and the icon.
                roleItem.roleTypeTxt.text =
                    UnitZ.characterManager.CharacterPresets[alreadyCharacters[c].CharacterIndex].CharacterType;
                // roleIndex is the position in the loaded array, not the preset index. For
                // example, the third save gets 2.
                roleItem.roleIndex = c;
                var preview =
                    UnitZ.characterManager.CharacterPresets[alreadyCharacters[c].CharacterIndex].Icon;
                // Builds a sprite covering the whole icon texture, with its pivot in the center.
                roleItem.icon.sprite = Sprite.Create(preview,
                    new Rect(0.0f, 0.0f, preview.width, preview.height), new Vector2(0.5f, 0.5f));

                roleItem.OnDelItem = OnDelRole;
                roleItem.OnSelectItem = OnSelectRole;
            }
        }
    }

    void ClearContent()
    {
        foreach (Transform child in content.transform)
        {
            // Destroy takes effect at the end of the frame, so the old rows still exist while the
            // new ones are added.
            Destroy(child.gameObject);
        }
    }

    void OnSelectRole(int index)
    {
        if (UnitZ.characterManager && UnitZ.playerSave)
        {
            var alreadyCharacters = UnitZ.playerSave.LoadAllCharacters();
            // The index is checked against a freshly loaded array, and an empty array or an
            // out-of-range index is ignored.
            if (alreadyCharacters != null && alreadyCharacters.Length > 0 && index >= 0 && index < alreadyCharacters.Length)
            {
                UnitZ.characterManager.SetupCharacter(alreadyCharacters[index]);
            }
        }
    }
    
    void OnDelRole(int index)
    {
        if (UnitZ.characterManager && UnitZ.playerSave)
        {
            var alreadyCharacters = UnitZ.playerSave.LoadAllCharacters();
            if (alreadyCharacters != null && alreadyCharacters.Length > 0 && index >= 0 && index < alreadyCharacters.Length)
            {
                UnitZ.characterManager.RemoveCharacter(alreadyCharacters[index]);
                // Rebuilding renumbers the rows to match the shortened save list.
                UpdatePanel();
            }
        }
    }


}
