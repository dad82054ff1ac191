/*
 * Keeps sixteen "0"/"1" flags in PlayerPrefs under one key as an underscore-joined string. GetDate
 * reads and splits that string in Start, and if the key was never written it yields sixteen "0"
 * entries. JudgeDate, scheduled by OnEnable, checks each flag that is still "0" against counters
 * in ZhuangTaiDate, ShijiDate and JiNengDate. Each flag it sets is saved through SaveDate, which
 * also raises FenshuData.beishu by one and copies it into zhuangTaiDateShuZu[0]. tiaozhanStr holds
 * one text entry per flag index.
 */
using UnityEngine;

public class ChengJiuDate : MonoBehaviour {
	
	public static ChengJiuDate instance;
	
	[HideInInspector]
	public string[] tiaozhanStr;
	[System.NonSerialized]
	public string[] tiaozhanStrShuZu;
	private string tiaozhanStrDate;
	private string chengjiuDateName="tiaoZhanJudge";
	void Awake()
	{
		instance=this;
		
		// Index i of this text lines up with flag i tested in JudgeDate, so reordering one array
		// means reordering the other.
		tiaozhanStr=new string[16]{
			    "总距离达到50000",
				"解锁所有世界",
				"单次跑酷获得88888分数",
				"单次跑酷中经过所有世界",
				"单次跑酷收集5000个仙豆",
				"总共获得250000个仙豆",
				"解锁所有技能",
				"跑酷总分达到66666666",
				"单次跑酷获得8888888分数",
				"收集1000000个仙豆",
				"总共获得2000000分数",
				"单次跑距离超过666888",
				"收集100000000仙豆",
				"将所有技能升级到最高",
				"单次跑酷距离超过10000000",
				"游戏次数超过100"
		};
	}
	
	// Use this for initialization
	void Start () {
	   GetDate();
	}
	
