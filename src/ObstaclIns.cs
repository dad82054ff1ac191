/*
 * Spawns pooled obstacles, beans and gems along a waypoint path split into ten equal segments,
 * filling one segment per InsObj call. Start copies the path and marks segment starts. InsObj then
 * ages earlier spawns through three generations per kind and returns the oldest to
 * RunPoolingSystem. It then fills the segment chosen by pointsLength. Restart and ResumeFuhuo
 * clear the obstacle generations, and SetGatePos places the gate one segment ahead and blocks
 * further spawning. Skill levels from JiNengDate and distance from FenshuData decide double beans
 * and gem chances.
 */
using UnityEngine;

public class ObstaclIns : MonoBehaviour
{
    /// <summary>
    /// Assigned in Start, so callers must not use it before this object's Start has run.
    /// </summary>
    public static ObstaclIns Instance;
    SWS.PathManager pathManager;
    /// <summary>
    /// Waypoints per segment: one tenth of the path, truncated, so with 105 waypoints it is 10 and
    /// the last 5 waypoints never start a segment.
    /// </summary>
    int countNum;
    public GameObject objCube;
    Transform[] pathTrans;
    int totoalWayPointsNum;

    GameObject insObjTemp;
    [System.NonSerialized]
    public int pointsLength;
    int beginIndex;
    int tempEndIndex;
    Vector3 lookVec;
    float rotangle;
    int randomIndex;
    int orderNumTotal;
    int randomNumTotal;

    GameObject tempObj;
    GameObject[] tempInsObj;
    [System.NonSerialized]
    public int douziShuliang = 2;

    [System.NonSerialized]
    public float xiandouDisRate;
    [System.NonSerialized]
    public bool showTengMan = true;

    Vector3 xiandouTemp = Vector3.zero;
    /// <summary>
    /// Waypoint where CreatXianDou starts its bean line, so that method needs at least 16
    /// waypoints.
    /// </summary>
    int xiandouIndex = 14;
    
    [System.NonSerialized]
    public bool canNotIns = false;
    public GameObject gateObj;

    int gamePointLength;
    
    [System.NonSerialized]
    public System.Collections.Generic.List<GameObject> xiandouInNow = new System.Collections.Generic.List<GameObject>();
    [System.NonSerialized]
    public System.Collections.Generic.List<GameObject> xiandouobjInSecond = new System.Collections.Generic.List<GameObject>();
    [System.NonSerialized]
    public System.Collections.Generic.List<GameObject> xiandouobjInThird = new System.Collections.Generic.List<GameObject>();

    float randomxiandourate;

    GameObject xiandouObjTemp;
    GameObject zuanshiObjTemp;
    float rotateXianDou;

    /// <summary>
    /// Obstacles of the newest segment; objInSecond and objInThird hold the two before it, so
    /// InsObj keeps at most three segments spawned.
    /// </summary>
    System.Collections.Generic.List<GameObject> objInNow = new System.Collections.Generic.List<GameObject>();
    System.Collections.Generic.List<GameObject> objInSecond = new System.Collections.Generic.List<GameObject>();
    System.Collections.Generic.List<GameObject> objInThird = new System.Collections.Generic.List<GameObject>();

    float[] xiandouRotAngle = { 3.6f, 4.8f };
    void Start()
    {
        Instance = this;

        // Needs an object tagged wayManager carrying a PathManager; the waypoint entries are
        // copied once into pathTrans.
        pathManager = GameObject.FindWithTag("wayManager").GetComponent<SWS.PathManager>();
        totoalWayPointsNum = pathManager.waypoints.Length;
        pathTrans = new Transform[totoalWayPointsNum];
        for (int i = 0; i < totoalWayPointsNum; i++)
        {
            pathTrans[i] = pathManager.waypoints[i];
        }

        countNum = (int)(totoalWayPointsNum * 0.1f);
        int tempint = 0;
        // Marks each of the 10 segment starts with an objCube, e.g. 100 waypoints put cubes at 0,
        // 10, ..., 90; fewer than 10 waypoints make countNum 0 and stack every cube on waypoint 0.
        for (int i = 0; i < 10; i++)
        {
            tempint = i * countNum;
            Instantiate(objCube, pathTrans[tempint].position, pathTrans[tempint].rotation);
        }
    }

