using UnityEngine;

public class TabControl : MonoBehaviour {
	public GameObject[] tabButtons;
	// Use this for initialization
	void Start () {
		for(int i = 0; i < tabButtons.Length; i++)
		{
			tabButtons[i].AddComponent<UIEventListener>();

		}
	}
	
	// Update is called once per frame
	void Update () {
		for (int i = 0; i < tabButtons.Length; i++) {
			// The handler is assigned with "=" every frame, which replaces any other click handler
			// set on these buttons.
			UIEventListener.Get(tabButtons[i]).onClick = ButtonClick;
		}
	}
	void ButtonClick(GameObject obj)
	{
		
	}
}