	public string[] GetDate()
	{
		tiaozhanStrDate=PlayerPrefs.GetString(chengjiuDateName,"0_0_0_0_0_0_0_0_0_0_0_0_0_0_0_0");
		// Split turns "0_1_0" into {"0","1","0"}, so each flag index maps to one array slot.
		tiaozhanStrShuZu=tiaozhanStrDate.Split('_');
		return tiaozhanStrShuZu;
	}
	void OnEnable()
	{
		// JudgeDate reads tiaozhanStrShuZu, which GetDate fills in Start, so the check is delayed
		// by 0.1 s instead of run right away.
		Invoke("JudgeDate",0.1f);
	}
	/// <summary>
	/// Sets one flag and saves it the same way SaveDate does, but without raising beishu; a flag
	/// already "1" is only logged.
	/// </summary>
	void SetDate(int index)
	{
		if(tiaozhanStrShuZu[index].CompareTo("1")!=0)
		{
		tiaozhanStrShuZu[index]="1";
		}
		else
		{
			Debug.Log("this is already won!!");
		}
		// Joining starts from element 0 so the stored string has no leading underscore.
		tiaozhanStrDate=tiaozhanStrShuZu[0];
	   for(int i=1;i<tiaozhanStrShuZu.Length;i++)
	   {
		   tiaozhanStrDate=tiaozhanStrDate+"_"+tiaozhanStrShuZu[i];
	   }
	   PlayerPrefs.SetString(chengjiuDateName,tiaozhanStrDate);
	}
	void TestClearDate()
	{
		PlayerPrefs.SetString(chengjiuDateName,"0_0_0_0_0_0_0_0_0_0_0_0_0_0_0_0_0");
	}
	public void JudgeDate()
	{
		// every before play ,judge which ones come true and which ones not;
		if(tiaozhanStrShuZu[0].CompareTo("0")==0)
		{
			
			if(ZhuangTaiDate.instance.zhuangTaiDateShuZu[6]>50000)
			{
		     tiaozhanStrShuZu[0]="1";
				SaveDate();
			}
			
		}
		if(tiaozhanStrShuZu[1].CompareTo("0")==0)
		{
			// JieSuoNextWorld in ChangJingControl raises jiesuoShiJieNum only while it is below 5,
			// so 5 is its highest value.
			if(ShijiDate.instance.jiesuoShiJieNum==5)
			{
				tiaozhanStrShuZu[1]="1";
				SaveDate();
			}
		}
		if(tiaozhanStrShuZu[2].CompareTo("0")==0)
		{
			if(ZhuangTaiDate.instance.zhuangTaiDateShuZu[4]>88888)
			{
				tiaozhanStrShuZu[2]="1";
				SaveDate();
			}
		}
		if(tiaozhanStrShuZu[3].CompareTo("0")==0)
		{
			// runShijieAll grows by one for each world crossed in ChangJingControl and is reset
			// when a run begins, so > 5 needs at least six crossings in one run.
			if(ShijiDate.instance.runShijieAll>5)
			{
				tiaozhanStrShuZu[3]="1";
				SaveDate();
			}
		}
		if(tiaozhanStrShuZu[4].CompareTo("0")==0)
		{
			// Slot 2 is the best single-run bean count that DataCost.OverShow records, so this
			// compares a per-run maximum, not a total.
			if(ZhuangTaiDate.instance.zhuangTaiDateShuZu[2]>5000)
			{
				tiaozhanStrShuZu[4]="1";
				SaveDate();
			}
		}
		if(tiaozhanStrShuZu[5].CompareTo("0")==0)
		{
			// Slot 7 is the running bean total that DataCost.OverShow adds to after each run;
			// flags 9 and 12 test the same slot with higher thresholds.
			if(ZhuangTaiDate.instance.zhuangTaiDateShuZu[7]>250000)
			{
				tiaozhanStrShuZu[5]="1";
				SaveDate();
			}
		}
		if(tiaozhanStrShuZu[6].CompareTo("0")==0)
		{
			bool done=true;
			// Flag 6 needs all four skill levels to be nonzero; flag 13 below needs each of them
			// to be exactly 10.
			for(int i=0;i<4;i++)
			{
				if(JiNengDate.instance.rightNowJiNengDengji[i]==0)
				{
					done=false;
				}
			}
			if(done)
			{
				tiaozhanStrShuZu[6]="1";
				SaveDate();
			}
			
		}
		if(tiaozhanStrShuZu[7].CompareTo("0")==0)
		{
			if(ZhuangTaiDate.instance.zhuangTaiDateShuZu[9]>66666666)
			{
				tiaozhanStrShuZu[7]="1";
				SaveDate();
			}
		}
		if(tiaozhanStrShuZu[8].CompareTo("0")==0)
		{
			if(ZhuangTaiDate.instance.zhuangTaiDateShuZu[4]>8888888)
			{
				tiaozhanStrShuZu[8]="1";
				SaveDate();
			}
		}
		if(tiaozhanStrShuZu[9].CompareTo("0")==0)
		{
			if(ZhuangTaiDate.instance.zhuangTaiDateShuZu[7]>1000000)
			{
				tiaozhanStrShuZu[9]="1";
				SaveDate();
			}
		}
		if(tiaozhanStrShuZu[10].CompareTo("0")==0)
		{
			if(ZhuangTaiDate.instance.zhuangTaiDateShuZu[9]>2000000)
			{
				tiaozhanStrShuZu[10]="1";
				SaveDate();
			}
		}
		if(tiaozhanStrShuZu[11].CompareTo("0")==0)
		{
			if(ZhuangTaiDate.instance.zhuangTaiDateShuZu[1]>666888)
			{
				tiaozhanStrShuZu[11]="1";
				SaveDate();
			}
		}
		if(tiaozhanStrShuZu[12].CompareTo("0")==0)
		{
			if(ZhuangTaiDate.instance.zhuangTaiDateShuZu[7]>100000000)
			{
				tiaozhanStrShuZu[12]="1";
				SaveDate();
			}
		}
		if(tiaozhanStrShuZu[13].CompareTo("0")==0)
		{
			bool done=true;
			for(int i=0;i<4;i++)
			{
				if(JiNengDate.instance.rightNowJiNengDengji[i]!=10)
				{
					done=false;
				}
			}
			if(done)
			{
				tiaozhanStrShuZu[13]="1";
				SaveDate();
			}
		}
		if(tiaozhanStrShuZu[14].CompareTo("0")==0)
		{
			if(ZhuangTaiDate.instance.zhuangTaiDateShuZu[1]>10000000)
			{
				tiaozhanStrShuZu[14]="1";
				SaveDate();
			}
		}
		if(tiaozhanStrShuZu[15].CompareTo("0")==0)
		{
			if(ZhuangTaiDate.instance.zhuangTaiDateShuZu[5]>100)
			{
				tiaozhanStrShuZu[15]="1";
				SaveDate();
			}
		}
		
	}
	/// <summary>
	/// Example: flags {"1","0","1"} are joined into "1_0_1" and stored, and then the multiplier
	/// goes up by one and is shown through SetBeiShu.
	/// </summary>
	void SaveDate()
	{
		tiaozhanStrDate=tiaozhanStrShuZu[0];
	   for(int i=1;i<tiaozhanStrShuZu.Length;i++)
	   {
		   tiaozhanStrDate=tiaozhanStrDate+"_"+tiaozhanStrShuZu[i];
	   }
	   PlayerPrefs.SetString(chengjiuDateName,tiaozhanStrDate);
		FenshuData.instance.beishu++;
		FenshuData.instance.SetBeiShu();
		ZhuangTaiDate.instance.zhuangTaiDateShuZu[0]=FenshuData.instance.beishu;
	}
}
