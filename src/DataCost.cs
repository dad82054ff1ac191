/*
 * Tracks two currencies at two levels: all_ totals kept in PlayerPrefs, and this_ counts for the
 * current run. During a run, PlusXianDou adds xiandouPlusTime per pickup and BeginClearThisDate
 * zeroes the run counts. OverShow ends a run: it shows the run counts, adds them to the totals,
 * saves them, updates the ZhuangTaiDate records and calls ObstaclIns.Restart.
 */
using UnityEngine;

public class DataCost : MonoBehaviour {

	public static DataCost instance;
	
	public UILabel xiandouShowGUI;
	public UILabel zuanshiShowGUI;
	public GameObject infoNotEnoughXianDou;
	public UILabel xianDouShow_UI;
	public UILabel overZuanShiUI;
	public UILabel overXianDouUI;
	//bu cun  this is the All
	// total is the all of all
	[System.NonSerialized]
	public int all_XianDou_Num;
	[System.NonSerialized]
	public int all_ZuanShi_Num;
	[System.NonSerialized]
	public int this_XianDou_Num;
	[System.NonSerialized]
	public int this_ZuanShi_Num;
	
	public int thisChuiZiNum;
	public int thisSaiLuo;
	//Cost for buyUpGrade
	[HideInInspector]
	public int[] costBuyNum=new int[6]{
		6,10,30,60,90,150
	};
	[HideInInspector]
	public int[] zuanshiBuyNumShuZu=new int[6]{8,15,40,90,150,300};
	[HideInInspector]
	public int[] xiandouBuyNumShuZu=new int[6]{8000,14000,40000,90000,150000,300000};
	/// <summary>
	/// Beans added per pickup; JiNengShow lowers it by one when skill slot 1's timer runs out.
	/// </summary>
	[System.NonSerialized]
	public int xiandouPlusTime=1;
	void Awake()
	{
		
		instance=this;
		// at first game ,give some 
		all_XianDou_Num=PlayerPrefs.GetInt("xiandouCost",3000);
		all_ZuanShi_Num=PlayerPrefs.GetInt("zuanshiCost",5);
	}
	void Start ()
	{
		xiandouShowGUI.text=all_XianDou_Num.ToString();
		zuanshiShowGUI.text=all_ZuanShi_Num.ToString();
		HideNotEnoughXianDou();
	}
	
	public void SaveXianDouDate()
	{
		PlayerPrefs.SetInt("xiandouCost",all_XianDou_Num);
		xiandouShowGUI.text=all_XianDou_Num.ToString();
	}
	public void SaveZuanShiCost()
	{
		PlayerPrefs.SetInt("zuanshiCost",all_ZuanShi_Num);
		zuanshiShowGUI.text=all_ZuanShi_Num.ToString();
	}
	internal void BuySomething(int tempIndex)
	{
		SDKBuy(tempIndex);
	}
	
    private void SDKBuy(int tempIndex){
		  
	}
	
	internal void ShowNotEnoughXianDOu()
	{
		infoNotEnoughXianDou.SetActive(true);
	}
	
	
	internal void HideNotEnoughXianDou()
	{
		infoNotEnoughXianDou.SetActive(false);
	}
	
	public void BeginClearThisDate()
	{
		this_XianDou_Num=0;
		this_ZuanShi_Num=0;
		SetXianDouUINum();
	}
	public void SetXianDouUINum()
	{
		xianDouShow_UI.text=this_XianDou_Num.ToString();
	}
	public void OverShow()
	{
		overXianDouUI.text=this_XianDou_Num.ToString();
		overZuanShiUI.text=this_ZuanShi_Num.ToString();
		// Example: a total of 3000 plus 120 from this run gives 3120, which is saved and shown.
		all_XianDou_Num+=this_XianDou_Num;
		all_ZuanShi_Num+=this_ZuanShi_Num;
		SaveXianDouDate();
		SaveZuanShiCost();
		// Slots 2 and 3 keep the best single-run counts and slots 7 and 8 the running totals;
		// ChengJiuDate compares slots 2 and 7 against its thresholds.
		if(ZhuangTaiDate.instance.zhuangTaiDateShuZu[2]<this_XianDou_Num)
		{
			ZhuangTaiDate.instance.zhuangTaiDateShuZu[2]=this_XianDou_Num;
		}
		if(ZhuangTaiDate.instance.zhuangTaiDateShuZu[3]<this_ZuanShi_Num)
		{
			ZhuangTaiDate.instance.zhuangTaiDateShuZu[3]=this_ZuanShi_Num;
		}
		ZhuangTaiDate.instance.zhuangTaiDateShuZu[7]+=this_XianDou_Num;
		ZhuangTaiDate.instance.zhuangTaiDateShuZu[8]+=this_ZuanShi_Num;
		ZhuangTaiDate.instance.SaveDate();
		ObstaclIns.Instance.Restart();
	}
    public void PlusXianDou()
	{
		this_XianDou_Num+=xiandouPlusTime;
		SoundControl.instance.PlayDouziSound();
	}
	public void PlusXianDouShuangBei()
	{
		SoundControl.instance.PlayDouziSound();
		// Adds twice the current rate, so with xiandouPlusTime at 2 one pickup adds 4.
		this_XianDou_Num+=xiandouPlusTime*2;
	}
	
	public int thisHuaDuo{get;set;}
 }
