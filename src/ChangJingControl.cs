using UnityEngine;

/// <summary>
/// Tracks distance against world thresholds, unlocks and cycles worlds, and drives the progress
/// bar, item panel, fog effect and bean-rich stretches from one Update.
/// </summary>
public class ChangJingControl : MonoBehaviour {
	
	public static ChangJingControl instance;
	
	// the change when one Jiesuo one shijie
	int[] jiesuoMishu;
	[System.NonSerialized]
	public int[] jiesuoMishuAlready;
	public UISlider progressBar;
	public GameObject changjingGUI;
	public GameObject daojuChooseButtons;
	private bool showTime;
	private float timeshow;
	private Vector3 posbegin;
	private Vector3 posEnd;
	private bool progressShow;// show the progress to the next world
	//show the daoju to choose
	[System.NonSerialized]
	public float daojuShowTime;
	private bool daojuShow;
	private float daojuComeBack;
	public GameObject[] daojuButtons;
	private Vector3[] posNews;
	private Vector3[] posRaws;
	// the change one world the feel change
	public GameObject effectObj;
	public GameObject effectParticleObj;
	public Color[] effectColor;
	public ParticleSystem effectParticle;
	private float lastWorldMiShu;
	[System.NonSerialized]
	public float[] effectShowDis=new float[4];
	public Material[] allmats;
	public Material[] allmatsHoloType;
	float[] allxiandouComeOut=new float[4];
	int showEffect=-1;
	int prograssMishuAlready;
	public Material partiMat;
	// prograss show progress 1 time per 1 miao
	float showProgressTime=0;
	Color effectChangeTime;
	void Awake()
	{
		instance=this;
	}
	// Use this for initialization
	void Start () {
		// 2x ; 4x; 6x; 8x; 10x
	 	jiesuoMishu=new int[]{2400,4800,7200,9600,12000};
	   // One entry per world index 0..5; each entry is raised by 14400 when that world is passed,
	   // so the next lap of the same world ends 14400 further on, e.g. 2400 then 16800.
	   jiesuoMishuAlready=new int[]{2400,4800,7200,9600,12000,14400};
		// The first progress bar pop-up waits 30 seconds after start.
		showProgressTime=Time.time+30;
	 posbegin=progressBar.gameObject.transform.localPosition;
		posEnd=posbegin;
		// The bar slides 100 units down into view and back up to posbegin.
		posEnd.y-=100;
		changjingGUI.SetActive(false);
		// daoju move to the good pos
		posNews=new Vector3[daojuButtons.Length];
		posRaws=new Vector3[daojuButtons.Length];
		// daojuButtons must hold at least 6 entries, since Update tweens indices 0..5 without
		// checking Length.
		for(int i=0;i<daojuButtons.Length;i++)
		{
			posRaws[i]=daojuButtons[i].transform.localPosition;
			posNews[i]=posRaws[i];
			posNews[i].y-=100;
		}
		
		effectShowDis=new float[4];
		effectChangeTime=Color.gray;
	}
	
