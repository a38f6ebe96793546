/*
 * Reloads the character list through the assigned creator canvas every time this object is
 * enabled, as a coroutine on this component.
 */
using UnityEngine;
using UnityEngine.UI;

public class CharactersBadgesRefresher : MonoBehaviour
{
    public CharacterCreatorCanvas characterCreator;

    void Start()
    {
        
    }

    void OnEnable()
    {
        // Without an assigned canvas, enabling does nothing.
        if(characterCreator)
        {
            StartCoroutine(characterCreator.LoadCharacters());
        }
    }
}
