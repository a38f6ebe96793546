/*
 * Holds a text field for popup content and hides the popup's object on close.
 */
using UnityEngine;
using UnityEngine.UI;
public class PopUpInfo : MonoBehaviour
{
    public Text ContentText;

    // Use this for initialization
    void Start ()
    {
		
	}

    public void Close()
    {
        gameObject.SetActive(false);
    }
}