    /// <summary>
    /// Hands every object of all three obstacle generations to the pooling system, resets the
    /// template cursor and segment to 0 and rerolls the twist, for a run from the path's beginning.
    /// </summary>
    public void Restart(){
        if (objInNow.Count>0)
        {
            foreach (var item in objInNow)
            {
                RunPoolingSystem.Instance.RemoveInsObjOutofPool(item);
            }
            objInNow.Clear();
        }

        if (objInSecond.Count > 0)
        {
            foreach (var item in objInSecond)
            {
                RunPoolingSystem.Instance.RemoveInsObjOutofPool(item);
            }
            objInSecond.Clear();
        }

        if (objInThird.Count > 0)
        {
            foreach (var item in objInThird)
            {
                RunPoolingSystem.Instance.RemoveInsObjOutofPool(item);
            }
            objInThird.Clear();
        }

        randomIndex = 0;
        rotangle = Random.Range(0, 360);
        pointsLength = 0;
    }

    /// <summary>
    /// Same clearing as Restart, but pointsLength is kept so the next InsObj fills the segment the
    /// run had reached.
    /// </summary>
    public void ResumeFuhuo(){
        if (objInNow.Count > 0)
        {
            foreach (var item in objInNow) 
            {
                RunPoolingSystem.Instance.RemoveInsObjOutofPool(item);
            }
            objInNow.Clear();
        }

        if (objInSecond.Count > 0)
        {
            foreach (var item in objInSecond)
            {
                RunPoolingSystem.Instance.RemoveInsObjOutofPool(item);
            }
            objInSecond.Clear();
        }

        if (objInThird.Count > 0)
        {
            foreach (var item in objInThird)
            {
                RunPoolingSystem.Instance.RemoveInsObjOutofPool(item);
            }
            objInThird.Clear();
        }

        randomIndex = 0;
        rotangle = Random.Range(0, 360);
    }

