/*
 * Replays after a run. A click picks a random world and, 0.3 s later, hides the parent panel. In
 * the gameWon state it opens the story map. Otherwise it reopens the run GUI, restarts the path
 * and clears per-run data. It also switches sound and scenery to the chosen world, then shows
 * pause 2 s later.
 */
using UnityEngine;

/// <summary>
/// Button re play.
/// </summary>
public class ButtonRePlay : MonoBehaviour {
	public GameObject pauseButton;
	public GameObject runGUI;
	public GameObject juqingMap;
	void OnClick ()
	{
		// Random.Range with int bounds excludes the maximum, so with jiesuoShiJieNum = 2 the
		// result is 0, 1 or 2.
		ShijiDate.instance.shijieNow = Random.Range(0, ShijiDate.instance.jiesuoShiJieNum + 1);
		Invoke ("ShowEvent", 0.3f);
	}
	void ShowPause()
	{
		pauseButton.SetActive (true);
	}
	void ShowEvent()
	{
		transform.parent.gameObject.SetActive(false);
		if(GameStateControl.Instance.mGameState == GameStateControl.GameState.gameWon)
		{
			juqingMap.SetActive(true);
		}
		else
		{
			runGUI.SetActive(true);
			PathControl.instance.RestartGame ();
			FenshuData.instance.timeBeginRun = Time.time;
			FenshuData.instance.fuhuoTimeTotal = 0;
			DataCost.instance.BeginClearThisDate ();
			FenshuData.instance.BeginClearThisDate ();
			SoundControl.instance.ChangeSound (ShijiDate.instance.shijieNow);
			ChangeSround.instance.BeginChangeAllSround (ShijiDate.instance.shijieNow);
			Invoke ("ShowPause", 2f);
		}
	}
}
