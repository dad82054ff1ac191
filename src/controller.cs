/*
 * Turns gamepad messages into menu navigation and steering for a UI built from GameObject buttons.
 * The three onController handlers parse space-separated strings into shared fields: keycode,
 * action and stick x. Update reads these fields once per frame. It gives the exit dialog first
 * claim on input, then the fuhuo button, then the handler for the current GameStateControl state,
 * then whichever of the jiangli, daoju, shangdian and meiyouInfo panels are active. Selection is
 * shown by reparenting pointObj, or pointObj2 for shop item lists, under the chosen button, and a
 * press reaches that button as SendMessage("OnClick"). Handlers set action to ACTION_NONE once
 * they act, so one press moves or clicks only once.
 */
using UnityEngine;
using System;

public class controller : MonoBehaviour {
	
	/// <summary>
	/// A key counts as pressed only while action equals ACTION_PRESSED. Handlers write ACTION_NONE
	/// after acting so the same message isn't handled again next frame. Start sets action to 0,
	/// which matches neither constant.
	/// </summary>
	private const int ACTION_PRESSED = 1;
	private const int ACTION_NONE = 2;
	private const int KEY_UP = 19;
	private const int KEY_DOWN = 20;
	private const int KEY_LEFT = 21;
	private const int KEY_RIGHT = 22;
	private const int KEY_B = 97;
	private const int KEY_X = 99;
	private const int KEY_SELECT = 109;
	
	private int playerOrder;
	/// <summary>
	/// keycode and action hold the latest key message until another message arrives or a handler
	/// overwrites action. Key-up messages write both fields too, with whatever action value they
	/// carry.
	/// </summary>
	private int action;
	private int keycode;
	/// <summary>
	/// Stick axes from onControllerStickEvent. Only x is read, by RunningStateControl, and it keeps
	/// its last value between messages.
	/// </summary>
	private double x;
	private double y;
	
		
	
	/// <summary>
	/// Selection arrow for the main lists. Each move reparents it under the chosen button and
	/// resets its local position to zero and its scale to one, so it sits on that button.
	/// </summary>
	public GameObject pointObj;
	//中间目录关卡选择
	public GameObject[] beginbuttons;
	//结束界面
	public GameObject[] jieshuButtonObj;
	//用来重新开始
	public UIBeginButton firstDatenum;
	
	public GameObject fuhuo;
	
	/// <summary>
	/// Set while the meiyouInfo dialog has hidden fuhuo, so Update can show fuhuo again once both
	/// meiyouInfo and the shop panel are closed.
	/// </summary>
	private bool fuhuoActiveFalseByMeiyouInfo=false;
	
	
	
	/// <summary>
	/// Each index field is a position in its matching button array. Each maxLength field holds that
	/// array's Length - 1, set in Start, as its clamp or wrap limit.
	/// </summary>
	private int pointIndex;
	private int maxLengthTypeOne;
	private int jieshuIndex;
	private int maxLengthTypeTwo;
	public GameObject jiangliObj;
	public GameObject[] jiangliObjButtonList;
	private int maxLengthTypeThree;
	private int jiangliObjIndex;
	//商店界面
	public GameObject shangdianObj;
	public GameObject[] shangdianButtonList;
	public GameObject[] shangdianDaojuList;
	private int shangdianDaojuIndex;
	public UIScrollView daojuUIScrollView;
	public GameObject[] shijieList;
	public GameObject[] jinbiList;
	private int jinbiIndex;
	public GameObject[] jinengList;
	private int jinengIndex;
	public UIScrollView jinengScrollView;
	public UIScrollView chengjiuScrollView;
	private int maxShangDian;
	private int shangdianObjIndex;
	//道具界面
	public GameObject daojuObj;
	public GameObject[] daojuList;
	private int maxDaoju;
	private int daojuObjIndex;
	//暂停界面
	public GameObject zanting;
	public GameObject[] zantingObj;
	private GameObject[] duihaoObjs;
	//退出界面
	public GameObject tuichuObj;//是从退出界面对应的目录界面
	public GameObject[] tuichuButtons;
	//没有信豆的对话框相关
	public GameObject meiyouInfo;
	public GameObject meiyouButton;
	
	//商店选中的道具
	public GameObject[] daojuObjSelfActive;
	//用户在选中商店内的内容后有时候会使界面移动而不能完整的显示，这时候需要重置界面
	private UnityEngine.Vector2[] clipOffsetRaw;
	public UIPanel[] mUIPanelRaw;
	/// <summary>
	/// Local positions of the same panels, saved in Start and restored together with the clip
	/// offsets by InitPanelOffset.
	/// </summary>
	private UnityEngine.Vector3[] transRaw;
	
	public UILabel muilabe;
	
	
	//一次初始化动作
	private bool jindanFirst = false;
	private bool daojufirstShow = false;
	private bool shangdianShow = false;
	/// <summary>
	/// Set to true on every frame the exit dialog is closed, and cleared in the frame SELECT opens
	/// it. The rest of that frame then skips the fuhuo button and the state handlers, so the same
	/// press drives nothing else.
	/// </summary>
	private bool tuichuShow = false;
	private bool fuhuoShow = false;
	
	
	/// <summary>
	/// Selected button in the exit dialog; reset to 0 each time the dialog opens.
	/// </summary>
	private int tuichupointIndex ;
	/// <summary>
	/// Second arrow for the item list inside the current shop tab, moved independently of pointObj.
	/// </summary>
	public GameObject pointObj2;
	
