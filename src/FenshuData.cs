/*
 * Tracks a run's score and distance and redraws both labels every frame while GameStateControl
 * reports gameRunning. Distance grows ten per second of run time, minus revive time, plus bonuses
 * from three skills flagged in JiNengShow. Score is a flat bonus plus distance times the
 * multiplier raised by skill 2's level. Score, distance and multiplier persist in PlayerPrefs
 * under keys from DataControl. BeginClearThisDate resets the counters before a run, and OverShow
 * pushes the results into the end labels and into ZhuangTaiDate's statistics.
 */
using UnityEngine;
using System;

public class FenshuData : MonoBehaviour {

    public static FenshuData instance;
		


    #region 分数宝石的数字设置

    /// <summary>
    /// Subtracting this value and fuhuoTimeTotal from Time.time gives the seconds that count toward
    /// distance. This class only reads both fields.
    /// </summary>
    [HideInInspector]
    public float timeBeginRun;

    // 复活时间的总和
    [HideInInspector]
    public float fuhuoTimeTotal;

    [HideInInspector]
    public int this_Fenshu;

    [HideInInspector]
    public int this_Mishu;

    public UILabel fenshuUI;

    public UILabel mishuUI;
    #endregion
    #region 游戏结束后各种的数据界面

    public UILabel overFenshuUI;

    public UILabel overMishuUI;

    public UILabel overBeiShuUI;
    #endregion

	#region 记录技能1的分数总和
	/// <summary>
	/// While a skill flag is on, its bonus equals its stored total plus a per-second amount since
	/// its start time. This class reads those totals and start times but never assigns them.
	/// </summary>
	[NonSerialized]
	public int daojuFenshuTemp;
	[NonSerialized]
	public float fenshuTimeNow;
	[NonSerialized]
	public int totalDaojuFenshuNum;

	[NonSerialized]
	public int daojuMiShuTemp;
	[NonSerialized]
	public float mishuTimeNow;
	[NonSerialized]
	public int totalMiShuNum;
	
	[NonSerialized]
	public int daojuPaoMinShuTemp;
	[NonSerialized]
	public float daojuPaoMinShuTimeNow;
	[NonSerialized]
	public int totalDaojuPaoNum;
	#endregion

    [HideInInspector]
    public int beishu =1;
	/// <summary>
	/// Points per second for distance and for the two bonuses that use it.
	/// </summary>
	private int mutiplyNum = 10;




	void Awake () {
		instance =  this;
	}

    /// <summary>
    /// 获取状态1
    /// </summary>
    /// <returns></returns>
    public int GetFenshu()
    {
        // Also overwrites the live this_Fenshu with the stored value.
        this_Fenshu = PlayerPrefs.GetInt(DataControl.GetInstance().fenshu_CunChu_Name,DataControl.GetInstance().fenshuNum_Default);
        return this_Fenshu;

    }
    
    /// <summary>
    /// 设置状态1
    /// </summary>
    public void SetFenshu()
    {
		PlayerPrefs.SetInt(DataControl.GetInstance().fenshu_CunChu_Name, this_Fenshu);
    }

    /// <summary>
    /// 获取状态2
    /// </summary>
    /// <returns></returns>
    public int GetMiShu()
    {
        this_Mishu = PlayerPrefs.GetInt(DataControl.GetInstance().mishu_CunChu_Num, DataControl.GetInstance().mishuNum_Default);
        return this_Mishu;

    }
    
    /// <summary>
    /// 设置状态2
    /// </summary>
    public void SetMiShu()
    {
		PlayerPrefs.SetInt(DataControl.GetInstance().mishu_CunChu_Num,this_Mishu);
    }

    /// <summary>
    /// 获取倍数
    /// </summary>
    /// <returns></returns>
    public int GetBeiShu()
    {
        beishu = PlayerPrefs.GetInt(DataControl.GetInstance().beishu_CunChu_Num,DataControl.GetInstance().beishuNum_Default);
        return beishu;
    }

    public void SetBeiShu()
    {
        PlayerPrefs.SetInt(DataControl.GetInstance().beishu_CunChu_Num, beishu);


    }



  

    // Update is called once per frame
    void Update()
    {
        if (GameStateControl.Instance.mGameState == GameStateControl.GameState.gameRunning)
        {

			// Each bonus is recomputed only while its flag is on, so it keeps its last value after
			// the flag turns off.
			if(JiNengShow.instance.jinengShow[2])
			daojuFenshuTemp = totalDaojuFenshuNum + (int)((Time.time - fenshuTimeNow) * mutiplyNum);


			if(JiNengShow.instance.jinengShow[4])
			
			daojuMiShuTemp = totalMiShuNum + (int)((Time.time-mishuTimeNow)*mutiplyNum);
			

			
			if(JiNengShow.instance.jinengShow[3])
			daojuPaoMinShuTemp = totalDaojuPaoNum + (int)(Time.time - daojuPaoMinShuTimeNow)*100;

			// For example, 30 s since the start with 5 s of revive time gives (30 - 5) * 10 = 250
			// distance before bonuses.
			this_Mishu = daojuPaoMinShuTemp+ daojuMiShuTemp +(int)((Time.time - timeBeginRun - fuhuoTimeTotal) * mutiplyNum);
			// Only distance is multiplied, by the multiplier plus skill 2's level; the score bonus is
			// added flat, e.g. 250 distance at multiplier 3, skill 2 at level 0, with 40 bonus gives 790.
			this_Fenshu = daojuFenshuTemp + this_Mishu * (beishu + JiNengDate.instance.rightNowJiNengDengji[2]); 
            fenshuUI.text = this_Fenshu.ToString();
            mishuUI.text = this_Mishu.ToString();
        }
    }

    public void BeginClearThisDate()
    {
        this_Fenshu = 0;
        this_Mishu = 0;
		// Reloads the saved multiplier so the new run scores with it.
		beishu = GetBeiShu();
    }
    public void OverShow()
    {
        overFenshuUI.text = this_Fenshu.ToString();
        overMishuUI.text = this_Mishu.ToString();
        overBeiShuUI.text = beishu.ToString();


        // GetDate refreshes the array from ZhuangTaiDate's stored string before the update. Slot 0
        // takes the multiplier, slots 1 and 4 keep the best distance and score, slot 5 is
        // incremented once per call, and slots 6 and 9 accumulate distance and score.
        ZhuangTaiDate.instance.GetDate();
        ZhuangTaiDate.instance.zhuangTaiDateShuZu[0]= beishu;
        if (ZhuangTaiDate.instance.zhuangTaiDateShuZu[1] < this_Mishu)
        {
            ZhuangTaiDate.instance.zhuangTaiDateShuZu[1] = this_Mishu;
        }
        if (ZhuangTaiDate.instance.zhuangTaiDateShuZu[4] < this_Fenshu)
        {
            ZhuangTaiDate.instance.zhuangTaiDateShuZu[4] = this_Fenshu;
        }

        ZhuangTaiDate.instance.zhuangTaiDateShuZu[5]++;
        ZhuangTaiDate.instance.zhuangTaiDateShuZu[6] += this_Mishu;
        ZhuangTaiDate.instance.zhuangTaiDateShuZu[9] += this_Fenshu;
        
        DataCost.instance.OverShow();


        



    }


	
}
