using UnityEngine;

public class Spinner : MonoBehaviour
{
    public GameObject obj;
    void Start()
    {
        
    }

    void Update()
    {
        // Turns on from the current rotation by angles scaled with frame time.
        transform.rotation *= Quaternion.Euler(Vector3.up * Time.deltaTime * 10) * Quaternion.AngleAxis(90 * Time.deltaTime, Vector3.left);
    }
}
