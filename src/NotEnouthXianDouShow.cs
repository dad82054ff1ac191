using UnityEngine;

/// <summary>
/// Show the remind not enouth the diamond.
/// </summary>
public class NotEnouthXianDouShow : MonoBehaviour {
	public GameObject button;
	public GameObject jinbi;
	public GameObject guipanel;
	void Start ()
	{
		button.AddComponent<UIEventListener>();
		UIEventListener.Get (button).onClick += ButtonClick;
	}
	void ButtonClick (GameObject go)
	{
		// The shop panel opens on the currency page and the notice is hidden.
		guipanel.SetActive (true);
		jinbi.SetActive (true);
		DataCost.instance.HideNotEnoughXianDou ();
	}
}
