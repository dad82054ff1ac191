/*
 * Drives the run's input and state changes: each frame it reads keys according to
 * GameStateControl's state. It steers the runner around moveObj, pauses or resumes the SWS spline
 * mover, and restarts after game over. Public methods bundle the call order for starting, resuming
 * and ending a run across splineMove, ObstaclIns and the data singletons. instance is set in Awake
 * so other scripts can use it from their Start onward.
 */
using UnityEngine;
using System.Collections;
using System;

public class PathControl : MonoBehaviour
{
    [System.NonSerialized]
    public int typeControlIndex;//0镞犺嚜鍔ㄢ€斺€旈€氳繃鑿滃崟閫夋嫨涓嶅悓璺緞鐨?1Right绾胯矾鈥斺€旂粦瀹歌赋浜哄彸閿?
    public GameObject moveObj;
    public static PathControl instance;
    Hashtable args;
    [System.NonSerialized]
    public int currentIndex;
    public GameObject runner;
    float rotateSpeed;
    Vector3 rotateMask = Vector3.zero;
    /// <summary>
    /// Degrees per second of steering; holding A for half a second at 200 swings the runner 100
    /// degrees.
    /// </summary>
    public float turningAngle = 200f;
    Quaternion qua = Quaternion.identity;
    [System.NonSerialized]
    public int nextIndex=1;
    [System.NonSerialized]
    public int theThirdNextIndex=2;

    /// <summary>
    /// While set, each frame turns the runner exactly as holding A or D does.
    /// </summary>
    [System.NonSerialized]
    public bool turnLeft = false;
    [System.NonSerialized]
    public bool turnRight = false;

    void Awake()
    {
        instance = this;
    }
    void Start()
    {
        InitIndex();
    }
    void Update()
    {
        switch (GameStateControl.Instance.mGameState)
        {
            //鈩?鈩?鈩?鈩?鈩?鈩?鈩?鈩?鈩?鈩?灏氭湭寮€濮嬫父鎴忚椹?鈩?鈩?鈩?鈩?鈩?鈩?鈩?鈩?鈩?鈩?鈩?
            case GameStateControl.GameState.gameBegin:
                if (Input.GetKeyDown(KeyCode.S))
                {
                    TweenBegin();
                }
                break;

            //鈩?鈩?鈩?鈩?鈩?鈩?鈩?鈩?鈩?鈩?杩愬姩涓?鈩?鈩?鈩?鈩?鈩?鈩?鈩?鈩?鈩?鈩?鈩?鈩?
            case GameStateControl.GameState.gameRunning:
                ///鈩?鈩?鈩?鈩?鈩?鈩?鈩?鈩?鈩?鈩?鈩?鈩?鈩?鈩?鈩?鈩?鈩?鈩?閿洏鎿嶆帶鈩?鈩?鈩?鈩?鈩?鈩?鈩?鈩?鈩?鈩?鈩?鈩?鈩?鈩?鈩?鈩?鈩?鈩?鈩?鈩?鈩?鈩?鈩?鈩?鈩?
                if (Input.GetKey(KeyCode.A) || turnLeft)
                {
                    // RotateAround pivots the runner about moveObj's position on moveObj's forward
                    // axis, so it circles that point rather than turning in place.
                    runner.transform.RotateAround(moveObj.transform.position, moveObj.transform.forward, turningAngle * Time.deltaTime);
                }
                if (Input.GetKey(KeyCode.D) || turnRight)
                {
                    runner.transform.RotateAround(moveObj.transform.position, moveObj.transform.forward, -turningAngle * Time.deltaTime);
                }
                if (Input.GetKeyDown(KeyCode.E))
                {
                    ItweenStop();
                }
                // In the running state S both resumes the mover here and sets timeScale to 1 below
                // in the same frame.
                if (Input.GetKeyDown(KeyCode.S))
                {
                    ItweenResume();
                }
                if (Input.GetKeyDown(KeyCode.P))
                {
                    GameStateControl.Instance.mGameState = GameStateControl.GameState.gamePause;
                }
                break;
            //鈩?鈩?鈩?鈩?鈩?鈩?鈩?鈩?鈩?鈩?杞︽€у凡缁忔鎸冣攢鈫掓父鎴忕粨鏉?鈩?鈩?鈩?鈩?鈩?鈩?鈩?鈩?鈩?鈩?
            case GameStateControl.GameState.gameOver:

                if (Input.GetKeyDown(KeyCode.R))
                {
                    RestartGame();
                }
                break;
        }

        // Checked after the switch in every state; Space freezes time and S restores it, with
        // Space winning if both are pressed in one frame.
        if (Input.GetKeyDown(KeyCode.Space))
        {
            Time.timeScale = 0;
        }
        else if (Input.GetKeyDown(KeyCode.S))
        {
            Time.timeScale = 1;
        }
    }

    public void RestartGame()
    {
        // State becomes running before the obstacles are reset and the mover is started again.
        GameStateControl.Instance.mGameState = GameStateControl.GameState.gameRunning;
        ObstaclIns.Instance.Restart();
        SWS.splineMove.Instance.Resume();
        SWS.splineMove.Instance.Stop();
        SWS.splineMove.Instance.StartMove();
    }

    void ItweenCamera()
    {
        iTween.MoveTo(moveObj, args);
    }

    /// <summary>
    /// Unity calls Reset when the component is added or reset in the editor, placing this object at
    /// the origin with no rotation.
    /// </summary>
    void Reset()
    {
        transform.position = Vector3.zero;
        transform.eulerAngles = Vector3.zero;
    }

    public void TweenBegin()
    {
       
        SWS.splineMove.Instance.StartMove();
        // Per-run data in DataCost and FenshuData is cleared before the state flips to running.
        DataCost.instance.BeginClearThisDate();
        FenshuData.instance.BeginClearThisDate();
        GameStateControl.Instance.mGameState = GameStateControl.GameState.gameRunning;

    }

    /// <summary>
    /// Only pauses the mover; the game state is left unchanged.
    /// </summary>
    public void ItweenStop()
    {
        SWS.splineMove.Instance.Pause();
    }

    public void ItweenResume()
    {
        GameStateControl.Instance.mGameState = GameStateControl.GameState.gameRunning;
        // Clears the spawned obstacle generations but keeps the reached segment, so the run
        // continues from where it was.
        ObstaclIns.Instance.ResumeFuhuo();
        SWS.splineMove.Instance.Resume();
    }

    void InitIndex()
    {
        // Three consecutive indices starting at 0.
        currentIndex = 0;
        nextIndex = 1;
        theThirdNextIndex = 2;

    }

    internal void GameOver()
    {
        // Both ending paths pause movement first, then pass the result to GameOverData.
        ItweenStop();
        GameOverData.instance.GameOver();
    }

    internal void GameWon()
    {
        ItweenStop();
        GameOverData.instance.GameWon();
    }
}
