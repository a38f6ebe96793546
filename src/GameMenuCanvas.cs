/*
 * Menu button handlers that switch the mouse lock between play and menu.
 */
using UnityEngine;
using UnityEngine.UI;

public class GameMenuCanvas : MonoBehaviour
{
	// Use this for initialization
	void Start ()
    {
        
	}

    public void Resume()
    {
        MouseLock.MouseLocked = true;
    }

    public void Disconnect()
    {
        // The game only quits if a game manager exists, but the mouse is freed either way.
        if(UnitZ.gameManager)
        {
            UnitZ.gameManager.QuitGame();
        }
        MouseLock.MouseLocked = false;
    }
}
