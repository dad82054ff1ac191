/*
 * After a click, waits 0.2 seconds, then freezes game time and shows the pause button, ignoring
 * repeat clicks during the wait.
 */
using UnityEngine;
using Holoville.HOTween;
using Holoville.HOTween.Plugins;

public class GUIPause : MonoBehaviour {
    public GameObject pauseButton;
    bool show = true;
    void OnClick()
    {
        if (show)
        {
            show = false;
            Invoke("ShowEvent", .2f);
        }

    }

    void ShowEvent()
    {
        Time.timeScale = 0;
        pauseButton.SetActive(true);
        show = true;
    }
    
}
