/*
 * Loads an underscore-joined string from PlayerPrefs into the shared DataControl.daojuDataShuZu
 * array on Start, and SetDateNum joins that array again and stores it. Callers change the array
 * between these calls.
 */
using UnityEngine;

public class DaojuDate : MonoBehaviour {

	public static DaojuDate instance;
		//for the chuizi sailuo hualuo long
	// 5000;8000;15000;3000;7500;1000
		[HideInInspector]
	public int[] daojuCostNum;
	int daojuDou;
	int daojuBaoShi;
	string daojuNumStr;
	
	void Awake()
	{
		instance=this;
		daojuCostNum=new int[6]{5000,8000,15000,3000,7500,1000};
	}
	// Use this for initialization
	void Start () {
		GetDateNum();
	}
	
	public void GetDateNum()
	{
		daojuNumStr=PlayerPrefs.GetString(DataControl.GetInstance().daoju_CunChu_Num,DataControl.GetInstance().daojuNum_Default);
		DataControl.GetInstance().daojuDataShuZu=daojuNumStr.Split('_');
	}
	
	public void SetDateNum()
	{
		// Joining from element 0 leaves no leading underscore: {"3","0","1"} is stored as "3_0_1".
		daojuNumStr=DataControl.GetInstance().daojuDataShuZu[0].ToString();
		for(int i=1;i<DataControl.GetInstance().daojuDataShuZu.Length;i++)
		{
			daojuNumStr=daojuNumStr+"_"+DataControl.GetInstance().daojuDataShuZu[i];
		}
		PlayerPrefs.SetString(DataControl.GetInstance().daoju_CunChu_Num,daojuNumStr);
	}
	
}