	/// <summary>
	/// While set, a SELECT press only clears it instead of opening the exit dialog.
	/// </summary>
	public bool buyThingNow=false;
	
	private bool showtest=false;
	
	private int mynmae=0;
	
	/// <summary>
	/// Set true on every gameBegin or gameRunning frame. The first gameOver frame sees it true,
	/// places the arrow on the first end-screen button and clears it, so this happens once per game
	/// over.
	/// </summary>
	private bool overShowNow;

	// Use this for initialization
	
	void Start () {
		
		// Snapshot each panel's clip offset and local position so InitPanelOffset can return a
		// scrolled list to its starting view.
		clipOffsetRaw = new UnityEngine.Vector2[mUIPanelRaw.Length];
		transRaw = new UnityEngine.Vector3[mUIPanelRaw.Length];
		
		for(int i = 0; i < mUIPanelRaw.Length; i++)
		{
			clipOffsetRaw[i] = mUIPanelRaw[i].clipOffset;
			transRaw[i] = mUIPanelRaw[i].transform.localPosition;
		}
		// Highest valid index of each list, used as the upper clamp or wrap point; an empty array
		// gives -1.
		maxLengthTypeOne = beginbuttons.Length-1;
		maxLengthTypeTwo = jieshuButtonObj.Length-1;
		maxLengthTypeThree = jiangliObjButtonList.Length-1;
		maxShangDian = shangdianButtonList.Length -1;
		maxDaoju = daojuList.Length-1;
		maxZanting = zantingObj.Length -1;
		
		// pointIndex is still 0 here, so the arrow starts on the first menu button.
		ChangePointPos();	
		tuichuObj.SetActive(false);
		action = 0;
		
		pointObj2.SetActive(false);
	}
	
	
	/// <summary>
	/// Shop tab for which pointObj2 was last set up; it can reach 5. When ShangdianControl finds a
	/// different tab selected, it resets that tab's item index and arrow.
	/// </summary>
	int tempShangDianIndex=0;//0代表第一个，1代表第二个，2代表第三个，3代表第四个，4代表第五个
	/// <summary>
	/// Selected row of shangdianDaojuList, clamped to 0..5 by BuyDaojuControl.
	/// </summary>
	int daojuBuyIndex=0;
	
	/// <summary>
	/// Next world entry to buy. It advances only after a successful purchase and is not reset when
	/// the tab changes, so pointObj2 returns to it.
	/// </summary>
	int shijieIndex=0;
	
	/// <summary>
	/// Highest index of zantingObj, set in Start.
	/// </summary>
	int maxZanting;
	
