// Small working replacement of the game kit's saved characters and character creation, written from
// their callers in src/: called members only. Not the kit itself.
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class CharacterSave
{
    public string PlayerName;
    /// <summary>
    /// The character's preset in CharacterManager.CharacterPresets.
    /// </summary>
    public int CharacterIndex;
}

public class PlayerSave : MonoBehaviour
{
    public List<CharacterSave> Characters = new List<CharacterSave>();

    public CharacterSave[] LoadAllCharacters()
    {
        return Characters.ToArray();
    }
}

public class CharacterPreset
{
    public string CharacterType;
    public Texture2D Icon;
}

public class CharacterManager : MonoBehaviour
{
    public CharacterPreset[] CharacterPresets;
    public CharacterSave SelectedCharacter = new CharacterSave();

    public void SetupCharacter(CharacterSave save)
    {
        SelectedCharacter = save;
    }

    public void RemoveCharacter(CharacterSave save)
    {
        UnitZ.playerSave.Characters.Remove(save);
    }
}

public class CharacterCreatorCanvas : MonoBehaviour
{
    public CharacterSave[] Characters = new CharacterSave[0];
    private int presetIndex;

    public void SelectCreateCharacter(int index)
    {
        presetIndex = index;
    }

    /// <summary>
    /// Saves a new character named by the text with the selected preset, and selects it.
    /// </summary>
    public void CreateCharacter(Text nameText)
    {
        CharacterSave save = new CharacterSave { PlayerName = nameText.text, CharacterIndex = presetIndex };
        UnitZ.playerSave.Characters.Add(save);
        UnitZ.characterManager.SetupCharacter(save);
    }

    public IEnumerator LoadCharacters()
    {
        Characters = UnitZ.playerSave.LoadAllCharacters();
        yield break;
    }
}
