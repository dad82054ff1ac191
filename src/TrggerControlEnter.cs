/*
 * When the player leaves this trigger, advances ObstaclIns's point counter, wrapping from 9 back
 * to 0, and then calls InsObj.
 */
using UnityEngine;

public class TrggerControlEnter : MonoBehaviour
{
	int allLength;
	void Start()
	{
		allLength = GameObject.FindGameObjectsWithTag ("pathpoint").Length - 1;
	}
	void OnTriggerExit(Collider other)
	{
		if(other.gameObject.tag == "Player")
		{
			// The counter cycles through 0 to 9: at 9 it resets to 0 instead of becoming 10.
			if(ObstaclIns.Instance.pointsLength < 9)
			{
				ObstaclIns.Instance.pointsLength++;
			}
			else
			{
				ObstaclIns.Instance.pointsLength  = 0;
			}
			ObstaclIns.Instance.InsObj();
		}
	}
}