	int zantingIndex;
	// Update is called once per frame
	void Update () {
		muilabe.text = "kycode  "+keycode;
		// While the exit dialog is open it takes all input. LEFT steps forward and RIGHT steps
		// back through its buttons, both wrapping at the ends: with 2 buttons at index 1, LEFT
		// gives 2, which wraps to 0.
		if(tuichuObj.active)//选到退出界面时会对应移植目录页面
		{
			if(action==ACTION_PRESSED)
			{
				switch(keycode)
				{
				case KEY_LEFT:
					tuichupointIndex ++;
					if(tuichupointIndex >= tuichuButtons.Length)
					{
						tuichupointIndex = 0;
					}
					pointObj.transform.parent = tuichuButtons[tuichupointIndex].transform;
					pointObj.transform.localPosition = Vector3.zero;
					pointObj.transform.localScale = Vector3.one;
					action = ACTION_NONE;
					break;
				case KEY_RIGHT:
					tuichupointIndex --;
					if(tuichupointIndex < 0)
					{
						tuichupointIndex = tuichuButtons.Length - 1;
					}
					pointObj.transform.parent = tuichuButtons[tuichupointIndex].transform;
					pointObj.transform.localPosition = Vector3.zero;
					pointObj.transform.localScale = Vector3.one;
					action = ACTION_NONE;
					break;
				case KEY_X:
					// timeScale returns to 1 before the click, undoing the pause set when the
					// dialog opened.
					Time.timeScale = 1;
					action = ACTION_NONE;
					tuichuButtons[tuichupointIndex].SendMessage("OnClick");
					break;	
				}
				
			}
		}
		else
		{
			tuichuShow = true;
			//显示这个退出界面时会暂停游戏
			if(action == ACTION_PRESSED && keycode == KEY_SELECT)
			{
				// SELECT either clears a pending buyThingNow, or opens the exit dialog with the
				// arrow on its first button and the game paused through timeScale 0.
				if(buyThingNow)
				{
					buyThingNow =false;
					action = ACTION_NONE;
				}
				else if(tuichuShow)
				{
					action = ACTION_NONE;
					tuichuObj.SetActive(true);
					tuichupointIndex = 0;
					pointObj.transform.parent = tuichuButtons[0].transform;
					pointObj.transform.localPosition = Vector3.zero;
					pointObj.transform.localScale = Vector3.one;
					pointObj.SetActive(true);
					Time.timeScale = 0;
					tuichuShow = false;
				}
			}
			// While fuhuo is shown and no meiyouInfo dialog covers it, the arrow sits on fuhuo and
			// X clicks it. The state handlers and panel blocks below are skipped for that frame.
			if(fuhuo.activeSelf&&tuichuShow&&!meiyouInfo.activeSelf)
			{
				pointObj.transform.parent = fuhuo.transform;
				pointObj.SetActive(true);
				pointObj.transform.localPosition = Vector3.zero;
				pointObj.transform.localScale = Vector3.one;
				if(action == ACTION_PRESSED)
				{
					switch(keycode)
					{
					case KEY_X:
						FuhuoButtonClick();
						break;
					}
				}
				
			}
			else
			{
			switch(GameStateControl.Instance.mGameState)
			{
			case GameStateControl.GameState.gameBegin:
				// Menu input waits until none of the jiangli, daoju or shop panels was shown on
				// the last frame and the exit dialog did not just open.
				if(jindanFirst&&daojufirstShow&&shangdianShow&&tuichuShow)
				{
					
					BeginStateControl();
				}
				overShowNow = true;
				break;
			case GameStateControl.GameState.gameRunning:
				if(tuichuShow)
				{
					RunningStateControl();
				}
				overShowNow = true;
				break;
			case GameStateControl.GameState.gameOver:
				if(overShowNow)
				{
					overShowNow = false;
					jieshuIndex = 0;
					pointObj.transform.parent = jieshuButtonObj[jieshuIndex].transform;
					pointObj.transform.localPosition = Vector3.zero;
					pointObj.transform.localScale = Vector3.one;
					pointObj.SetActive(true);
					
				}
				
				if(tuichuShow)
				{
					OverStateControl();
				}
				
				break;
			}
			// The first frame jiangliObj is active, the arrow moves to its first button.
			// jindanFirst turns true again only once the panel hides.
			if(jiangliObj.active)
			{
				if(jindanFirst)
				{
					jindanFirst = false;
					pointObj.transform.parent = jiangliObjButtonList[0].transform;
					pointObj.transform.localPosition = Vector3.zero;
					pointObj.transform.localScale =Vector3.one;
					pointObj.SetActive(true);
				}
				JindanControl();
			}
			else
			{
				jindanFirst = true;
			}
			
			if(daojuObj.active)
			{
				// daojuObj input is suspended while the shop was shown. daojufirstShow stays true
				// meanwhile, so the arrow is placed on the first item again once the shop closes.
				if(shangdianShow)
				{
					if(daojufirstShow)
					{
						daojufirstShow = false;
						pointObj.transform.parent = daojuList[0].transform;
						pointObj.transform.localPosition = Vector3.zero;
						pointObj.transform.localScale =Vector3.one;
						pointObj.SetActive(true);
					}
					DaojuControl();
				}
				else
				{
					daojufirstShow = true;
				}
			}
			else
			{
				daojufirstShow = true;
			}
			
			if(shangdianObj.active)
			{
				// Opening the shop puts pointObj on tab 0 and pointObj2 on the first item, and
				// resets daojuBuyIndex to match.
				if(shangdianShow)
				{
					shangdianShow = false;
					shangdianObjIndex = 0;
					pointObj.transform.parent = shangdianButtonList[shangdianObjIndex].transform;
					pointObj.transform.localPosition = Vector3.zero;
					pointObj.transform.localScale = Vector3.one;
					pointObj.SetActive(true);
					
					daojuBuyIndex = 0;
					
					pointObj2.transform.parent = shangdianDaojuList[daojuBuyIndex].transform;
					pointObj2.transform.localPosition = Vector3.zero;
					pointObj2.transform.localScale = Vector3.one;
					pointObj2.SetActive(true);
				}
				ShangdianControl();
			}
			else
			{
				shangdianShow = true;
			}
			
			// While meiyouInfo shows, pointObj2 sits on its button and fuhuo is hidden. Any key
			// press is consumed here, but only B acts.
			if(meiyouInfo.activeSelf)
			{
				pointObj2.transform.parent = meiyouButton.transform;
				pointObj2.transform.localPosition = Vector3.zero;
				pointObj2.transform.localScale = Vector3.one;
				
				pointObj2.SetActive(true);
				fuhuoActiveFalseByMeiyouInfo |= fuhuo.activeSelf;
				fuhuo.SetActive(false);
				
				if(action == ACTION_PRESSED)
				{
					action = ACTION_NONE;
					switch(keycode)
					{
					// B clicks the dialog button and jumps the shop to tab 1 with pointObj2 on the
					// first jinbi entry. tempShangDianIndex is set to 1 so ShangdianControl
					// doesn't redo that setup.
					case KEY_B:
						meiyouButton.SendMessage("OnClick");
						shangdianObjIndex = 1;
						pointObj.transform.parent = shangdianButtonList[shangdianObjIndex].transform;
						pointObj.transform.localPosition = Vector3.zero;
						pointObj.transform.localScale = Vector3.one;
						pointObj.SetActive(true);
						
						jinbiIndex = 0;
						pointObj2.transform.parent = jinbiList[jinbiIndex].transform;
						pointObj2.transform.localPosition = Vector3.zero;
						pointObj2.transform.localScale = Vector3.one;
						pointObj2.SetActive(true);
						
						tempShangDianIndex = 1;
						break;
					}
					
				}
			}
		}
		}
		// This check runs every frame, including while the exit dialog is open.
		if(fuhuoActiveFalseByMeiyouInfo)
		{
			if(!meiyouInfo.activeSelf && !shangdianObj.activeSelf)
			{
				fuhuoActiveFalseByMeiyouInfo = false;
				fuhuo.SetActive(true);
			}
		}
	}
	
