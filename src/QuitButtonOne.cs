/*
 * On click, restores normal time and quits the application.
 */
using UnityEngine;

public class QuitButtonOne : MonoBehaviour {
	void OnClick(){
		Time.timeScale = 1;
		Application.Quit();
	}

}
