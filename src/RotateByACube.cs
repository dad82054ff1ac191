/*
 * Spawns 20 copies of obj at its position, each turned about obj's forward axis 3 degrees more
 * than the previous one, from 3 to 60, converted with Deg2Rad.
 */
using UnityEngine;

public class RotateByACube : MonoBehaviour
{
    public GameObject obj;
    GameObject temp;
    float rot;
    void Start()
    {
        for (int i = 0; i < 20; i++)
        {
            rot+=3;
            temp = Instantiate(obj, obj.transform.position, Quaternion.identity) as GameObject;
            temp.transform.RotateAroundLocal(obj.transform.forward, rot * Mathf.Deg2Rad);
        }
    }
}