	void FuhuoButtonClick()
	{
		fuhuo.SendMessage("OnClick");
		action = ACTION_NONE;
	}
	
	
	void onControllerStickEvent(string message)
	{
		try
		{
			string[] messages = message.Split(' ');
			x=Convert.ToDouble(messages[0]);
			y = Convert.ToDouble(messages[1]);				
			}catch(Exception)
			{};
	}
	
	/// <summary>
	/// Expects "player keycode action". Fields are assigned in order, so a message that fails on a
	/// later field keeps the earlier fields it already wrote.
	/// </summary>
	void onControllerKeyDown(string message)
	{
		try
		{
			string[] messages = message.Split(' ');
			playerOrder=Convert.ToInt32(messages[0]);
			keycode=Convert.ToInt32(messages[1]);
			action = Convert.ToInt32(messages[2]);
			}catch(Exception)
			{};
	}
	
	/// <summary>
	/// Key-up messages write the same fields as key-down, so an action value of 1 here also counts
	/// as a press.
	/// </summary>
	void onControllerKeyUp(string message)
	{
		try
		{
			string[] messages = message.Split(' ');
			playerOrder=Convert.ToInt32(messages[0]);
			keycode=Convert.ToInt32(messages[1]);
			action = Convert.ToInt32(messages[2]);
			}catch(Exception)
			{};
	}
	
	
	/// <summary>
	/// Uses pointIndex as set by the caller, which must be a valid index into beginbuttons.
	/// </summary>
	void ChangePointPos()//改变选择箭头的位置
	{
		pointObj.transform.parent = beginbuttons[pointIndex].transform;
		pointObj.transform.localPosition = Vector3.zero;
		pointObj.transform.localScale = Vector3.one;
		pointObj.SetActive(true);
		action = ACTION_NONE;
	}
	
	/// <summary>
	/// Before the click it updates AllButtonshowHide and clears InputControl.chooseControl. After
	/// the click it sets firstDatenum.firstDate to 1 and consumes the press.
	/// </summary>
	void SendMessageControl()//开始按钮点击事件
	{
		AllButtonshowHide.instance.SetSheZhiButton(1);//设置目录页面设置页面为未选中状态
		InputControl.instance.chooseControl = false;
		beginbuttons[pointIndex].SendMessage("OnClick");
		firstDatenum.firstDate = 1;
		 action=ACTION_NONE;
	}
	
	
	/// <summary>
	/// UP and RIGHT step forward, DOWN and LEFT step back, clamped without wrapping. With 3 buttons
	/// (max 2): at 2, UP stays at 2; at 0, LEFT stays at 0.
	/// </summary>
	void BeginStateControl()
	{
		if(action == ACTION_PRESSED)//目录
		{
			switch(keycode)
			{
			case KEY_UP:
				pointIndex++;
				 pointIndex = Mathf.Min(pointIndex,maxLengthTypeOne);
				 ChangePointPos();
				break;
			case KEY_DOWN:
				pointIndex--;
				pointIndex = Mathf.Max(pointIndex,0);
				ChangePointPos();
				break;
			case KEY_LEFT:
				pointIndex--;
				pointIndex = Mathf.Max(pointIndex,0);
				ChangePointPos();
				break;
			case KEY_RIGHT:
				pointIndex++;
				 pointIndex = Mathf.Min(pointIndex,maxLengthTypeOne);
				 ChangePointPos();
				break;
			case KEY_X:
				SendMessageControl();
				break;

			}
		}
	}
	
	/// <summary>
	/// Steering follows only the sign of the last stick x; exactly 0 clears both turn flags.
	/// </summary>
	void RunningStateControl()
	{
		if(x > 0)
			{
				TrunRight();
			}
			else if(x<0)
			{
				TrunLeft();
			}
			else
			{
				PathControl.instance.turnRight = false;
				PathControl.instance.turnLeft = false;
			}
	}
	
	
	void TrunRight()//设置游戏运行状态右转向
	{
		PathControl.instance.turnRight = true;
		PathControl.instance.turnLeft = false;
	}
	void TrunLeft()//设置游戏状态为左转向
	{
		PathControl.instance.turnRight = false;
		PathControl.instance.turnLeft = true;	
	}
	
