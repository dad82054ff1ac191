/*
 * Plays the shop sound on click and opens the whole shop GUI 0.3 s later.
 */
using UnityEngine;

/// <summary>
/// Shangdian button control.
/// </summary>
public class ShangdianButtonControl : MonoBehaviour {

	void OnClick()
	{
		Invoke ("ShowButton", 0.3f);
		SoundControl.instance.ShangDianSound ();
	}
	void ShowButton ()
	{
		AllButtonshowHide.instance.allGUI.SetActive (true);

	}
}
