/*
 * Skill upgrade panel; each ThisButtonElement groups one skill's buy button, level pips, info and
 * cost labels, and done mark. A click on a button named by the skill index spends the cost of the
 * next level and saves the balance and level. It then redraws every skill through GetDate, which
 * also runs on each enable. Skills 0 to 2 use one cost table and the rest use another.
 */
using UnityEngine;
using System;

[Serializable] public class ThisButtonElement
{
	public GameObject button;
	public UISprite[] showSprites;
	public UILabel infoXianDou;
	public UILabel costXianDou;
	public GameObject duihao;
}

/// <summary>
/// Jineng button control.
/// </summary>
public class JinengButtonControl : MonoBehaviour {
	public ThisButtonElement[] guiButtons;
	string temp;
	/// <summary>
	/// Level of the skill currently being drawn in GetDate.
	/// </summary>
	int jiNengDengjiNow;
	/// <summary>
	/// Index of the last clicked skill, parsed from the button name.
	/// </summary>
	int index;
	// Use this for initialization
	void Start () {
		for (int i = 0; i < guiButtons.Length; i++) {
			UIEventListener.Get(guiButtons[i].button).onClick += ButtonClick;
		}
	}
	/// <summary>
	/// 防止被原始数据覆盖没有更新
	/// </summary>
	/// <param name="button">Button.</param>
	void ButtonClick (GameObject button)
	{
		index = int.Parse (button.name);
		if (index < 3) {
			// The balance must exceed the cost strictly, so having exactly the cost is refused.
			// The cost is looked up by the current level, so a skill at level 0 pays
			// costNumType1[0].
			if(DataCost.instance.all_XianDou_Num > JiNengDate.instance.costNumType1[JiNengDate.instance.rightNowJiNengDengji[index]])
			{
				DataCost.instance.all_XianDou_Num -= JiNengDate.instance.costNumType1[JiNengDate.instance.rightNowJiNengDengji[index]];
				DataCost.instance.SaveXianDouDate();
				JiNengDate.instance.rightNowJiNengDengji[index] += 1;
				JiNengDate.instance.SaveDate(index,JiNengDate.instance.rightNowJiNengDengji[index]);
				GetDate();
			}
			else
			{
				this.gameObject.SetActive(false);
				DataCost.instance.ShowNotEnoughXianDOu ();
			}
		} else {
			if(DataCost.instance.all_XianDou_Num > JiNengDate.instance.costNumType2[JiNengDate.instance.rightNowJiNengDengji[index]])
			{
				DataCost.instance.all_XianDou_Num -= JiNengDate.instance.costNumType2[JiNengDate.instance.rightNowJiNengDengji[index]];
				DataCost.instance.SaveXianDouDate();
				JiNengDate.instance.rightNowJiNengDengji[index] += 1;
				JiNengDate.instance.SaveDate(index,JiNengDate.instance.rightNowJiNengDengji[index]);
				GetDate();
			}
			else
			{
				this.gameObject.SetActive(false);
				DataCost.instance.ShowNotEnoughXianDOu ();
			}
		}

	}

	void OnEnable ()
	{
		GetDate ();
	}
	void GetDate()
	{
		for (int i = 0; i < guiButtons.Length; i++) {
			jiNengDengjiNow = JiNengDate.instance.rightNowJiNengDengji[i];
			// Pips below the level are filled: at level 3, pips 0 to 2 show the front sprite and
			// the rest show the background.
			for (int j = 0; j < guiButtons[i].showSprites.Length; j++) {
				if(j < jiNengDengjiNow)
				{
					guiButtons[i].showSprites[j].spriteName = "jinengfront";
				}
				else
				{
					guiButtons[i].showSprites[j].spriteName = "jinengBG";
				}
			}
			guiButtons[i].infoXianDou.text = JiNengDate.instance.GetInfoText(i,jiNengDengjiNow);
			// Level 10 counts as maxed, so the buy button is hidden and the done mark is shown
			// instead of a cost.
			if(jiNengDengjiNow < 10)
			{
				guiButtons[i].costXianDou.text = JiNengDate.instance.GetCostText (i, jiNengDengjiNow);
				guiButtons[i].duihao.gameObject.SetActive(false);
			}
			else
			{
				guiButtons[i].button.gameObject.SetActive(false);
				guiButtons[i].duihao.gameObject.SetActive(true);
			}
		}
	}
}
