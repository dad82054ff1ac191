/*
 * Plays the shop sound on click and opens the settings panel 0.3 s later.
 */
using UnityEngine;

public class SheZhiButtonControl : MonoBehaviour {
	public GameObject shezhi;
	void OnClick()
	{
		Invoke ("ShowButton", 0.3f);
		SoundControl.instance.ShangDianSound ();
	}
	void ShowButton ()
	{
		shezhi.SetActive (true);
	}
}