    /// <summary>
    /// Called once per segment: ages earlier spawns, picks a template, then gives each of countNum
    /// waypoints from segment pointsLength an obstacle, beans and possibly a gem.
    /// </summary>
    public void InsObj()
    {
        if (canNotIns)
        {
            return;
        }
        // Generations shift only when the newest list has content; objects pushed out of the third
        // generation go back to the pool.
        if (objInNow.Count > 0)
        {
            if (objInSecond.Count > 0)
            {
                if (objInThird.Count>0)
                {
                    foreach (var item in objInThird)
                    {
                        RunPoolingSystem.Instance.RemoveInsObjOutofPool(item);
                    }
                    objInThird.Clear();
                    foreach (var item in objInSecond)
                    {
                        objInThird.Add(item);
                    }
                    objInSecond.Clear();
                }
                else
                {
                    foreach (var item in objInSecond)
                    {
                        objInThird.Add(item);
                    }
                    objInSecond.Clear();
                }
            }
            foreach (var item in objInNow)
            {
                objInSecond.Add(item);
            }

            objInNow.Clear();
        }

        // Beans and gems age through their own three lists in the same way.
        if (xiandouInNow.Count>0)
        {
            if (xiandouobjInSecond.Count > 0)
            {
                if (xiandouobjInThird.Count > 0)
                {
                    foreach (var item in xiandouobjInThird)
                    {
                        RunPoolingSystem.Instance.RemoveInsObjOutofPool(item);
                    }
                    xiandouobjInThird.Clear();
                    foreach (var item in xiandouobjInSecond)
                    {
                        xiandouobjInThird.Add(item);
                    }
                    xiandouobjInSecond.Clear();
                }
                else
                {
                    foreach (var item in xiandouobjInSecond)
                    {
                        xiandouobjInThird.Add(item);
                    }
                    xiandouobjInSecond.Clear();
                }
            }
            foreach (var item in xiandouInNow)
            {
                xiandouobjInSecond.Add(item);
            }

            xiandouInNow.Clear();
        }



        // With 100 waypoints and pointsLength 3, this segment covers waypoints 30 to 39.
        beginIndex = pointsLength * countNum;
        // Template choice runs in phases over the N templates of the current world: N calls step
        // randomIndex in order with wraparound, N calls pick at random, then one call resets both
        // counters and reuses the last index. With both counters and randomIndex at 0 and N = 3,
        // that gives 1, 2, 0, three random picks, then a repeat.
        if (orderNumTotal < RunPoolingSystem.Instance.inObjsShuZu[ShijiDate.instance.shijieNow].insObjs.Length)
        {
            randomIndex++;
            orderNumTotal++;
            if (randomIndex >= RunPoolingSystem.Instance.inObjsShuZu[ShijiDate.instance.shijieNow].insObjs.Length)
            {
                randomIndex = 0;
            }
        }
        else if (randomNumTotal < RunPoolingSystem.Instance.inObjsShuZu[ShijiDate.instance.shijieNow].insObjs.Length)
        {
            randomNumTotal++;
            randomIndex = Random.Range(0, RunPoolingSystem.Instance.inObjsShuZu[ShijiDate.instance.shijieNow].insObjs.Length);
        }
        else
        {
            orderNumTotal = 0;
            randomNumTotal = 0;
        }

        // Each segment gets a fresh starting twist, raised by 10 per waypoint below, so
        // consecutive obstacles turn progressively further about their forward axis.
        rotangle = Random.Range(0, 360);

        for (int i = 0; i < countNum; i++)
        {

            if (showTengMan)
            {
                insObjTemp = RunPoolingSystem.Instance.PutInsObjIntoPool(RunPoolingSystem.Instance.inObjsShuZu[ShijiDate.instance.shijieNow].insObjs[randomIndex], pathTrans[beginIndex].position, pathTrans[beginIndex].rotation);
            }
            rotangle += 10f;
            // The last waypoint pairs with waypoint 0. Only a segment ending on the final index
            // reaches it, as when the waypoint count is a multiple of 10.
            if (beginIndex == totoalWayPointsNum - 1)
            {
                tempEndIndex = 0;
            }
            else
            {
                tempEndIndex = beginIndex + 1;
            }
            // Points from the next waypoint back to the current one, so LookRotation faces spawns
            // against increasing index order.
            lookVec = pathTrans[beginIndex].position - pathTrans[tempEndIndex].position;
            if (showTengMan)
            {
                insObjTemp.transform.rotation = Quaternion.LookRotation(lookVec);
                insObjTemp.transform.RotateAroundLocal(insObjTemp.transform.forward, rotangle);
                objInNow.Add(insObjTemp);
            }

            // With douziShuliang 3 and xiandouDisRate 0.3, beans sit 30% and 60% of the way to the
            // next waypoint.
            for (int j = 1; j < douziShuliang; j++)
            {
                rotateXianDou += 0.05f;
                xiandouTemp = Vector3.Lerp(pathManager.waypoints[beginIndex].position, pathManager.waypoints[tempEndIndex].position, j * xiandouDisRate);
                // Below the distance threshold for the current level of skill 0 only plain beans
                // appear; at or above it each bean has about an even chance of being the double
                // variant.
                if (FenshuData.instance.this_Mishu < JiNengDate.instance.shuangbeiXianDou[JiNengDate.instance.rightNowJiNengDengji[0]])
                {
                    xiandouObjTemp = RunPoolingSystem.Instance.PutInsObjIntoPool(RunPoolingSystem.Instance.xianDouObj, xiandouTemp, Quaternion.identity);
                }
                else
                {
                    randomxiandourate = UnityEngine.Random.Range(0.0f, 1.0f);

                    if (randomxiandourate > 0.5)
                    {
                        xiandouObjTemp = RunPoolingSystem.Instance.PutInsObjIntoPool(RunPoolingSystem.Instance.xiandouShuangBeiObj, xiandouTemp, Quaternion.identity);
                    }
                    else
                    {
                        xiandouObjTemp = RunPoolingSystem.Instance.PutInsObjIntoPool(RunPoolingSystem.Instance.xianDouObj, xiandouTemp, Quaternion.identity);
                    }
                }

                xiandouObjTemp.transform.rotation = Quaternion.LookRotation(lookVec);
                xiandouObjTemp.transform.RotateAroundLocal(xiandouObjTemp.transform.forward, rotateXianDou);
                xiandouInNow.Add(xiandouObjTemp);
            }

            randomxiandourate = UnityEngine.Random.Range(0.0f, 1.0f);
            // A gem appears when the roll falls below the skill's gem rate.
            if (randomxiandourate < JiNengDate.instance.baoshinowRate[JiNengDate.instance.rightNowJiNengDengji[1]])
            {
                zuanshiObjTemp = RunPoolingSystem.Instance.PutInsObjIntoPool(RunPoolingSystem.Instance.zuanshiObj, pathTrans[beginIndex].position, Quaternion.identity);
                zuanshiObjTemp.transform.rotation = Quaternion.LookRotation(lookVec);
                // Overwrites the running bean twist, so beans after a gem continue from the gem's
                // angle.
                rotateXianDou = rotangle + 90f;
                zuanshiObjTemp.transform.RotateAroundLocal(zuanshiObjTemp.transform.forward, rotateXianDou);
                xiandouInNow.Add(zuanshiObjTemp);
            }

            beginIndex++;
        }
    }