	// Update is called once per frame
	void Update () {
		// if in the change  cao
		if(GameStateControl.Instance.mGameState== GameStateControl.GameState.gameRunning)
		{
			// welcome to change one change world
			if(Time.time>showProgressTime)
			{
				// Shown every 30 seconds for 5 seconds.
				showProgressTime=Time.time+30;
				timeshow=Time.time+5;
				TweenPosition.Begin(progressBar.gameObject,1,posEnd);
				progressShow=true;
			}
			if(progressShow)
			{
				// right value
				prograssMishuAlready=jiesuoMishuAlready[ShijiDate.instance.shijieNow];
				// the prograss disapper one by one
				progressBar.value=1/(prograssMishuAlready-lastWorldMiShu)*(FenshuData.instance.this_Mishu-lastWorldMiShu);
				
				if(Time.time>timeshow)
				{
					// show the prograss of today and tomorrow
					progressShow=false;
					TweenPosition.Begin(progressBar.gameObject,1,posbegin);
					
				}
			}
			// At most 5 unlocks; jiesuoMishu has exactly 5 entries, so this guard keeps the index
			// in range.
			if(ShijiDate.instance.jiesuoShiJieNum<5)
			{
				// Unlocking only happens while running in the newest unlocked world.
				if(ShijiDate.instance.shijieNow==ShijiDate.instance.jiesuoShiJieNum)
			   {
				if(FenshuData.instance.this_Mishu>=jiesuoMishu[ShijiDate.instance.jiesuoShiJieNum])
				{
					JieSuoNextWorld();
				}
				}
			}
			// Leaving a world: the same frame can also advance after an unlock, because the unlock
			// sets shijieNow to the new world whose threshold is checked here.
			if(ShijiDate.instance.shijieNow<=ShijiDate.instance.jiesuoShiJieNum)
			{
				if(FenshuData.instance.this_Mishu>=jiesuoMishuAlready[ShijiDate.instance.shijieNow])
				{
				lastWorldMiShu=jiesuoMishuAlready[ShijiDate.instance.shijieNow];
				jiesuoMishuAlready[ShijiDate.instance.shijieNow]+=14400;
				ShijiDate.instance.shijieNow++;
				ShijiDate.instance.runShijieAll++;
				// After the last unlocked world the run wraps back to world 0.
				if(ShijiDate.instance.shijieNow>ShijiDate.instance.jiesuoShiJieNum)
				{
					// quan 5zhong shi jie jun zou guo 1 bian
					ShijiDate.instance.shijieNow=0;
				}
				ObstaclIns.Instance.SetGatePos();
				}
			}
			// daoju choose panel 
			if(Time.time>daojuShowTime)
			{
				// The item panel pops up every 140 seconds and stays 8 seconds; daojuShowTime
				// starts at 0, so the first pop-up comes on the first running frame.
				daojuShowTime=Time.time+140;
				// new positions the come back positions
				daojuComeBack=Time.time+8;
				for(int i=0;i<6;i++)
				{
					TweenPosition.Begin(daojuButtons[i],0.2f,posNews[i]);
				}
				daojuShow=true;
			}
			if(daojuShow)
			{
				// come back
				if(Time.time>daojuComeBack)
				{
					// move back
					for(int i=0;i<6;i++)
				   {
					    TweenPosition.Begin(daojuButtons[i],0.8f,posRaws[i]);
				      }
						daojuShow=false;
				}
			}
			
			// change the my effects
			if(FenshuData.instance.this_Mishu<effectShowDis[2])
			{
				if(FenshuData.instance.this_Mishu<effectShowDis[1])
				{
					if(FenshuData.instance.this_Mishu>effectShowDis[0])
					{
					ShowShowEffect();
					}
				}
				else
				{
					HideShowEffect();
				}
			}
			else
			{
				if(FenshuData.instance.this_Mishu>effectShowDis[3])
				{
					HideShowEffect();
				}
				else
				{
				ShowShowEffect();
				}
			}
			// Bean-rich between 45% and 50% and between 85% and 90% of the stretch, turned off
			// from 50% to 85% and after 90%.
			if(FenshuData.instance.this_Mishu<allxiandouComeOut[2])
			{
				if(FenshuData.instance.this_Mishu<allxiandouComeOut[1])
				{
					if(FenshuData.instance.this_Mishu>allxiandouComeOut[0])
					{
					ShowALotXiandou();
					}
				}
				else
				{HideALotXiandou();}
			}
			else
			{
				if(FenshuData.instance.this_Mishu>allxiandouComeOut[3])
				{
					HideALotXiandou();
				}
				else
				{
				ShowALotXiandou();
				}
			}
			
		}
	}
	
