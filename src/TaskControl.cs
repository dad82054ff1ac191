/*
 * Runs a mission checker for one scene: each frame, the current mission number selects one
 * progress counter from DataCost or FenshuData, and once that counter reaches the mission's
 * threshold, GameStateControl.Instance.GameWon is called. Other scripts reach this object through
 * the static instance and set rightNowTask and noTask. Start fills a text table that uses the same
 * mission numbering. Missions 4, 9, 14 and 19 also set canChangeNextShijie, and mission 4 shows
 * pointThing.
 */
using UnityEngine;

public class TaskControl : MonoBehaviour
{
    /// <summary>
    /// Mission description table, filled in Start. NonSerialized keeps it out of the Inspector, so
    /// the array is never loaded from scene data.
    /// </summary>
    [System.NonSerialized]
    public string[] juqingInfo;

    /// <summary>
    /// Assigned in Awake. If several copies exist, the copy whose Awake runs last is kept.
    /// </summary>
    public static TaskControl instance;

    /// <summary>
    /// Set in the Inspector and activated only while mission 4 is checked. It is never hidden again
    /// here.
    /// </summary>
    public GameObject pointThing;

    [System.NonSerialized]
    public int[] taskWon;

    /// <summary>
    /// Picks the switch case in Update and the matching entry in juqingInfo. Only values 0 to 25
    /// have a check, so any other value matches no case and nothing happens.
    /// </summary>
    [System.NonSerialized]
    public int rightNowTask;

    /// <summary>
    /// Set to true by missions 4, 9, 14 and 19. Nothing in this class sets it back to false.
    /// </summary>
    [System.NonSerialized]
    public bool canChangeNextShijie;

    /// <summary>
    /// When true, Update returns before any mission check runs.
    /// </summary>
    [System.NonSerialized]
    public bool noTask;

    /// <summary>
    /// Awake runs before any Start, so other scripts can use instance from their own Start.
    /// </summary>
    void Awake() {
        instance = this;
    }