    /// <summary>
    /// Puts gateObj at the start of the segment after pointsLength, wrapping 9 to 0, facing
    /// backward along the path like the obstacles, then clears the obstacle generations. With 100
    /// waypoints, pointsLength 4 puts it at waypoint 50 and pointsLength 9 at waypoint 0. canNotIns
    /// is set so later InsObj calls return at once.
    /// </summary>
    public void SetGatePos(){
        canNotIns = true;
        gamePointLength = pointsLength;
        if (gamePointLength<9)
        {
            gamePointLength++;
        }
        else
        {
            gamePointLength = 0;
        }
        beginIndex = gamePointLength * countNum;
        if (beginIndex == totoalWayPointsNum-1)
        {
            tempEndIndex = 0;
        }
        else
        {
            tempEndIndex = beginIndex + 1;
        }

        gateObj.transform.position = pathTrans[beginIndex].position;
        lookVec = pathTrans[beginIndex].position - pathTrans[tempEndIndex].position;
        gateObj.transform.rotation = Quaternion.LookRotation(lookVec);
        ResumeFuhuo();
    }

    /// <summary>
    /// Lays 99 plain beans from waypoint 14 toward 15 in 1% steps. Each is twisted 0.1 further than
    /// the last, starting at 3.5 and dropping to 0 once past 6.28. They are added to no list, so
    /// InsObj and Restart never recycle them, and the shared rotangle is overwritten.
    /// </summary>
    void CreatXianDou(){
        rotangle = 3.4f;

        for (int i = 1; i < 100; i++)
        {
            rotangle += 0.1f;
            if (rotangle > 6.28f)
            {
                rotangle = 0;
            }
            xiandouTemp = Vector3.Lerp(pathManager.waypoints[xiandouIndex].position, pathManager.waypoints[xiandouIndex + 1].position, 0.01f * i);

            xiandouObjTemp = RunPoolingSystem.Instance.PutInsObjIntoPool(RunPoolingSystem.Instance.xianDouObj, xiandouTemp, Quaternion.identity);


            lookVec = pathManager.waypoints[xiandouIndex].position - pathManager.waypoints[xiandouIndex + 1].position;
            xiandouObjTemp.transform.rotation = Quaternion.LookRotation(lookVec);
            xiandouObjTemp.transform.RotateAroundLocal(xiandouObjTemp.transform.forward, rotangle);
        }
    }
}