	/// <summary>
	/// showEffect must already be set by CaculateTheEffectShowMiShu; at -1 the color lookup throws.
	/// </summary>
	void ShowShowEffect()
	{
		effectParticle.startColor=effectColor[showEffect];
		effectParticleObj.transform.parent=effectObj.transform;
		effectParticleObj.transform.localPosition=Vector3.zero;
		partiMat.color=effectColor[showEffect];
		RenderSettings.fogColor=effectColor[showEffect];
		RenderSettings.fog=true;
	}
	void HideShowEffect()
	{
		effectParticleObj.transform.parent=null;
		effectParticleObj.transform.position=Vector3.zero;
		RenderSettings.fog=false;
	}
	void ShowALotXiandou()
	{
		ObstaclIns.Instance.showTengMan=false;
		ObstaclIns.Instance.douziShuliang=10;
		// One bean spacing step per bean, 1/10 = 0.1.
		ObstaclIns.Instance.xiandouDisRate=1f/ObstaclIns.Instance.douziShuliang;
		ObstaclIns.Instance.ResumeFuhuo();
	}
	void HideALotXiandou()
	{
	    ObstaclIns.Instance.showTengMan=true;
		ObstaclIns.Instance.douziShuliang=2;
	}
	/// <summary>
	/// Recomputes the effect and bean-rich distances for the current world. Call it after shijieNow
	/// or lastWorldMiShu change, since Update only reads the stored values. Example: last 2400,
	/// target 4800 gives 3000, 3480, 3960, 4440.
	/// </summary>
	public void CaculateTheEffectShowMiShu()
	{
		effectShowDis[0]=lastWorldMiShu+(jiesuoMishuAlready[ShijiDate.instance.shijieNow]-lastWorldMiShu)*0.25f;
		effectShowDis[1]=lastWorldMiShu+(jiesuoMishuAlready[ShijiDate.instance.shijieNow]-lastWorldMiShu)*0.45f;
		effectShowDis[2]=lastWorldMiShu+(jiesuoMishuAlready[ShijiDate.instance.shijieNow]-lastWorldMiShu)*0.65f;
		effectShowDis[3]=lastWorldMiShu+(jiesuoMishuAlready[ShijiDate.instance.shijieNow]-lastWorldMiShu)*0.85f;
		
		allxiandouComeOut[0]=effectShowDis[1];
		allxiandouComeOut[1]=lastWorldMiShu+(jiesuoMishuAlready[ShijiDate.instance.shijieNow]-lastWorldMiShu)*0.5f;
		allxiandouComeOut[2]=effectShowDis[3];
		allxiandouComeOut[3]=lastWorldMiShu+(jiesuoMishuAlready[ShijiDate.instance.shijieNow]-lastWorldMiShu)*0.9f;
		effectChangeTime.a=0;
		if(showEffect==-1)
		{
			showEffect=ShijiDate.instance.shijieNow;
		}
		else
		{
		   // On a world change the old effect is torn down right away, so fog and particles of the
		   // previous world do not linger into the new one.
		   if(showEffect!=ShijiDate.instance.shijieNow)
		   {
			effectParticleObj.transform.parent=null;
			effectParticleObj.transform.position=Vector3.zero;
			RenderSettings.fog=false;
			showEffect=ShijiDate.instance.shijieNow;
		   }
		}
	}
	/// <summary>
	/// A new run starts from distance 0, so the thresholds, the last world's distance and the
	/// count of worlds passed start over as Start set them.
	/// </summary>
	public void BeginClearThisDate()
	{
		jiesuoMishuAlready=new int[]{2400,4800,7200,9600,12000,14400};
		lastWorldMiShu=0;
		ShijiDate.instance.runShijieAll=0;
	}
	void JieSuoNextWorld()
	{
	    // The unlocked world starts where the current threshold was, so the progress bar restarts
	    // from zero; the world left ends 14400 further on in its next lap, as in Update.
	    lastWorldMiShu=jiesuoMishuAlready[ShijiDate.instance.shijieNow];
		jiesuoMishuAlready[ShijiDate.instance.shijieNow]+=14400;
		ShijiDate.instance.jiesuoShiJieNum++;
		ShijiDate.instance.shijieNow=ShijiDate.instance.jiesuoShiJieNum;
		ShijiDate.instance.SaveDate(ShijiDate.instance.jiesuoShiJieNum);
		ObstaclIns.Instance.SetGatePos();
	}
}
