/*
 * On click, restores normal time and hides this button's parent.
 */
using UnityEngine;

public class QuitButtonTwo : MonoBehaviour {
	void OnClick(){
		Time.timeScale = 1;
		transform.parent.gameObject.SetActive(false);
	}
}
