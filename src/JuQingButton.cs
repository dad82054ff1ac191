/*
 * Opens the story panel 0.3 s after a click and hides the begin button. showOnce is reset on each
 * enable, so only the first click per enable schedules this.
 */
using UnityEngine;

public class JuQingButton : MonoBehaviour {
	public GameObject juqing;
	bool showOnce;
	void OnEnable()
	{
		showOnce = true;
	}
	void OnClick()
	{
		if (showOnce) {
			showOnce = false;
			Invoke ("ShowJuqing", 0.3f);
		}
	}
	/// <summary>
	/// Shows the juqing.
	/// </summary>
	void ShowJuqing ()
	{
		juqing.SetActive (true);
		AllButtonshowHide.instance.beginButton.SetActive (false);
	}
}
