/*
 * Keeps a static handle to the most recently awakened instance and reads or writes one integer
 * setting in PlayerPrefs, under a key taken from DataControl.
 */
using UnityEngine;

public class AllButtonshowHide : MonoBehaviour {

	public GameObject beginButton;
	public GameObject allGUI;

	public GameObject chouJiang;

	public static AllButtonshowHide instance;

	void Awake () {
		instance = this;
	}

	public void SetSheZhiButton(int shezhi)
	{
		PlayerPrefs.SetInt(DataControl.GetInstance().control_CunChu_Num,shezhi);
	}

	public int GetSheZhiButton()
	{
		return PlayerPrefs.GetInt(DataControl.GetInstance().control_CunChu_Num,0);

	} 
	 

	
}
