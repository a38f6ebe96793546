using UnityEngine;

public class PanelInstance : MonoBehaviour
{
    /// <summary>
    /// Link to another panel instance; may be left unassigned.
    /// </summary>
    public PanelInstance PanelBefore;
    
    // Use this for initialization
    void Start ()
    {
        
	}
}