    void Start()
    {
        // Holds 30 entries, numbered 0 to 29, in the same order as the mission numbers.
        juqingInfo = new string[]{
            "左右点击屏幕，吃掉10个豆子",
            "左右点击屏幕，躲避障碍物，跑完100米",
            "逃避巨人追捕，跑完1000米",
            "为老奶奶收集30个豆子",
            "使用宠物飞行道具，跑向下一个世界，打开下一个世界的大门",
            "在新世界中，熟悉环境，侦查1000米",
            "找回丢失的锤子，收集5个锤子",
            "宠物赛罗的弟弟妹妹走丢了，快点将他们寻找赛罗的位置",
            "老奶奶辛苦种的花被巨人拿走了，快去找回来，找回三朵老奶奶的花",
            "巨人又找到了你，赶快逃避巨人的追捕，跑过2500米",
            "冰天雪地中漫步1500米",
            "收集冬天100豆子，为过冬做准备",
            "找到丢失的3颗巨人的宝石",
            "读过第一场暴风雪",
            "巨人找到你了，找到通往下一个世界的大门,奔跑超过2500米",
            "在火焰的世界中，找到三朵美丽的花朵",
            "找到火焰的锤子，撬开金蛋",
            "找到丢失的火焰水晶",
            "为老奶奶，收集100颗豆子",
            "巨人跟上来，赶紧跑去下一个世界",
            "这个世界史巨人的有毒花园，侦查1000米",
            "小心周围有毒的气体，为老奶奶找到可以治病的金色花朵",
            "找到巨人无意掉落的钻石，3颗",
            "探索奥秘，小心有毒的藤蔓，奔跑2000米",
            "被巨人发现了，赶快逃离毒物世界，逃亡3000米",
            "在金色的巨人宝库世界中，侦查3000米，回到原来的世界",
            "找到丢失的宠物赛罗的弟弟妹妹",
            "收集300颗仙豆",
            "收集500颗钻石",
            "被巨人发现了，赶紧携带宝物逃离金色的巨人宝库"
        };
    }
    /// <summary>
    /// The counters are compared with &gt;=, not ==, so a counter that jumps past the threshold
    /// still counts. Nothing here advances rightNowTask, so while the condition holds, GameWon is
    /// called on every frame.
    /// </summary>
    void Update()
    {
        if(noTask)
            return;

        switch (rightNowTask)
        {
            case 0:
                if (DataCost.instance.this_XianDou_Num >= 10)
                {
                    GameWon();
                }
                break;
            case 1:
                if (FenshuData.instance.this_Mishu >= 100)
                {
                    GameWon();
                }
                break;
            case 2:
                if (FenshuData.instance.this_Mishu >= 1000)
                {
                    GameWon();
                }
                break;
            case 3:
                if (DataCost.instance.this_XianDou_Num >= 30)
                {
                    GameWon();
                }
                break;
            // Example: with rightNowTask set to 4 and this_Mishu at 2700, pointThing is shown, the
            // flag is set, and GameWon is called, all in the same frame.
            case 4:
                if (!pointThing.activeSelf)
                {
                    pointThing.SetActive(true);
                }
                canChangeNextShijie = true;
                if (FenshuData.instance.this_Mishu >= 2700)
                {
                    GameWon();
                }
                break;
            case 5:
                if (FenshuData.instance.this_Mishu >= 1000)
                {
                    GameWon();
                }
                break;
            case 6:
                if (DataCost.instance.thisChuiZiNum >= 5)
                {
                    GameWon();
                }
                break;
            case 7:
                if (DataCost.instance.thisSaiLuo >= 3)
                {
                    GameWon();
                }
                break;
            case 8:
                if (DataCost.instance.thisHuaDuo >= 3)
                {
                    GameWon();
                }
                break;
            // The flag is set on the first frame of this mission, before the distance threshold is
            // reached.
            case 9:
                canChangeNextShijie = true;
                if (FenshuData.instance.this_Mishu >= 3200)
                {
                    GameWon();
                }
                break;
            case 10:
                if (FenshuData.instance.this_Mishu >= 1500)
                {
                    GameWon();
                }
                break;
            case 11:
                if (DataCost.instance.this_XianDou_Num >= 100)
                {
                    GameWon();
                }
                break;
            case 12:
                if (DataCost.instance.this_ZuanShi_Num >= 3)
                {
                    GameWon();
                }
                break;
            case 13:
                if (FenshuData.instance.this_Mishu >= 1500)
                {
                    GameWon();
                }
                break;
            case 14:
                canChangeNextShijie = true;
                if (FenshuData.instance.this_Mishu >= 3100)
                {
                    GameWon();
                }
                break;
            case 15:
                if (DataCost.instance.thisHuaDuo >= 3)
                {
                    GameWon();
                }
                break;
            case 16:
                if (DataCost.instance.thisChuiZiNum >= 5)
                {
                    GameWon();
                }
                break;
            case 17:
                if (DataCost.instance.thisHuaDuo >= 3)
                {
                    GameWon();
                }
                break;
            case 18:
                if (DataCost.instance.this_XianDou_Num >= 100)
                {
                    GameWon();
                }
                break;
            case 19:
                canChangeNextShijie = true;
                if (FenshuData.instance.this_Mishu >= 3200)
                {
                    GameWon();
                }
                break;
            case 20:
                if (FenshuData.instance.this_Mishu >= 1000)
                {
                    GameWon();
                }
                break;
            case 21:
                if (DataCost.instance.thisHuaDuo >= 3)
                {
                    GameWon();
                }
                break;
            case 22:
                if (DataCost.instance.this_ZuanShi_Num >= 3)
                {
                    GameWon();
                }
                break;
            case 23:
                if (FenshuData.instance.this_Mishu >= 2000)
                {
                    GameWon();
                }
                break;
            case 24:
                if (FenshuData.instance.this_Mishu >= 3200)
                {
                    GameWon();
                }
                break;        
            case 25:
                if (FenshuData.instance.this_Mishu >= 3200)
                {
                    GameWon();
                }
                break;
        }
    }
    /// <summary>
    /// Zeroes only the flower and hammer counters, which missions 6, 8, 15, 16, 17 and 21 check.
    /// The bean, gem and distance counters keep their values.
    /// </summary>
    public void Init()
    {
        DataCost.instance.thisHuaDuo = 0;
        DataCost.instance.thisChuiZiNum = 0;
    }
    /// <summary>
    /// Passes the win on to the shared GameStateControl singleton, which must already be set up
    /// when a threshold is first met.
    /// </summary>
    void GameWon()
    {
        GameStateControl.Instance.GameWon();
    }
}
