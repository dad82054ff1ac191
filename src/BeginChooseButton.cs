/*
 * Starts a run from the control-choice screen. Clicking the title object selects one input mode
 * (chooseControl true, setting 0), and clicking the touch object selects the other (false, 1).
 * Both then call BeginRun. BeginRun resets the run timers and per-run data, starts the path tween
 * and the camera, and unhooks both handlers. It then hides this screen and the begin button, and
 * shows the pause button two seconds later.
 */
using UnityEngine;

/// <summary>
/// Begin choose button.
/// </summary>
public class BeginChooseButton : MonoBehaviour {
	public GameObject title;
	public GameObject touch;
	public GameObject pauseButton;
	void Start()
	{
		UIEventListener.Get(title).onClick += TitleButtonClick;
		UIEventListener.Get(touch).onClick += TouchButtonClick;
	}
	void TitleButtonClick(GameObject button)
	{
		InputControl.instance.chooseControl = true;
		AllButtonshowHide.instance.SetSheZhiButton(0);
		BeginRun();
	}
	void TouchButtonClick(GameObject button)
	{
		InputControl.instance.chooseControl = false;
		AllButtonshowHide.instance.SetSheZhiButton(1);
		BeginRun();
	}
	/// <summary>
	///  begin run
	/// </summary>
	void BeginRun()
	{
		PathControl.instance.TweenBegin ();
		FenshuData.instance.timeBeginRun = Time.time;
		FenshuData.instance.fuhuoTimeTotal = 0;
		DataCost.instance.BeginClearThisDate ();
		FenshuData.instance.BeginClearThisDate ();
		ChangJingControl.instance.changjingGUI.SetActive (true);
		// Both handlers are removed, so further clicks on either object no longer reach this
		// component.
		UIEventListener.Get(title).onClick -= TitleButtonClick;
		UIEventListener.Get(touch).onClick -= TouchButtonClick;
		RunCameraControl.instance.CameraRun();
		this.gameObject.SetActive(false);
		Invoke ("ShowPause", 2f);
		AllButtonshowHide.instance.beginButton.SetActive (false);
	}
	void ShowPause()
	{
		pauseButton.SetActive (true);
	}
}
