/*
 * Settings panel for control mode and volume. On enable it hooks the two mode buttons, reads the
 * saved mode once, and shows the matching highlight and tilt control. It also syncs the slider to
 * the current volume. While the panel is active, Update sends the slider value to the sound
 * control every frame. On disable it sets the turning angle from the mode and unhooks the buttons,
 * keeping adds and removes paired.
 */
using UnityEngine;

/// <summary>
/// GUI she zhi control.
/// </summary>
public class GUISheZhiControl : MonoBehaviour {
	public GameObject shengyinControl;
	public GameObject touchOne;
	public GameObject touchTwo;
	public GameObject touchOneUI;
	public GameObject touchTwoUI;
	public GameObject zhongliganyingbutton;
	public UIScrollBar uiBar;
	public UISlider shengyinSlider;
	[System.NonSerialized]
	public int touchType;
	/// <summary>
	/// Only the first enable reads the stored mode; later enables keep touchType as the mode
	/// buttons last set it.
	/// </summary>
	bool getOnce = true;
	void OnEnable()
	{
		UIEventListener.Get (touchOne).onClick += TileChoose;
		UIEventListener.Get (touchTwo).onClick += TouchChoose;
		if (getOnce) {
			getOnce = false;
			touchType = AllButtonshowHide.instance.GetSheZhiButton ();
		}
		if (touchType == 0) {
			touchOneUI.SetActive (true);
			touchTwoUI.SetActive (false);
			zhongliganyingbutton.SetActive (true);
		} else {
			touchOneUI.SetActive (false);
			touchTwoUI.SetActive (true);
			zhongliganyingbutton.SetActive (false);
		}

		shengyinSlider.value = AudioListener.volume;
	}
	void OnDisable()
	{
		//所有设置关掉之后才需要进行保存，防止设置之后操作有差
		if (touchType == 1) {
			// Mode 1 always uses the full angle of 200.
			PathControl.instance.turningAngle = 200;
		} else {
			// The scroll bar value runs from 0 to 1, so a value of 0.25 gives an angle of 50.
			PathControl.instance.turningAngle = uiBar.value * 200 ;
		}
		UIEventListener.Get (touchOne).onClick -= TileChoose;
		UIEventListener.Get (touchTwo).onClick -= TouchChoose;
	}
	void ShengyinButton (GameObject button)
	{
		SoundControl.instance.AudioControl (shengyinSlider.value);
	}
	void Update ()
	{
		SoundControl.instance.AudioControl (shengyinSlider.value);
	}
	void TileChoose (GameObject button)
	{
		// Acts only on a real mode change, so clicking the active mode does nothing. The new mode
		// is applied to input, the begin button and the stored setting together.
		if (touchType == 1) {
			touchType = 0;
			zhongliganyingbutton.SetActive (true);
			InputControl.instance.chooseControl = true;
			UIBeginButton.instance.firstDate = 0;
			touchOneUI.SetActive (true);
			touchTwoUI.SetActive (false);
			AllButtonshowHide.instance.SetSheZhiButton (0);
		}
	}
	void TouchChoose (GameObject button)
	{
		if (touchType == 0) {
			touchType = 1;
			zhongliganyingbutton.SetActive (false);
			InputControl.instance.chooseControl = false;
			UIBeginButton.instance.firstDate = 1;
			touchOneUI.SetActive (false);
			touchTwoUI.SetActive (true);
			AllButtonshowHide.instance.SetSheZhiButton (1);
		}
	}
}
