/*
 * Wires two click listeners while the panel is enabled: continue restores normal time and hides
 * this panel, and the other button restores time and reloads the current scene.
 */
using UnityEngine;

public class ContainuButton : MonoBehaviour
{
    public GameObject continueButton;
    public GameObject fanhuiButton;


    void OnEnable()
    {
        UIEventListener.Get(continueButton).onClick += ContinueButton;

        UIEventListener.Get(fanhuiButton).onClick += FanhuiButton;
    }

    void OnDisable()
    {
        // Removing in OnDisable what OnEnable added keeps re-enabling from stacking duplicate
        // handlers.
        UIEventListener.Get(continueButton).onClick -= ContinueButton;

        UIEventListener.Get(fanhuiButton).onClick -= FanhuiButton;
    }

    void ContinueButton(GameObject button){
       ShowEventOne();
    }

    void ShowEventOne()
    {
        Time.timeScale = 1f;
        gameObject.SetActive(false);
    }

    void FanhuiButton(GameObject button)
    {
        ShowEventTwo();
    }

    void ShowEventTwo()
    {
        Time.timeScale = 1f;
        Application.LoadLevel(Application.loadedLevel);
    }
}
