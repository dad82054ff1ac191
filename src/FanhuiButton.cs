/*
 * Clicking reloads the current scene after a 0.3-second delay.
 */
using UnityEngine;

public class FanhuiButton : MonoBehaviour {

	void OnClick()
	{
        Invoke("ShowEvent", 0.3f);
	}

	void ShowEvent()
	{
		Application.LoadLevel(Application.loadedLevel);
	}
}
