/*
 * Shop for consumable items. The labels mirror the stored item counts and are refreshed on every
 * enable. Each button buys one item, and the item index comes from the button's name.
 */
using UnityEngine;

/// <summary>
/// Daoju data number control.
/// </summary>
public class DaojuDataNumControl : MonoBehaviour {
	public UILabel[] uilabels;
	public GameObject[] buttons;
	// Use this for initialization
	void Start () {
		for(int i = 0; i < buttons.Length; i++)
		{
			buttons[i].AddComponent<UIEventListener>();
			UIEventListener.Get(buttons[i]).onClick = ButtonClick;
		}
	}
	void OnEnable ()
	{
		ResetTheDate ();
	}
	void ResetTheDate()
	{
		for(int i = 0; i < uilabels.Length;i++)
		{
			uilabels[i].text = DataControl.GetInstance().daojuDataShuZu[i];
		}
	}
	void ButtonClick(GameObject button)
	{
		// Button names must be integer indices into the cost, count and label arrays; a button
		// named "2" buys item 2.
		int index = int.Parse(button.name);
		// A balance equal to the cost is enough and leaves zero; otherwise this panel closes and
		// the not-enough prompt opens.
		if(DataCost.instance.all_XianDou_Num >= DaojuDate.instance.daojuCostNum[index])
		{
			DataCost.instance.all_XianDou_Num -= DaojuDate.instance.daojuCostNum[index];
			DataCost.instance.SaveXianDouDate();
			// Counts are stored as strings, so "4" becomes "5" by parsing, adding one and
			// converting back.
			DataControl.GetInstance().daojuDataShuZu[index] = (int.Parse(DataControl.GetInstance().daojuDataShuZu[index]) + 1).ToString();
			uilabels[index].text = DataControl.GetInstance().daojuDataShuZu[index];
			DaojuDate.instance.SetDateNum();
		}
		else
		{
			DataCost.instance.infoNotEnoughXianDou.SetActive (true);
			this.gameObject.SetActive(false);
		}

	}
}