	/// <summary>
	/// The press is consumed before the switch, so any key, handled or not, is used up here.
	/// </summary>
	void OverStateControl()//设置游戏结束状态
	{
		if(action == ACTION_PRESSED)//目录
		{
			action = ACTION_NONE;
			switch(keycode)
			{
			case KEY_UP:
				jieshuIndex++;
				 jieshuIndex = Mathf.Min(jieshuIndex,maxLengthTypeTwo);
				 ChangeOverIndex();
				break;
			case KEY_DOWN:
				jieshuIndex--;
				jieshuIndex = Mathf.Max(jieshuIndex,0);
				ChangeOverIndex();
				break;
			case KEY_LEFT:
				jieshuIndex--;
				jieshuIndex = Mathf.Max(jieshuIndex,0);
				ChangeOverIndex();
				break;
			case KEY_RIGHT:
				jieshuIndex++;
				 jieshuIndex = Mathf.Min(jieshuIndex,maxLengthTypeTwo);
				 ChangeOverIndex();
				break;
			case KEY_X:
				OverButtonSendMessage();
				break;

			}
		}
	}
	
	void ChangeOverIndex()
	{
		pointObj.transform.parent = jieshuButtonObj[jieshuIndex].transform;
		pointObj.transform.localPosition = Vector3.zero;
		pointObj.transform.localScale = Vector3.one;
		pointObj.SetActive(true);
	}
	
	void OverButtonSendMessage()
	{
		jieshuButtonObj[jieshuIndex].SendMessage("OnClick");
	}
	
	
	/// <summary>
	/// UP and RIGHT scan forward with wrap, skipping hidden buttons. DOWN and LEFT first clamp at 0
	/// and wrap only while skipping. With buttons [shown, hidden, shown] at index 2, DOWN checks 1
	/// (hidden) and stops at 0; at 0, DOWN stays at 0. The scans rely on at least one button being
	/// active.
	/// </summary>
	void JindanControl()//游戏结束后金蛋界面
	{
		if(action == ACTION_PRESSED)//目录
		{
			switch(keycode)
			{
			case KEY_UP:
				jiangliObjIndex++;
				// Wraps to 0, also while it skips hidden buttons.
				if(jiangliObjIndex > maxLengthTypeThree)
				{
					 jiangliObjIndex = 0;
				}
				while(!jiangliObjButtonList[jiangliObjIndex].activeSelf)
				{
					jiangliObjIndex++;
					if(jiangliObjIndex > maxLengthTypeThree)
					{
						 jiangliObjIndex = 0;
					}
				}
				ChangeJinDanIndex();
				break;
			case KEY_DOWN:
				jiangliObjIndex--;
				jiangliObjIndex = Mathf.Max(jiangliObjIndex,0);
				while(!jiangliObjButtonList[jiangliObjIndex].activeSelf)
				{
					jiangliObjIndex--;
					// Going down, when the scan passes index 0, it jumps to the last button and
					// keeps looking for an active one.
					if(jiangliObjIndex < 0)
					{
						jiangliObjIndex = maxLengthTypeThree;
					}
				}
				ChangeJinDanIndex();
				break;
			case KEY_LEFT:
				jiangliObjIndex--;
				jiangliObjIndex = Mathf.Max(jiangliObjIndex,0);
				while(!jiangliObjButtonList[jiangliObjIndex].activeSelf)
					{
						jiangliObjIndex--;
						if(jiangliObjIndex < 0)
						{
							jiangliObjIndex = maxLengthTypeThree;
						}
					}
				ChangeJinDanIndex();
				break;
			case KEY_RIGHT:
				jiangliObjIndex++;
				if(jiangliObjIndex > maxLengthTypeThree)
				{
					 jiangliObjIndex = 0;
				}
				while(!jiangliObjButtonList[jiangliObjIndex].activeSelf)
				{
					jiangliObjIndex++;
					if(jiangliObjIndex > maxLengthTypeThree)
					{
						 jiangliObjIndex = 0;
					}
				}
				ChangeJinDanIndex();
				break;
			case KEY_X:
				JinDanSendMessage();
				break;

			}
		}
	}
	
	void ChangeJinDanIndex()
	{
		pointObj.transform.parent = jiangliObjButtonList[jiangliObjIndex].transform;
		pointObj.transform.localPosition = Vector3.zero;
		pointObj.transform.localScale = Vector3.one;
		pointObj.SetActive(true);
		action = ACTION_NONE;
	}
	
