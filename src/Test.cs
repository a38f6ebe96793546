/*
 * On click, spawns the assigned prefab at the world origin with no rotation.
 */
using UnityEngine;

public class Test : MonoBehaviour
{
    public GameObject prefab;
    public void Clicked()
    {
        Instantiate(prefab,Vector3.zero,Quaternion.identity);
    }
}
