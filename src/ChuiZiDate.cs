/*
 * Holds one count in chuiZiNum: GetDate loads it from PlayerPrefs, falling back to a DataControl
 * default, and SaveDate writes it back under the same key.
 */
using UnityEngine;

public class ChuiZiDate : MonoBehaviour {

	//just for now; for chui zi
	public static ChuiZiDate instance;
	[HideInInspector]
	public int chuiZiNum;
	void Awake()
	{
		instance=this;
	}
	public int GetDate()
	{
		chuiZiNum=PlayerPrefs.GetInt(DataControl.GetInstance().chuiZi_CunChu_Num,DataControl.GetInstance().chuiZiNum_Default);
		return chuiZiNum;
	}
	
	public void SaveDate()
	{
	  PlayerPrefs.SetInt(DataControl.GetInstance().chuiZi_CunChu_Num,chuiZiNum);
	}
}