	/// <summary>
	/// Clicking the last button also moves the arrow to the first menu button and resets
	/// pointIndex, so menu navigation restarts there.
	/// </summary>
	void JinDanSendMessage()
	{
		jiangliObjButtonList[jiangliObjIndex].SendMessage("OnClick");
		action = ACTION_NONE;
		if(jiangliObjIndex == maxLengthTypeThree)
		{
			pointObj.transform.parent = beginbuttons[0].transform;
			pointObj.transform.localPosition = Vector3.zero;
			pointObj.transform.localScale = Vector3.one;
			pointObj.SetActive(true);
			pointIndex = 0;
		}
	}
	
	
	/// <summary>
	/// LEFT and RIGHT change tab (clamped) and X clicks the tab. The second switch then runs in the
	/// same pressed frame. If the selected tab differs from tempShangDianIndex, it resets that
	/// tab's list index and pointObj2, and for tabs 0 and 2 it restores the panel scroll. A tab
	/// change has already consumed the press, so the list controls act only on a later press. Tabs
	/// whose daojuObjSelfActive entry is hidden hide pointObj2.
	/// </summary>
	void ShangdianControl()//商店界面
	{
		if(action == ACTION_PRESSED)//目录
		{
			switch(keycode)
			{
			case KEY_LEFT:
				shangdianObjIndex--;
				shangdianObjIndex = Mathf.Max(shangdianObjIndex, 0);
				
				ShangDianChangeIndex();
				break;
			case KEY_RIGHT:
				shangdianObjIndex++;
				shangdianObjIndex = Mathf.Min(shangdianObjIndex, maxShangDian);
				
				ShangDianChangeIndex();
				break;
			case KEY_X:
				ShangDianSendMessage();
				break;

			}
			switch(shangdianObjIndex)
			{
				case 0:
					if(daojuObjSelfActive[shangdianObjIndex].activeSelf)
					{	
						if(tempShangDianIndex != 0)
						{
							daojuBuyIndex = 0;
					
							pointObj2.transform.parent = shangdianDaojuList[daojuBuyIndex].transform;
							pointObj2.transform.localPosition = Vector3.zero;
							pointObj2.transform.localScale = Vector3.one;
							pointObj2.SetActive(true);
							tempShangDianIndex = 0;	
							
							InitPanelOffset(0);
						}
						pointObj2.SetActive(true);
						BuyDaojuControl();
					}
					else
					{
						pointObj2.SetActive(false);
					}
					break;
				case 1:
					if(daojuObjSelfActive[shangdianObjIndex].activeSelf)
					{
						if(tempShangDianIndex != 1)
						{
							jinbiIndex = 0;
					
							pointObj2.transform.parent = jinbiList[jinbiIndex].transform;
							pointObj2.transform.localPosition = Vector3.zero;
							pointObj2.transform.localScale = Vector3.one;
							pointObj2.SetActive(true);
							tempShangDianIndex = 1;	
						}
						pointObj2.SetActive(true);
						JinbiControl();
					}
					else
					{
						pointObj2.SetActive(false);
					}
					break;
				case 2:
					if(daojuObjSelfActive[shangdianObjIndex].activeSelf)
					{
						if(tempShangDianIndex != 2)
						{
							jinengIndex = 0;
					
							pointObj2.transform.parent = jinengList[jinengIndex].transform;
							pointObj2.transform.localPosition = Vector3.zero;
							pointObj2.transform.localScale = Vector3.one;
							pointObj2.SetActive(true);
							tempShangDianIndex = 2;	
							
							InitPanelOffset(1);
						}
						pointObj2.SetActive(true);
						JiNengControl();
					}
					else
					{
						pointObj2.SetActive(false);
					}
					break;
				// The world tab keeps shijieIndex, so the arrow returns to the last entry reached
				// rather than the first.
				case 3:
						if(daojuObjSelfActive[shangdianObjIndex].activeSelf)
						{
							if(tempShangDianIndex != 3)
							{
					
								pointObj2.transform.parent = shijieList[shijieIndex].transform;
								pointObj2.transform.localPosition = Vector3.zero;
								pointObj2.transform.localScale = Vector3.one;
								pointObj2.SetActive(true);
								tempShangDianIndex = 3;
							}
							pointObj2.SetActive(true);
							ShijieControl();
						}
						else
						{
							pointObj2.SetActive(false);
						}
						break;
				// Tabs 4 and 5 have no item arrow; tab 5 passes presses to TiaoZhanControl for
				// scrolling.
				case 4:
						if(daojuObjSelfActive[shangdianObjIndex].activeSelf)
						{
							if(tempShangDianIndex !=4)
							{
								pointObj2.SetActive(false);
								tempShangDianIndex = 4;
							}
						}
						break;
				case 5:
						if(daojuObjSelfActive[shangdianObjIndex].activeSelf)
						{
							if(tempShangDianIndex !=5)
							{
								pointObj2.SetActive(false);
								tempShangDianIndex = 5;
							}
							TiaoZhanControl();
						}
						break;
								
			}
		}
	}
	
	void ShangDianChangeIndex()
	{
		action = ACTION_NONE;
		pointObj.transform.parent = shangdianButtonList[shangdianObjIndex].transform;
		pointObj.transform.localPosition = Vector3.zero;
		pointObj.transform.localScale = Vector3.one;
		pointObj.SetActive(true);
	}
	
	/// <summary>
	/// The last tab also sends the arrow to the first menu button and resets pointIndex.
	/// </summary>
	void ShangDianSendMessage()
	{
		action = ACTION_NONE;
		shangdianButtonList[shangdianObjIndex].SendMessage("OnClick");
		if(shangdianObjIndex == maxShangDian)
		{	
			pointObj.transform.parent = beginbuttons[0].transform;
			pointObj.transform.localPosition = Vector3.zero;
			pointObj.transform.localScale = Vector3.one;
			pointObj.SetActive(true);
			
			pointIndex = 0;
		}
	}
	
