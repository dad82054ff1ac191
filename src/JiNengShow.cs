/*
 * Runs timers for six skill slots, each with an active flag and an end time measured in Time.time.
 * While slot 0 is active, Update collects every active bean in the three ObstaclIns lists that is
 * near the player. It credits each one through DataCost and takes it out of the pool. Slots 1, 2
 * and 4 clear their flag at their end time and call UIJinengShow.JinengShowMoveBack, and slot 1
 * also lowers DataCost.xiandouPlusTime. While a slot is running, its remaining whole seconds are
 * written into the matching UIJinengShow label.
 */
using UnityEngine;

public class JiNengShow : MonoBehaviour {
   //用来存储技能是否使用的, 一旦使用则开始计时并显示出UI
	[System.NonSerialized]
	public bool[] jinengShow;
	[System.NonSerialized]
	public float[] jinengShowTime;
	[System.NonSerialized]
	public float[] jinengShowTimeConst;
	public GameObject player;
	
	public static JiNengShow instance;
	float dis;
	void Awake()
	{
	   instance=this;
	}
	// Use this for initialization
	void Start () {
		// All flags start false, so Update does nothing until a caller sets a flag together with
		// its end time.
		jinengShow=new bool[6];
		jinengShowTime=new float[6]{10f,10f,10f,10f,10f,10f};
		jinengShowTimeConst=new float[6]{20f,20f,30f,10f,20f,0f};
	}
	
	// Update is called once per frame
	void Update () {
		// 10s once
		if(jinengShow[0])
		{
		   if(Time.time<jinengShowTime[0])
		   {
			if(ObstaclIns.Instance.xiandouInNow.Count>0)
			{
				for(int i=0;i<ObstaclIns.Instance.xiandouInNow.Count;i++)
				{
					if(ObstaclIns.Instance.xiandouInNow[i].activeSelf)
					{
						dis=(player.transform.position-ObstaclIns.Instance.xiandouInNow[i].transform.position).sqrMagnitude;
					// sqrMagnitude skips the square root; a limit of 20000 means a radius of about
					// 141 units.
					if(dis<20000)
					{
						DataCost.instance.PlusXianDou();
						DataCost.instance.SetXianDouUINum();
						RunPoolingSystem.Instance.RemoveInsObjOutofPool(ObstaclIns.Instance.xiandouInNow[i]);
						
						if(ObstaclIns.Instance.xiandouInNow.Contains(ObstaclIns.Instance.xiandouInNow[i]))
						{
						   ObstaclIns.Instance.xiandouInNow.Remove(ObstaclIns.Instance.xiandouInNow[i]);
						}
						else if(ObstaclIns.Instance.xiandouobjInSecond.Contains(ObstaclIns.Instance.xiandouInNow[i]))
						{
							ObstaclIns.Instance.xiandouobjInSecond.Remove(ObstaclIns.Instance.xiandouInNow[i]);
						}
						else if(ObstaclIns.Instance.xiandouobjInThird.Contains(ObstaclIns.Instance.xiandouInNow[i]))
						{
							ObstaclIns.Instance.xiandouobjInThird.Remove(ObstaclIns.Instance.xiandouInNow[i]);
						}
						else
						{
							Debug.LogError("仙豆不属于now 也不属于second 更不属于third，出错");
						}
					}
				   }
				}
			}
			if(ObstaclIns.Instance.xiandouobjInSecond.Count>0)
			{
				for(int i=0;i<ObstaclIns.Instance.xiandouobjInSecond.Count;i++)
				{
					if(ObstaclIns.Instance.xiandouobjInSecond[i].activeSelf)
					{
						dis=(player.transform.position-ObstaclIns.Instance.xiandouobjInSecond[i].transform.position).sqrMagnitude;
					if(dis<20000)
					{
						DataCost.instance.PlusXianDou();
						DataCost.instance.SetXianDouUINum();
						RunPoolingSystem.Instance.RemoveInsObjOutofPool(ObstaclIns.Instance.xiandouobjInSecond[i]);
						
						ObstaclIns.Instance.xiandouobjInSecond.Remove(ObstaclIns.Instance.xiandouobjInSecond[i]);
					}
					}
				}
			}
			if(ObstaclIns.Instance.xiandouobjInThird.Count>0)
			{
				for(int i=0;i<ObstaclIns.Instance.xiandouobjInThird.Count;i++)
				{
					if(ObstaclIns.Instance.xiandouobjInThird[i].activeSelf)
					{
						dis=(player.transform.position-ObstaclIns.Instance.xiandouobjInThird[i].transform.position).sqrMagnitude;
					if(dis<20000)
					{
						DataCost.instance.PlusXianDou();
						DataCost.instance.SetXianDouUINum();
						RunPoolingSystem.Instance.RemoveInsObjOutofPool(ObstaclIns.Instance.xiandouobjInThird[i]);
						
						ObstaclIns.Instance.xiandouobjInThird.Remove(ObstaclIns.Instance.xiandouobjInThird[i]);
					}
				  }
				}
			}
			  // The int cast drops the fraction, so 7.9 s left shows as "7".
			  UIJinengShow.instance.jinengShowTime[0].text=((int)(jinengShowTime[0]-Time.time)).ToString();
		   }
		   else
		   {
			    jinengShow[0]=false;
			   UIJinengShow.instance.JinengShowMoveBack(0);
		   }
		}
		if(jinengShow[1])
		{
			
			if(Time.time>=jinengShowTime[1])
		   {
				// The end check uses >=, so the rate drops in the first frame at or after the end
				// time, and the flag is cleared in that same frame.
				DataCost.instance.xiandouPlusTime--;
				jinengShow[1]=false;
				UIJinengShow.instance.JinengShowMoveBack(1);
		   }
			else
			{
				UIJinengShow.instance.jinengShowTime[1].text=((int)(jinengShowTime[1]-Time.time)).ToString();
			}
		}
		if(jinengShow[2])
		{
			if(Time.time>=jinengShowTime[2])
		   {
			   jinengShow[2]=false;
			   UIJinengShow.instance.JinengShowMoveBack(2);
		   }
			else
			{
			UIJinengShow.instance.jinengShowTime[2].text=((int)(jinengShowTime[2]-Time.time)).ToString();
			}
		}
	   if(jinengShow[3])
		{
			// Slot 3 has no end check in this method, so only its countdown text is written while
			// its flag is set.
			UIJinengShow.instance.jinengShowTime[3].text=((int)(jinengShowTime[3]-Time.time)).ToString();
		}
		if(jinengShow[4])
		{
			
			if(Time.time>=jinengShowTime[4])
		   {
			   jinengShow[4]=false;
			   UIJinengShow.instance.JinengShowMoveBack(4);
		   }
			else
			{
			UIJinengShow.instance.jinengShowTime[4].text=((int)(jinengShowTime[4]-Time.time)).ToString();
			}
		}
	}
}
