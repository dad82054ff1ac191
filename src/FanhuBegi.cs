/*
 * Clicking loads the scene whose build index is one below the current one.
 */
using UnityEngine;

public class FanhuBegi : MonoBehaviour {

	void OnClick()
	{
		Application.LoadLevel(Application.loadedLevel - 1);
	}
}