	/// <summary>
	/// UP and DOWN move within rows 0..5 and nudge the scroll view; B clicks the selected row. The
	/// limit of 5 is fixed, so shangdianDaojuList needs at least six entries.
	/// </summary>
	void BuyDaojuControl() //购买道具
	{
		if(action == ACTION_PRESSED)//目录
		{
			
			switch(keycode)
			{
			case KEY_UP:
				daojuBuyIndex--;
				daojuBuyIndex = Mathf.Max(daojuBuyIndex, 0);
				
				daojuUIScrollView.MoveUpScroll();
				BuyDaojuMove();
				break;
			case KEY_DOWN:
				daojuBuyIndex++;
				daojuBuyIndex = Mathf.Min(daojuBuyIndex, 5);
				
				daojuUIScrollView.MoveDownScroll();
				BuyDaojuMove();
				break;
			case KEY_B:
				BuyDaojuSendMessage();
				break;
			}
			
		}
	}
	
	void BuyDaojuMove()
	{
		action = ACTION_NONE;
		pointObj2.transform.parent = shangdianDaojuList[daojuBuyIndex].transform;
		pointObj2.transform.localPosition = Vector3.zero;
		pointObj2.transform.localScale = Vector3.one;
		pointObj2.SetActive(true);
		// Schedules ResetScroll on the daoju scroll view after Time.deltaTime seconds, about one
		// frame after the move.
		Invoke("CancelMoveDown",Time.deltaTime);
	}
	
	void CancelMoveDown()
	{
		daojuUIScrollView.ResetScroll();
	}
	
	void BuyDaojuSendMessage()
	{
		action = ACTION_NONE;
		shangdianDaojuList[daojuBuyIndex].SendMessage("OnClick");
	}
	
	/// <summary>
	/// Wraps over 12 fixed entries, 0..11: at 0, UP gives 11; at 11, DOWN gives 0. jinbiList
	/// therefore needs at least 12 entries.
	/// </summary>
	void JinbiControl()//金币选择控制
	{
		if(action == ACTION_PRESSED)//目录
		{
			switch(keycode)
			{
			case KEY_UP:
				jinbiIndex--;
				if(jinbiIndex < 0)
					jinbiIndex = 11;
				
				JInbiMove();
				break;
			case KEY_DOWN:
				jinbiIndex++;
				
				if(jinbiIndex > 11)
					jinbiIndex = 0;
				
				JInbiMove();
				break;
			case KEY_B:
				JinbiSendMesseage();
				break;

			}
		}
	}
	
	void JInbiMove()
	{
		action = ACTION_NONE;
		
		pointObj2.transform.parent = jinbiList[jinbiIndex].transform;
		pointObj2.transform.localPosition = Vector3.zero;
		pointObj2.transform.localScale = Vector3.one;
		pointObj2.SetActive(true);
	}
	
	void JinbiSendMesseage()
	{
		action = ACTION_NONE;
		jinbiList[jinbiIndex].SendMessage("OnClick");
		
		// The list index is passed unchanged to BuyThings.
		NibiruPay.instance.BuyThings(jinbiIndex);
	}
	
	/// <summary>
	/// Rows are clamped to 0..3. Each move nudges the scroll view and schedules
	/// CancelMoveDownJiNeng to reset it after one deltaTime.
	/// </summary>
	void JiNengControl() //技能控制
	{
		if(action == ACTION_PRESSED)//目录
		{
			
			switch(keycode)
			{
			case KEY_UP:
				jinengIndex--;
				jinengIndex = Mathf.Max(jinengIndex, 0);
				
				jinengScrollView.MoveUpScroll();
				JinengMove();
				break;
			case KEY_DOWN:
				jinengIndex++;
				jinengIndex = Mathf.Min(jinengIndex, 3);
				
				jinengScrollView.MoveDownScroll();
				JinengMove();
				break;
			case KEY_B:
				JinengSendMessage();
				break;
			}
			
		}
	}
	
	void JinengMove()
	{
		action = ACTION_NONE;
		pointObj2.transform.parent = jinengList[jinengIndex].transform;
		pointObj2.transform.localPosition = Vector3.zero;
		pointObj2.transform.localScale = Vector3.one;
		pointObj2.SetActive(true);
		
		Invoke("CancelMoveDownJiNeng",Time.deltaTime);
	}
	
	void CancelMoveDownJiNeng()
	{
		action = ACTION_NONE;
		jinengScrollView.ResetScroll();
	}
	
	void JinengSendMessage()
	{
		action = ACTION_NONE;
		
		jinengList[jinengIndex].SendMessage("OnClick");
	}
	
	/// <summary>
	/// Only B is handled; the arrow moves through purchases, not through direction keys.
	/// </summary>
	void ShijieControl()//商店购买世界
	{
		if(action == ACTION_PRESSED)//目录
		{
			switch(keycode)
			{
			case KEY_B:
				ShijieSendMessage();
				break;

			}
		}
	}
	
	void ShiJieMove()
	{
		action = ACTION_NONE;
		pointObj2.transform.parent = shijieList[shijieIndex].transform;
		pointObj2.transform.localPosition = Vector3.zero;
		pointObj2.transform.localScale = Vector3.one;
		pointObj2.SetActive(true);	
	}
	
