using UnityEngine;

public class PN1 : MonoBehaviour
{
    public GameObject obj;
    void Start()
    {
        
    }

    void Update()
    {
        // The rotation is assigned, not added, so its angles scale with frame time each frame.
        transform.rotation = Quaternion.Euler(Vector3.up * Time.deltaTime * 10) * Quaternion.AngleAxis(90 * Time.deltaTime, Vector3.left);
    }
}
