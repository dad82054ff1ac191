/*
 * Starts a run when clicked: picks a random unlocked world, then 0.3 seconds later either opens
 * the touch-choose panel or sets the input mode, starts or restarts the path tween, resets run
 * data, runs the camera and shows the pause button two seconds later. firstDate is read from
 * PlayerPrefs in Start.
 */
using UnityEngine;
using Holoville.HOTween;
using Holoville.HOTween.Plugins;

public class UIBeginButton : MonoBehaviour {
    public GameObject pauseButton;
    public GameObject touchChoose;
    public static UIBeginButton instance;
    [System.NonSerialized]
    public int firstDate;
    

    bool first = true;

    void OnClick()
    {
        // Integer Random.Range excludes its max, so +1 makes jiesuoShiJieNum itself selectable;
        // e.g. 2 gives 0, 1 or 2.
        ShijiDate.instance.shijieNow = Random.Range(0, ShijiDate.instance.jiesuoShiJieNum + 1);
        Invoke("OnclickReact", .3f);
        TaskControl.instance.canChangeNextShijie = true;
        TaskControl.instance.noTask = true;

    }
    public void OnclickReact()
    {
        // Stored value 2 starts no run; it shows the touch choice panel and hides this button's
        // parent.
        if (firstDate == 2)
        {
            touchChoose.SetActive(true);
            transform.parent.gameObject.SetActive(false);
            ChangeSround.instance.BeginChangeAllSround(ShijiDate.instance.shijieNow);
        }
        else
        {
            // 0 and 1 pick the input control mode; other values leave chooseControl unchanged.
            if (firstDate == 0)
                InputControl.instance.chooseControl = true;
            else if (firstDate == 1)
                InputControl.instance.chooseControl = false;

            // Only this instance's first run starts the tween from the beginning; later runs
            // restart the game.
            if (first)
            {
                PathControl.instance.TweenBegin();
                first = false;
            }
            else
                PathControl.instance.RestartGame();

            AllButtonshowHide.instance.beginButton.SetActive(false);
            // Resets run start time and revive time total so this run's timing starts fresh.
            FenshuData.instance.timeBeginRun = Time.time;
            FenshuData.instance.fuhuoTimeTotal = 0;
            DataCost.instance.BeginClearThisDate();
            FenshuData.instance.BeginClearThisDate();
            ChangJingControl.instance.changjingGUI.SetActive(true);
            RunCameraControl.instance.CameraRun();
            Invoke("ShowPause", 2);
            ChangeSround.instance.BeginChangeAllSround(ShijiDate.instance.shijieNow);
        }
    }

    void Start()
    {
        firstDate = PlayerPrefs.GetInt(DataControl.GetInstance().control_CunChu_Num, DataControl.GetInstance().control_CunChu_Default);
        pauseButton.SetActive(false);
        // instance is assigned in Start, so it is unset until this object has started.
        instance = this;
    }

    void ShowPause()
    {
        pauseButton.SetActive(true);
    }
}
