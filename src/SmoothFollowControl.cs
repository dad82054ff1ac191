/*
 * Declares empty Start and Update handlers, so the component has no runtime effect.
 */
using UnityEngine;

public class SmoothFollowControl : MonoBehaviour
{
    void Start()
    {

    }


    void Update()
    {

    }

}
