/*
 * Plays the shop sound at once and opens the lottery panel 0.3 s later, switching the state to
 * gameChoujiang unless the game is over.
 */
using UnityEngine;

/// <summary>
/// Chou jiang button.
/// </summary>
public class ChouJiangButton : MonoBehaviour {
	void OnClick()
	{
		Invoke ("ShowButton", 0.3f);
		SoundControl.instance.ShangDianSound ();
	}
	void ShowButton ()
	{
		AllButtonshowHide.instance.chouJiang.SetActive (true);
		if (GameStateControl.Instance.mGameState != GameStateControl.GameState.gameOver) {
			GameStateControl.Instance.mGameState = GameStateControl.GameState.gameChoujiang;
		}
	}
}
