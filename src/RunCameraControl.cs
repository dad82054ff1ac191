/*
 * Runs two frame-driven transitions for the player models. CameraRun turns on cameraRun and slides
 * the runner back until it is hidden. PlayerFly moves a flying model out to its placed position
 * for a skill-dependent time and then back again. When the flight ends it restores spline speed,
 * clears skill flag 3, and re-enables obstacles and single beans in ObstaclIns.
 */
using UnityEngine;

public class RunCameraControl : MonoBehaviour
{
    public GameObject cameraRun;

    public GameObject runerPlayer;
    Vector3 playerPos;
    Vector3 playerPosChange;

    public static RunCameraControl instance;
    float nearMe;
    bool changePlayer = false;
    public GameObject playerFly;
    Vector3 playFlyPos;
    RaycastHit hit;

    float timeNow;
    float playerFlyMove;
    public Shader shaders;
    void Awake()
    {
        instance = this;
    }
    void Start()
    {
        CameraBeginRun();
        playerPos = runerPlayer.transform.localPosition;
        playerPosChange = playerPos;


        // The flyer's editor placement becomes the flight target, and the flyer starts at its
        // parent's origin.
        playFlyPos = playerFly.transform.localPosition;
        playerFly.transform.localPosition = Vector3.zero;
    }

    void Update()
    {
        if (changePlayer)
        {
            // Steps are per frame, not per second: nearMe reaches 1 after about 1000 frames, by
            // which time the runner has moved about 10 units back in local z.
            nearMe += 0.001f;

            playerPosChange.z -= 0.01f;

            runerPlayer.transform.localPosition = playerPosChange;

            if (nearMe >= 1)
            {
                runerPlayer.SetActive(false);
                changePlayer = false;
            }
        }

        if (playerFlayNow)
        {
            // Before timeNow the flyer eases out toward playFlyPos; afterwards its factor drops
            // 0.03 per frame and it shrinks back toward the origin.
            if (Time.time > timeNow)
            {
                playerFlyMove -= 0.03f;
                // Clamping to 0 lets the exact equality test below be reached.
                playerFlyMove = Mathf.Max(playerFlyMove, 0);
                playerFly.transform.localPosition = Vector3.Lerp(Vector3.zero, playerFly.transform.localPosition, playerFlyMove);
                if (playerFlyMove == 0)
                {
                    playerFlayNow = false;

                    // Clearing skill flag 3 ends the protection GameOverControl gives while it is
                    // set.
                    JiNengShow.instance.jinengShow[3] = false;
                    ChangeBackSpeed();
                    UIJinengShow.instance.JinengShowMoveBack(3);
                    ObstaclIns.Instance.douziShuliang = 2;
                    ObstaclIns.Instance.showTengMan = true;
                }
            }
            else
            {
                playerFlyMove += 0.001f;
                playerFlyMove = Mathf.Min(playerFlyMove, 1);
                playerFly.transform.localPosition = Vector3.Lerp(playerFly.transform.localPosition, playFlyPos, playerFlyMove);
            }
        }

    }
    public void CameraBeginRun()
    {
        cameraRun.SetActive(false);

    }

    public void CameraRun()
    {
        if (!changePlayer)
        {
            // The guard keeps a second call from restarting a slide in progress; daojuShowTime is
            // pushed 3 seconds ahead.
            ChangJingControl.instance.daojuShowTime = Time.time + 3f;
            changePlayer = true;
            nearMe = 0;
            cameraRun.SetActive(true);
            runerPlayer.transform.localPosition = playerPos;
        }
    }

    void Init(){
        playerFly.SetActive(false);
    }

    bool playerFlayNow = false;
    public void PlayerFly(){
        if (!playerFlayNow)
        {
            playerFly.SetActive(true);
            playerFlayNow = true;
            // Flight lasts 10 seconds plus the level of skill 3, so level 2 gives 12 seconds;
            // calls during a flight are ignored.
            timeNow = Time.time + 10f + JiNengDate.instance.rightNowJiNengDengji[3];
            playerFlyMove = 0;
            ChangeSpeed();
        }
    }

    void ChangeSpeed(){
        // Flight speed 1000; ChangeBackSpeed restores 360 when the flight ends.
        SWS.splineMove.Instance.ChangeSpeed(1000f);
    }

    void ChangeBackSpeed()
    {
        SWS.splineMove.Instance.ChangeSpeed(360);
    }
}