	/// <summary>
	/// Buys entries strictly in order. The click happens only when all_XianDou_Num is at least
	/// shijieXianDou for the current index and that entry is active. After a purchase at index 0..3
	/// the index advances and the arrow follows; at 4 it stays, so later presses retry entry 4.
	/// Example: buying index 2 makes the index 3.
	/// </summary>
	void ShijieSendMessage()
	{
		action = ACTION_NONE;
		if(shijieIndex < 5)
		{
			if(DataCost.instance.all_XianDou_Num >= ShijiDate.instance.shijieXianDou[shijieIndex]
			&& 	shijieList[shijieIndex].activeSelf)
			{
				shijieList[shijieIndex].SendMessage("OnClick");
				if(shijieIndex < 4)
				{
					shijieIndex++;
					ShiJieMove();
				}
			}
		}

	}
	
	/// <summary>
	/// UP and DOWN scroll the chengjiu view by 0.05 and schedule a ResetScroll 0.01 seconds later.
	/// </summary>
	void TiaoZhanControl() //挑战成就
	{
		if(action == ACTION_PRESSED)//目录
		{
			switch(keycode)
			{
				case KEY_UP:
					chengjiuScrollView.MoveUpScroll(0.05f);	
					action =  ACTION_NONE;
						Invoke("CancelMoveDownChengjiu",0.01f);
					break;
				case KEY_DOWN:
					chengjiuScrollView.MoveDownScroll(0.05f);	
					action =  ACTION_NONE;
					Invoke("CancelMoveDownChengjiu",0.01f);
					break;
			}
		}
	}
	
	void CancelMoveDownChengjiu()
	{
		chengjiuScrollView.ResetScroll();
	}
	
	/// <summary>
	/// Same clamped stepping as the menu: UP and RIGHT go forward to maxDaoju, DOWN and LEFT go
	/// back to 0; X clicks the selected item.
	/// </summary>
	void DaojuControl()//道具选择
	{
		
		if(action == ACTION_PRESSED)//目录
		{
			switch(keycode)
			{
			case KEY_UP:
				daojuObjIndex++;
				daojuObjIndex = Mathf.Min(daojuObjIndex,maxDaoju);
				
				DaojuChangeIndex();
				break;
			case KEY_DOWN:
				daojuObjIndex--;
				daojuObjIndex = Mathf.Max(daojuObjIndex,0);
				
				DaojuChangeIndex();
				break;
			case KEY_LEFT:
				daojuObjIndex--;
				daojuObjIndex = Mathf.Max(daojuObjIndex,0);
				DaojuChangeIndex();
				break;
			case KEY_RIGHT:
				daojuObjIndex++;
				daojuObjIndex = Mathf.Min(daojuObjIndex,maxDaoju);
				DaojuChangeIndex();
				break;
			case KEY_X:

				DaojuSendMessage();
				
				break;

			}
		}
	}
	
	void DaojuChangeIndex()
	{
		action = ACTION_NONE;
		pointObj.transform.parent = daojuList[daojuObjIndex].transform;
		pointObj.transform.localPosition = Vector3.zero;
		pointObj.transform.localScale= Vector3.one;
		pointObj.SetActive(true);
	}
	
	void DaojuSendMessage()
	{
		// isVisible is true only while some camera renders the item, so X does nothing on an item
		// that isn't drawn.
		if(daojuList[daojuObjIndex].renderer.isVisible)//解决功能不显示时点击无效
		{
			action = ACTION_NONE;
				daojuList[daojuObjIndex].SendMessage("OnClick");

		}
	}
	
	/// <summary>
	/// Navigates zantingObj with the same clamped stepping as the menu, using maxZanting from
	/// Start.
	/// </summary>
	void ZantingControl()//暂停
	{
		if(action == ACTION_PRESSED)//目录
		{
			switch(keycode)
			{
			case KEY_UP:
				zantingIndex++;
				 zantingIndex = Mathf.Min(zantingIndex,maxZanting);
				 ZantingChangeIndex();
				break;
			case KEY_DOWN:
				zantingIndex--;
				zantingIndex = Mathf.Max(zantingIndex,0);
				ZantingChangeIndex();
				break;
			case KEY_LEFT:
				zantingIndex--;
				zantingIndex = Mathf.Max(zantingIndex,0);
				ZantingChangeIndex();
				break;
			case KEY_RIGHT:
				zantingIndex++;
				 zantingIndex = Mathf.Min(zantingIndex,maxZanting);
				 ZantingChangeIndex();
				break;
			case KEY_X:
				ZantingSendMessage();
				break;

			}
		}
	}
	
	void ZantingChangeIndex()
	{
		action = ACTION_NONE;
		pointObj.SetActive(true);
		pointObj.transform.parent = zantingObj[zantingIndex].transform;
		pointObj.transform.localPosition = Vector3.zero;
		pointObj.transform.localScale = Vector3.one;
	}
	
	void ZantingSendMessage()
	{
		action = ACTION_NONE;
		zantingObj[zantingIndex].SendMessage("OnClick");
	}
	
	//0 代表是道具界面初始化   1代表的是技能界面
	void InitPanelOffset (int i)//初始化ClipOffset值
	{
		// Called with 0 and 1 by ShangdianControl, so mUIPanelRaw needs at least two entries.
		mUIPanelRaw[i].clipOffset = clipOffsetRaw[i];			
		mUIPanelRaw[i].transform.localPosition = transRaw[i];
	}
}
