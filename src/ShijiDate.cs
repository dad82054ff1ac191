/*
 * Holds world state: the current world index, a world-unlock count and the highest unlocked level.
 * The unlock count and the highest level persist in PlayerPrefs under separate keys. Awake sets
 * the static instance and the five-entry shijieXianDou table, and Start loads the unlock count.
 */
using UnityEngine;

public class ShijiDate : MonoBehaviour {



    #region 减速仙豆或加速仙豆的控制参数
    [HideInInspector]
    public int[] shijieXianDou;
    #endregion

    #region 世界解锁
    [System.NonSerialized]
    public int jiesuoShiJieNum;

    public static ShijiDate instance;

    [System.NonSerialized]
    public int shijieNow = 0;
    [System.NonSerialized]
    public int runShijieAll = 0;

	public int maxLevel;
	public int rightNowLevel;

    private string shijieJieSuo = "shijieJieSuo";
    #endregion

	void Awake () {
		
        instance = this;
        
		shijieXianDou = new int[] { 60000, 70000, 80000, 90000, 100000 };

       
	}

	// Use this for initialization
	void Start () {
		Getdate();
	}
    #region 世界解锁获取/保存数据

    public int Getdate()
    {
            jiesuoShiJieNum = PlayerPrefs.GetInt(shijieJieSuo, 0);

            return jiesuoShiJieNum;
    }

    public void SaveDate(int shiJieJieSuoNum)
    {
        jiesuoShiJieNum = shiJieJieSuoNum;
        PlayerPrefs.SetInt(shijieJieSuo, shiJieJieSuoNum);


    }
    #endregion


	#region 剧情模式


	/// <summary>
	/// Writes PlayerPrefs only, so callers must set maxLevel themselves, as GameOverData.GameWon
	/// does before calling this.
	/// </summary>
	public void SaveMaxLevel(int levelid)
	{
		PlayerPrefs.SetInt("maxlevel",levelid);
	}


	public int GetMaxLevel()
	{
		maxLevel = PlayerPrefs.GetInt("maxlevel",0);
		return maxLevel;
	}
	#endregion


}
