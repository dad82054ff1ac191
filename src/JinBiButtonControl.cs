/*
 * Adds a UIEventListener to every gold and diamond button. ButtonClick charges through DataCost
 * and then NibiruPay for the item whose index is the button's name.
 */
using UnityEngine;

/// <summary>
/// Jin bi button control.
/// </summary>
public class JinBiButtonControl : MonoBehaviour {
	public GameObject[] jinbiButtons;
	public GameObject[] zuanshiButtons;
	void Start ()
	{
		for (int i = 0; i < jinbiButtons.Length; i++) {
			jinbiButtons[i].AddComponent<UIEventListener>();
			// zuanshiButtons is indexed by the gold-button loop, so it needs at least as many
			// entries as jinbiButtons.
			zuanshiButtons[i].AddComponent<UIEventListener>();
		}
	}
	void ButtonClick(GameObject button)
	{
		int index = int.Parse (button.name);
		DataCost.instance.BuySomething (index);
		NibiruPay.instance.BuyThings (index);
	}
}
