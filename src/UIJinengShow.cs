/*
 * Drives the in-run item bar. Clicking an item with a positive stored count spends one, applies
 * that item's effect through other singletons, and slides its icon into a queue of active-item
 * slots. Counts are kept as strings in DataControl's daojuDataShuZu, parsed and written back on
 * each use, and DaojuDate.SetDateNum is called after each change. The icon queue is rebuilt from
 * jinengShowBool whenever an item starts or JinengShowMoveBack ends one, so active icons fill
 * slots from the first. With a zero count, the game pauses and a purchase notice opens.
 */
using UnityEngine;

public class UIJinengShow : MonoBehaviour {

	void Start () {
        posNews = new Vector3[buttons.Length];
        posRaws = new Vector3[buttons.Length];
        jinengShowPosRaw = new Vector3[buttons.Length];
        jinengShowPos = new Vector3[buttons.Length];
        jinengShowBool = new bool[buttons.Length];
        for (int i = 0; i < buttons.Length; i++)
        {
            // Button names must parse as indices shared with labels and jinnengShowButtons.
            buttons[i].AddComponent<UIEventListener>();
            UIEventListener.Get(buttons[i]).onClick += ButtonClick;
            posRaws[i] = buttons[i].transform.localPosition; //默认位置
            posNews[i] = posRaws[i];
            // The hidden spot is 100 units below the rest position; MoveDown and MoveUp tween
            // between the two.
            posNews[i].y -= 100;        //新位置！
            jinengShowPosRaw[i] = jinnengShowButtons[i].transform.localPosition;
            jinengShowPos[i] = jinengShowPosRaw[i];
            // Queue slot k is icon k's start position shifted 100 units right.
            jinengShowPos[i].x = jinengShowPosRaw[i].x + 100;
        }
        instance = this;
	}
    void OnEnable()   //道具数值显示的更新。
    {
        GetDate();
    }

    void GetDate()
    {
        for (int i = 0; i < buttons.Length; i++)
        {
            labels[i].text = DataControl.GetInstance().daojuDataShuZu[i];
        }
    }


    void ButtonClick(GameObject button)
    {
        tempIndex = int.Parse(button.name);
        //道具之一,一直在使用的过程中是不能使用的。
        if (int.Parse(DataControl.GetInstance().daojuDataShuZu[tempIndex]) > 0)
        {
            // The button returns to rest even if the item turns out to be already active.
            MoveUp(tempIndex);  //回到最初的位置

            // An item whose effect is still running is not spent again.
            if (JiNengShow.instance.jinengShow[tempIndex])
            {
                return;
            }
            DataControl.GetInstance().daojuDataShuZu[tempIndex] = (int.Parse(DataControl.GetInstance().daojuDataShuZu[tempIndex]) - 1).ToString();
            DaojuDate.instance.SetDateNum();
            GetDate();
            switch (tempIndex)
            {
                case 0:  //减速丹。
                    break;
                case 1:  //仙豆增加
                    DataCost.instance.xiandouPlusTime++;
                    break;
                case 2:  //分数翻倍
                    FenshuData.instance.fenshuTimeNow = Time.time;
                    FenshuData.instance.totalDaojuFenshuNum = FenshuData.instance.daojuFenshuTemp;
                    break;
                case 3:   //飞行丹,飞起来。
                    RunCameraControl.instance.PlayerFly();

                    FenshuData.instance.daojuPaoMinShuTimeNow = Time.time;
                    FenshuData.instance.totalDaojuPaoNum = FenshuData.instance.daojuPaoMinShuTemp;
                    // Fly duration is the current level of skill 3 plus 10 seconds; for example,
                    // level 2 gives 12.
                    JiNengShow.instance.jinengShowTimeConst[tempIndex] = JiNengDate.instance.rightNowJiNengDengji[3] + 10;
                    ObstaclIns.Instance.douziShuliang = 21;
                    ObstaclIns.Instance.showTengMan = false;
                    ObstaclIns.Instance.ResumeFuhuo();  
                    break;
                case 4://无敌服
                    FenshuData.instance.mishuTimeNow = Time.time;
                    FenshuData.instance.totalMiShuNum = FenshuData.instance.daojuMiShuTemp;
                    break;
                case 5: //净化
                    jinengShowTime[5].text = "1";
                    break;
            }
            jinengShowBool[tempIndex] = true;
            JiNengShow.instance.jinengShow[tempIndex] = true;  //道具也可规整到技能当中去。
            //左上角道具显示。
            posIndex = 0;
            jinengShowBool[tempIndex] = true;
            // Example: with items 1 and 4 active, icon 1 takes slot 0 and icon 4 takes slot 1.
            for (int i = 0; i < jinengShowBool.Length; i++)
            {
                if (jinengShowBool[i])
                {
                    TweenPosition.Begin(jinnengShowButtons[i], 0.5f, jinengShowPos[posIndex]);
                    posIndex++;
                }
            }
            // Stored as an absolute end time; JinengShowMoveBack frees the icon's slot and closes
            // the gap.
            JiNengShow.instance.jinengShowTime[tempIndex] = Time.time + JiNengShow.instance.jinengShowTimeConst[tempIndex];
        }  //道具之一到这里为止。
        else
        {
            Time.timeScale = 0;  //暂停游戏，购买道具窗口显示。
            GameStateControl.Instance.mGameState = GameStateControl.GameState.buyDaojuDuringPlayGame;
            DataCost.instance.infoNotEnoughXianDou.SetActive(true);  
        }
    }

    public GameObject[] buttons;
    public UILabel[] labels;
    public UIButton[] uibuttons;
    private Vector3[] posNews;
    private Vector3[] posRaws;

    public void MoveUp(int i)
    {
        TweenPosition.Begin(buttons[i], 1, posRaws[i]);
    }
    public void MoveDown()
    {
        // Moves only the first six buttons, so there must be at least six.
        for (int i = 0; i < 6; i++)
        {
            TweenPosition.Begin(buttons[i], 0.3f, posNews[i]);
        }
    }
    public void MoveUp()
    {
        for (int i = 0; i < 6; i++)
        {
            TweenPosition.Begin(buttons[i], 0.3f, posRaws[i]);
        }
    }

    public GameObject[] jinnengShowButtons;
    public UILabel[] jinengShowTime;
    private Vector3[] jinengShowPosRaw;
    private Vector3[] jinengShowPos;

    public static UIJinengShow instance;
    private bool[] jinengShowBool;
    private int tempIndex;
    private int posIndex;   //数组循环赋值新的位置。

    public void JinengShowMoveBack(int i)
    {
        TweenPosition.Begin(jinnengShowButtons[i], 0.5f, jinengShowPosRaw[i]);
        jinengShowBool[i] = false;
        posIndex = 0;
        for (int j = 0; j < jinengShowBool.Length; j++)
        {
            if (jinengShowBool[j])
            {
                TweenPosition.Begin(jinnengShowButtons[j], 0.5f, jinengShowPos[posIndex]);
                posIndex++;
            }
        }
    }
}
