/*
 * Drives the end-of-run screens. GameOver opens a revive panel whose slider drains over 3.5 s;
 * when time runs out, Update hides the panel and shows the results. GameWon shows the results at
 * once and may unlock the next level. Result widgets start at x = 300 and tween back one after
 * another to the positions recorded in Awake.
 */
using UnityEngine;

public class GameOverData : MonoBehaviour {

	public GameObject guiOverObj;
	public GameObject guiFuhuoObj;
	public GameObject runGUI;
	
	// 复活倒计时显示条
	public UISlider fuhuoSlider;

	public static GameOverData instance;

	// 游戏结束以后，以下UI依次显示出来
	public GameObject[] showEffectSprite;

	// 显示效果初始位置
	private Vector3[] showeffectPosRaw;

	// 显示效果开始的Pos
	private Vector3[] beginShowEffect;

	// 判断现在是否游戏结束了
	[HideInInspector]
	public bool overNow;

	// 记录复活进行时游戏开始后的时间
	[HideInInspector]
	public float timeNow;

	private float timePlus5;

	private float sliderRate;

	private float ratePlusTime = 3.5f;




	void Awake () {
		instance = this;

		guiFuhuoObj.SetActive(false);

		showeffectPosRaw = new Vector3[showEffectSprite.Length];
		beginShowEffect = new Vector3[showEffectSprite.Length];
		for (int i = 0;i < showEffectSprite.Length;i++)
		{
			showeffectPosRaw[i] = showEffectSprite[i].transform.localPosition;


			beginShowEffect[i] = showeffectPosRaw[i];
			// Only x changes, so each widget slides horizontally back to its recorded position.
			beginShowEffect[i].x = 300;
		}

		InitPos();

	}

	void Update () {
	
		if(overNow)
		{
			// overNow stays true for the whole countdown, and GameOver ignores repeat calls until
			// it clears.
			if(Time.time > timePlus5)
			{
				overNow = false;
				guiFuhuoObj.SetActive(false);
				ShowOverObj();
			}
			else
			{
				fuhuoSlider.value -= Time.deltaTime*sliderRate;
			}
		}
	}


  
    public void GameOver()
    {
		
		InitPos();
		if(! overNow)
		{


			overNow = true;
			timeNow = Time.time;
			timePlus5 = timeNow + ratePlusTime;
			guiFuhuoObj.SetActive(true);

			fuhuoSlider.value =1;
			// The drain rate is 1 / 3.5 ≈ 0.286 per second, so the slider reaches about 0 just as
			// timePlus5 passes.
			sliderRate = fuhuoSlider.value/ratePlusTime;
				


			ShowJieShu();

		}

    }

	public void GameWon()
	{
		InitPos();
		ShowOverObj();
		ShowJieShu();


		// Unlocks only when the finished task equals maxLevel, so replaying an earlier level
		// leaves maxLevel unchanged.
		if (TaskControl.instance.rightNowTask == ShijiDate.instance.maxLevel)
		{
			ShijiDate.instance.maxLevel++;
			ShijiDate.instance.SaveMaxLevel(ShijiDate.instance.maxLevel);
		}

	}

    void ShowOverObj()
    {
        FenshuData.instance.OverShow();

        ChengJiuDate.instance.JudgeDate();

		InitPos();
        guiOverObj.SetActive(true);
        runGUI.SetActive(false);
        SoundControl.instance.PlayBeginSound();
    }


	// 游戏结束以后，显示这些UI 
	public void ShowJieShu()
	{
		for(int i = 0; i < showEffectSprite.Length ;i ++)
		{
			// Tween durations are 0.5, 0.7, 0.9 s and so on, so later widgets arrive later.
			TweenPosition.Begin(showEffectSprite[i],  (i*0.2f) + 0.5f,  showeffectPosRaw[i]);
		}
		
		
	}

	public void InitPos()
	{
		for(int i = 0; i < showEffectSprite.Length ;i ++)
		{
			showEffectSprite[i].transform.localPosition = beginShowEffect[i];
		}
		
		
	}





}
