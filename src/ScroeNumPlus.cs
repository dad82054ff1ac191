/*
 * Adds one to the shared score each time an object tagged PlayerRun leaves this trigger.
 */
using UnityEngine;

public class ScroeNumPlus : MonoBehaviour
{
    void OnTriggerExit(Collider other)
    {
        if (other.gameObject.tag.CompareTo("PlayerRun") == 0)
        {
            ScoreControl.Instance.score++;
        }
    }
}
