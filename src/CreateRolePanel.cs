/*
 * Holds the character-creation choices. The name defaults to "Player" plus a random number from 0
 * to 999 on each enable, for example "Player417", and toggles set the role index. Starting the
 * game first passes the index to ccc.SelectCreateCharacter and then calls CreateCharacter with the
 * name field's text component.
 */
using UnityEngine;
using UnityEngine.UI;

public class CreateRolePanel : MonoBehaviour {
    private string roleName = "王者归来";
    private int roleIndex = 0;
    public InputField nameInputField;
    public CharacterCreatorCanvas ccc;
    public Toggle policRole;

    void OnEnable() {
        roleIndex = 0;
        roleName = "Player" + Random.Range(0, 1000);
        nameInputField.text = roleName;
        policRole.isOn = true;
    }

    public void RandomName() {
        roleName = "Player" + Random.Range(0, 1000);
        nameInputField.text = roleName;
    }

    public void OnInputFieldEnd() {
        Debug.Log(nameInputField.text);
        roleName = nameInputField.text;
    }

    public void OnRoleToogleValueChanged(int tag) {
        Debug.Log("tag = " + tag);
        roleIndex = tag;
    }

    public void OnStartGameButtonClicked() {
        ccc.SelectCreateCharacter(roleIndex);
        ccc.CreateCharacter(nameInputField.textComponent);
    }
}
