// Small working replacement of the game kit's entry class and managers, written from their callers in
// src/: called members only. Not the kit itself.
using UnityEngine;

/// <summary>
/// The script on the game's root object; its Awake fills the static fields from the scene.
/// </summary>
public class UnitZ : MonoBehaviour
{
    public static GameManager gameManager;
    public static PlayerManager playerManager;
    public static CharacterManager characterManager;
    public static ItemManager itemManager;
    public static ItemCraftManager itemCraftManager;
    public static SceneManager sceneManager;
    public static PlayerSave playerSave;
    public static AudioManager audioManager;
    public static HudCanvas Hud;

    void Awake()
    {
        gameManager = FindObjectOfType<GameManager>();
        playerManager = FindObjectOfType<PlayerManager>();
        characterManager = FindObjectOfType<CharacterManager>();
        itemManager = FindObjectOfType<ItemManager>();
        itemCraftManager = FindObjectOfType<ItemCraftManager>();
        sceneManager = FindObjectOfType<SceneManager>();
        playerSave = FindObjectOfType<PlayerSave>();
        audioManager = FindObjectOfType<AudioManager>();
        Hud = FindObjectOfType<HudCanvas>();
    }
}

public class GameManager : MonoBehaviour
{
    public void QuitGame()
    {
        Application.Quit();
    }
}

public class PlayerManager : MonoBehaviour
{
    public CharacterSystem playingCharacter;
    public int killCount;
}

public class MouseLock : MonoBehaviour
{
    public static bool MouseLocked;
}

public class Vehicle : MonoBehaviour
{
}

public class SceneManager : MonoBehaviour
{
    public LevelPreset[] LevelPresets;
}

public class LevelPreset
{
    public string LevelName;
    public string Detail;
    public Texture2D Icon;
    public string SceneName;
}

/// <summary>
/// A menu that shows one of its child panels (PanelInstance) at a time.
/// </summary>
public class PanelsManager : MonoBehaviour
{
    public void OpenPanelByName(string name)
    {
        foreach (Transform child in transform)
        {
            if (child.GetComponent<PanelInstance>())
            {
                child.gameObject.SetActive(child.gameObject.name == name);
            }
        }
    }
}

/// <summary>
/// The in-game HUD behind UnitZ.Hud: shows or hides its child panel of a name.
/// </summary>
public class HudCanvas : MonoBehaviour
{
    public GameObject pickPanel;
    public MyJoystickController mc;

    public void OpenPanelByName(string name)
    {
        transform.Find(name).gameObject.SetActive(true);
    }

    public void ClosePanelByName(string name)
    {
        transform.Find(name).gameObject.SetActive(false);
    }
}
