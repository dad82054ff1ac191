/*
 * Keeps ten run statistics as ints, stored in PlayerPrefs as one underscore-separated string.
 * Start loads that string, or ten zeros by default. GetDate parses it into zhuangTaiDateShuZu, and
 * SaveDate rebuilds it.
 */
using UnityEngine;
using System;

public class ZhuangTaiDate : MonoBehaviour {

	private string runZhuangTai ;

	// 成就数据
	[NonSerialized]
	public int[] zhuangTaiDateShuZu;
	public static ZhuangTaiDate instance;

	private string runZhuangTaiStr = "runZhuangTaiStr";
	
	void Awake () {
		instance = this;
		zhuangTaiDateShuZu = new int[10];
	}
	
	// Use this for initialization
	void Start () {
	
		runZhuangTai = PlayerPrefs.GetString(runZhuangTaiStr,"0_0_0_0_0_0_0_0_0_0");
	}
	
	/// <summary>
	/// 保存数据
	/// </summary>
	public void  SaveDate()
	{


		// Slot 0 is taken from FenshuData's current multiplier instead of the array; slots 1–9
		// follow, giving a string like "3_250_..._790".
		runZhuangTai = FenshuData.instance.beishu.ToString();
		for (int i = 1;i<zhuangTaiDateShuZu.Length ;i++)
		{
			
			runZhuangTai = runZhuangTai+"_"+zhuangTaiDateShuZu[i];


		}


		PlayerPrefs.SetString(runZhuangTaiStr,runZhuangTai);


	}

	public int[] GetDate()
	{
		for (int i = 0;i < zhuangTaiDateShuZu.Length;i++)
		{
			
			// Works only after Start, and the string needs at least ten parts, or indexing throws.
			zhuangTaiDateShuZu[i] = int.Parse(runZhuangTai.Split('_')[i]);

		}
		return zhuangTaiDateShuZu;
	}

}
