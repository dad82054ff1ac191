/*
 * Revive button. A click schedules ShowEvent after 0.3 s, and the show flag blocks repeat clicks
 * until then. With a diamond available, it spends and saves one, resumes the path tween and clears
 * the game-over flag. It also adds the time spent dead to the revive total and shows pause.
 * Otherwise it opens the purchase info, pauses time and enters buyZuanShiWhenGameOver.
 */
using UnityEngine;

/// <summary>
/// Fu huo button control.
/// </summary>
public class FuHuoButtonControl : MonoBehaviour {
	public GameObject guixiandouInfo;
	public GameObject[] shangDianObjs;
	public GameObject zanting;
	bool show = false;
	void OnClick()
	{
		if (!show) {
			show = true;
			Invoke ("ShowEvent", 0.3f);
		}
	}
	void ShowEvent()
	{
		show = false;

		if (DataCost.instance.all_ZuanShi_Num > 0)
		{
			DataCost.instance.all_ZuanShi_Num--;
			PathControl.instance.ItweenResume();
			DataCost.instance.SaveZuanShiCost();
			GameOverData.instance.overNow = false;
			this.gameObject.SetActive(false);
			// With timeNow 30 and Time.time 42, this adds 12 to fuhuoTimeTotal.
			FenshuData.instance.fuhuoTimeTotal += Time.time - GameOverData.instance.timeNow;
			zanting.SetActive(true);
		}
		else
		{
			guixiandouInfo.SetActive(true);
			Time.timeScale = 0;
			GameStateControl.Instance.mGameState = GameStateControl.GameState.buyZuanShiWhenGameOver;
		}

	}
	void CloseAllActiveShangDianGUI()
	{
		for(int i = 0; i < shangDianObjs.Length;i++)
		{
			shangDianObjs[i].SetActive(false);
		}
	}
}
