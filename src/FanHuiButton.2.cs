/*
 * Back button for the parent panel. In the two buy states it closes at once, restores the earlier
 * state and sets timeScale back to 1. Otherwise it closes after 0.3 s and plays the begin sound.
 * In that case it also returns to gameBegin with the begin button shown, unless the game is over.
 */
using UnityEngine;

/// <summary>
/// Fan hui button.
/// </summary>
public class FanHuiButton : MonoBehaviour {
	void OnClick()
	{
		if (GameStateControl.Instance.mGameState == GameStateControl.GameState.buyDaojuDuringPlayGame)
		{
			transform.parent.gameObject.SetActive(false);
			GameStateControl.Instance.mGameState = GameStateControl.GameState.gameRunning;
			Time.timeScale = 1;
		}
		else if (GameStateControl.Instance.mGameState == GameStateControl.GameState.buyZuanShiWhenGameOver)
		{
			transform.parent.gameObject.SetActive(false);
			GameStateControl.Instance.mGameState = GameStateControl.GameState.gameOver;
			// FuHuoButtonControl sets timeScale to 0 when entering this state, so time is resumed
			// here.
			Time.timeScale = 1;
		}
		else
		{
			Invoke ("ShowEvent", 0.3f);
		}

	}
	void ShowEvent()
	{
		transform.parent.gameObject.SetActive(false);
		if (GameStateControl.Instance.mGameState != GameStateControl.GameState.gameOver) {
			GameStateControl.Instance.mGameState = GameStateControl.GameState.gameBegin;
			AllButtonshowHide.instance.beginButton.SetActive (true);
		}
		SoundControl.instance.PlayBeginSound ();
	}
}
