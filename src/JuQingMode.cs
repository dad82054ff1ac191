/*
 * A level picker. On enable it subscribes click handlers, enables buttons up to ShijiDate.maxLevel
 * and greys out the rest. A level click sets the world and task, shows one character object and
 * the task text, and opens the task panel after 0.3 s. Begin starts the run through UIBeginButton,
 * and close re-arms selection. OnDisable removes the same handlers, so re-enabling does not stack
 * them.
 */
using UnityEngine;

public class JuQingMode : MonoBehaviour {

	public GameObject[] buttons;

	public UILabel taskInfo;
	public GameObject taskObj;

	public GameObject beginRunButton;
	public GameObject closeButton;

	public GameObject juqingModeObj;

	public GameObject[] showRenwuObj;

	private int[] showRenWuObjJudge; 

	private int buttonLength ;

	private UISprite[] uisprites;

	private int tempIndex;

	private bool clickOnce;
	// Use this for initialization
	void Awake () {

		// Loads maxLevel before OnEnable's unlock check reads it. This relies on
		// ShijiDate.instance already being set.
		ShijiDate.instance.GetMaxLevel();


		buttonLength = buttons.Length;

		// Entry i picks which showRenwuObj to show for level i. The 26 entries cover levels 0–25,
		// and their values need at least four objects.
		showRenWuObjJudge = new int[]{
			0,
			1, 
			0, 
			1, 
			2, 
			1,
			0, 
			3, 
			1, 
			0, 
			0, 
			1, 
			3, 
			0, 
			1, 
			0, 
			2, 
			1,

			3,
			1, 
			0, 
			1, 
			2, 
			0,
			1,
			0
		};

		uisprites = new UISprite[buttonLength];

		for (int i = 0; i < buttonLength ;i++)
		{
			uisprites[i] = 	buttons[i].gameObject.GetComponent<UISprite>();

		}
	}

	void OnEnable()
	{
	

		Init();
		for (int i = 0 ; i < buttons.Length;i++)
		{
			UIEventListener.Get(buttons[i]).onClick+= JuqingRunObj;
		}
	

		for (int i = 0 ; i < buttons.Length;i++)
		{
			// Buttons up to and including maxLevel are clickable; for example, maxLevel 2 enables
			// buttons 0, 1 and 2.
			if (i <= ShijiDate.instance.maxLevel) 
			{
				buttons[i].collider.enabled = true;
				uisprites[i].color = Color.white;
			}
			else
			{
				buttons[i].collider.enabled = false;
				uisprites[i].color = Color.gray;
			}
		}

		taskObj.SetActive(false);
		UIEventListener.Get(beginRunButton).onClick += BeginButtonNow;
		UIEventListener.Get(closeButton).onClick += CloseButtonNow;

	}

	void OnDisable()
	{
		for (int i = 0 ; i < buttons.Length;i++)
		{
			UIEventListener.Get(buttons[i]).onClick-= JuqingRunObj;
		}

		UIEventListener.Get(beginRunButton).onClick -= BeginButtonNow;
		UIEventListener.Get(closeButton).onClick -= CloseButtonNow;
	}

	private void JuqingRunObj(GameObject button)
	{
		// clickOnce blocks further level clicks until Init re-arms it, through the close button or
		// re-enabling.
		if(clickOnce)
		{
			clickOnce = false;

			// Each button's GameObject must be named with its level number, or int.Parse throws.
			tempIndex = int.Parse((button).name);

				// Five levels per world: for example, level 12 falls in world 2, and any level of
				// 25 or more falls in world 5.
				if(tempIndex < 5)
				{
				ShijiDate.instance.shijieNow = 0;
				}
				
				else if(tempIndex < 10)
				{
				ShijiDate.instance.shijieNow = 1;
				}
				
				else if(tempIndex < 15)
				{
				ShijiDate.instance.shijieNow = 2;
				}
				
				else if(tempIndex < 20)
				{
				ShijiDate.instance.shijieNow = 3;
				}
				
				else if(tempIndex < 25)
				{
				ShijiDate.instance.shijieNow = 4;
				}
				
				else{
				ShijiDate.instance.shijieNow = 5;
				}




			TaskControl.instance.rightNowTask = tempIndex;

			ShowRenwuObj(showRenWuObjJudge[tempIndex]);

			taskInfo.text = TaskControl.instance.juqingInfo[tempIndex];

			Invoke("ShowWorld",0.3f);



		}


	}


	void ShowWorld()
	{
		taskObj.SetActive(true);

			}
	void BeginButtonNow(GameObject button)
	{
		TaskControl.instance.canChangeNextShijie = false;
		TaskControl.instance.noTask = false;
		juqingModeObj.SetActive(false);

		UIBeginButton.instance.OnclickReact();
	}

	void CloseButtonNow(GameObject button)
	{
		Init();
	}


	void Init()
	{
		clickOnce = true;
		taskObj.SetActive(false);
	}


	void ShowRenwuObj(int index)
	{
		for (int i = 0;i < showRenwuObj.Length;i ++)
		{
			if(i == index)
			{
				showRenwuObj[i].SetActive(true);
			}
			else
			{
				showRenwuObj[i].SetActive(false);
			}
		}
	}


}
