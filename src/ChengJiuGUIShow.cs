/*
 * Each time the panel is enabled, fills every label with its challenge text and shows the matching
 * owner icon only when that challenge's flag string is "1".
 */
using UnityEngine;

public class ChengJiuGUIShow : MonoBehaviour {
	public UILabel[] uilables;
	public GameObject[] iconOfWoner;
	bool[] tiaozhanBool;
	void OnEnable ()
	{
		for (int i = 0; i < uilables.Length; i++) {
			uilables[i].text = ChengJiuDate.instance.tiaozhanStr[i];
			if(ChengJiuDate.instance.tiaozhanStrShuZu[i].CompareTo("1") == 0)
			{
				iconOfWoner[i].SetActive(true);
			}
			else
			{
				iconOfWoner[i].SetActive(false);
			}
		}		
	}

}
