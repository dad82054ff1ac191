/*
 * Holds the levels of four upgradable skills (default 0), with per-level tables, description
 * strings and upgrade prices. Start reads all four levels from PlayerPrefs into
 * rightNowJiNengDengji, and SaveDate writes one level at a time. The skill index 0–3 is shared by
 * the strDateControl keys, the switch in GetInfoText and the price choice in GetCostText, so all
 * three must keep the same order.
 */
using UnityEngine;
using System;
/// <summary>
/// 技能提升的数据记录,及其等级
/// </summary>
public class JiNengDate : MonoBehaviour {

	private string jinnegDate;
  
    public static JiNengDate instance;
	//默认等级为0级
	private int defaultDate = 0;
	
	/// <summary>
	/// This array is null until Start runs, so nothing may read it earlier.
	/// </summary>
	[NonSerialized]
	public int[] rightNowJiNengDengji;
	private string tempStr;
	
	/// <summary>
	/// GetInfoText indexes these arrays with its second argument: entry 0 is the general
	/// description and entry n is the text for level n.
	/// </summary>
	[NonSerialized]
	public string[] xiandouInfoStr_0 = new string[]{
		
		"说明：等级越高，双倍仙豆的出现的距离越短",
		"等级1：1900米后出现双倍仙豆",
		"等级2：1800米后出现双倍仙豆",
		"等级3：1700米后出现双倍仙豆",
		"等级4：1600米后出现双倍仙豆",
		"等级5：1500米后出现双倍仙豆",
		"等级6：1400米后出现双倍仙豆",
		"等级7：1300米后出现双倍仙豆",
		"等级8：1200米后出现双倍仙豆",
		"等级9：1100米后出现双倍仙豆",
		"等级10：1000米后出现双倍仙豆"


	};
	
	// 双倍仙豆第一次出现的时间。10个等级为1900，1800，1700，1600，1500，1400，1300，1200，1100，1000
	[NonSerialized]
	public int[] shuangbeiXianDou = new int[]{2000,1900,1800,1700,1600,1500,1400,1300,1200,1100,1000};
	
	
	
	[NonSerialized]
	public string[] baoshiInfoStr_1 = new string[]{
		"说明：增加宝石出现的概率",
		"等级1：宝石出现的概率增加15%",
		"等级2：宝石出现的概率增加20%",
		"等级3：宝石出现的概率增加25%",
		"等级4：宝石出现的概率增加30%",
		"等级5：宝石出现的概率增加35%",
		"等级6：宝石出现的概率增加40%",
		"等级7：宝石出现的概率增加45%",
		"等级8：宝石出现的概率增加50%",
		"等级9：宝石出现的概率增加55%",
		"等级10：宝石出现的概率增加60%"

	};
	/// <summary>
	/// Indexed by level: level 0 gives 0.1, and each level adds 0.05, up to 0.6 at level 10.
	/// </summary>
	[NonSerialized]
	public float[] baoshinowRate = new float[]{0.1f,0.15f,0.2f,0.25f,0.3f,0.35f,0.4f,0.45f,0.5f,0.55f,0.6f};
	
	
	[NonSerialized]
	public string[] xingxingInfoStr_2 = new string[]{
		"说明：增加获得分数的倍数",
		"等级1：分数的倍数增加1",
		"等级2：分数的倍数增加2",
		"等级3：分数的倍数增加3",
		"等级4：分数的倍数增加4",
		"等级5：分数的倍数增加5",
		"等级6：分数的倍数增加6",
		"等级7：分数的倍数增加7",
		"等级8：分数的倍数增加8",
		"等级9：分数的倍数增加9",
		"等级10：分数的倍数增加10"

	};
	[NonSerialized]
	public string[] chongwuFeifeiInfoStr_3 = new string[]{
		"说明：增加宠物无敌冲刺距离",
		"等级1：宠物无敌冲刺增加至1100米",
		"等级2：宠物无敌冲刺增加至1200米",
		"等级3：宠物无敌冲刺增加至1300米",
		"等级4：宠物无敌冲刺增加至1400米",
		"等级5：宠物无敌冲刺增加至1500米",
		"等级6：宠物无敌冲刺增加至1600米",
		"等级7：宠物无敌冲刺增加至1700米",
		"等级8：宠物无敌冲刺增加至1800米",
		"等级9：宠物无敌冲刺增加至1900米",
		"等级10：宠物无敌冲刺增加至2000米"
        
	};

	/// <summary>
	/// Ten prices, one per upgrade step. GetCostText uses this table for skills 0–2 and
	/// costNumType2 for skill 3; for example, skill 3 at index 2 costs 30000.
	/// </summary>
	public int[] costNumType1 = new int[]{5000,10000,15000,20000,25000,30000,35000,40000,45000,50000};

	public int[] costNumType2 = new int[]{10000,20000,30000,40000,50000,60000,70000,80000,90000,100000};
	
	/// <summary>
	/// PlayerPrefs keys indexed by skill number. Their order decides which stored level belongs to
	/// which skill.
	/// </summary>
	private string[] strDateControl = new string[] {

		"ShuangBeiXianDou","ChaojiBaoShi","ChaoJiXingXing","ChongWuFeiFei"

	};
	
	void Awake () {
		instance = this;

	}
	
	
	/// <summary>
	/// 保存数据  
	/// 存取技能的等级
	/// </summary>
	/// <param name="index">技能种类.</param> 
	/// <param name="jinengdengji">技能等级的数值.</param>
	public void SaveDate (int index,int jinengdengji) {
		// Writes PlayerPrefs only. rightNowJiNengDengji changes only if the caller also sets it.
		PlayerPrefs.SetInt(strDateControl[index],jinengdengji);
	}
	
	
	// Use this for initialization
	void Start () {

		// 实例化数组长度为4.分别为4种技能的当前等级
		rightNowJiNengDengji = new int[4];
		
		//获取数据
		for (int i=0;i<4;i++)
		{
			rightNowJiNengDengji[i] = GetJinengData(i);
		}
	}

	void DelateTheDate()
	{
		for (int i=0;i<strDateControl.Length ;i++)
		{
			// After these deletions, GetJinengData returns the default 0 for every skill.
			PlayerPrefs.DeleteKey(strDateControl[i]);
		}

	}


	internal int GetJinengData(int i)
	{
		return PlayerPrefs.GetInt(strDateControl[i],defaultDate);
	}


	internal string GetInfoText(int _index ,int _indexNum)
	{
		// An index outside 0–3 matches no case, so the method returns whatever tempStr last held.
		switch (_index)
		{
		case 0:
			{
				tempStr = xiandouInfoStr_0[_indexNum];
				break;
			}
		case 1:
			{
				tempStr = baoshiInfoStr_1[_indexNum];
				break;
			}
			
		case 2:
			{
				tempStr = xingxingInfoStr_2[_indexNum];
				break ;
			}
		case 3:
			{
				tempStr = chongwuFeifeiInfoStr_3[_indexNum];
				break ;
			}
		}
		return tempStr;
	}


	internal string GetCostText(int i , int j)
	{
		if(i < 3)
		{
			tempStr = costNumType1[j].ToString();
		}
		else
		{
			tempStr = costNumType2[j].ToString();
		}
		return tempStr;
	}




}
