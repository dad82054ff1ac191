/*
 * World unlock panel. On enable it reads the unlocked count, whitens the unlocked worlds' sprites,
 * and shows only the next world's buy button with its price. Clicking that button spends the price
 * and whitens its sprite. It then advances the count, reveals the following button and saves the
 * new count.
 */
using UnityEngine;

/// <summary>
/// Shiji button crol.
/// </summary>
public class ShijiButtonCrol : MonoBehaviour {
	public GameObject[] shijieButtons;
	public UILabel[] uilables;
	public UISprite[] uiSprites;
	Transform[] shijieParient;
	/// <summary>
	/// Number of unlocked worlds, which is also the index of the only world that can be bought
	/// next.
	/// </summary>
	int shijieJieSuoNum;
	void Start ()
	{
		shijieParient = new Transform[shijieButtons.Length];
		for (int i = 0; i < shijieButtons.Length; i++) {
			shijieButtons[i].AddComponent<UIEventListener>();
			UIEventListener.Get(shijieButtons[i]).onClick += ButtonClick;
			shijieParient[i] = shijieButtons[i].transform.parent;
		}
	}
	void ButtonClick (GameObject button)
	{
		int index = int.Parse (button.name);
		// Only the next locked world can be bought; any other index is logged as an error and
		// nothing changes.
		if (index == shijieJieSuoNum) {
			if(DataCost.instance.all_XianDou_Num >= ShijiDate.instance.shijieXianDou[index])
			{
				DataCost.instance.all_XianDou_Num -= ShijiDate.instance.shijieXianDou[index];
				DataCost.instance.SaveXianDouDate();
				shijieButtons[shijieJieSuoNum].SetActive(false);
				uiSprites[shijieJieSuoNum].color = Color.white;
				shijieJieSuoNum++;
				// Buttons exist for five worlds at most: after buying world 4 the count becomes 5,
				// and no further button is shown, though the count is still saved.
				if(shijieJieSuoNum < 5)
				{
					shijieButtons[shijieJieSuoNum].SetActive(true);
					uilables[shijieJieSuoNum].text = ShijiDate.instance.shijieXianDou[shijieJieSuoNum].ToString();
				}
				ShijiDate.instance.SaveDate(shijieJieSuoNum);
			}
			else
			{
				this.gameObject.SetActive(false);
				DataCost.instance.ShowNotEnoughXianDOu ();
			}	
		} else {
			Debug.LogError(index + "  index is not equal to shijieJieSuoNum  " + shijieJieSuoNum);
		}

	}
	void OnEnable()
	{
		SetShiJieDate ();
	}
	void SetShiJieDate ()
	{
		shijieJieSuoNum = ShijiDate.instance.jiesuoShiJieNum;
		for (int i = 0; i < shijieButtons.Length; i++) {
			if(i == shijieJieSuoNum)
			{
				shijieButtons[i].SetActive(true);
				uilables[i].text = ShijiDate.instance.shijieXianDou[i].ToString();
			}
			else
			{
				if(i < shijieJieSuoNum)
				{
					uiSprites[i].color = Color.white;
				}
				shijieButtons[i].SetActive(false);
			}
		}
	}
}
