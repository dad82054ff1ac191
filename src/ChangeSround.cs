using UnityEngine;

/// <summary>
/// Shows the scenery of one world and hides the others, with that world's music.
/// </summary>
public class ChangeSround : MonoBehaviour {

	public static ChangeSround instance;

	// One scenery object per world, 0 to 5.
	public GameObject[] allSround;

	void Awake () {
		instance = this;
	}

	/// <summary>
	/// At the start of a run, whose worlds start over from the first thresholds.
	/// </summary>
	public void BeginChangeAllSround (int shijie)
	{
		ChangJingControl.instance.BeginClearThisDate ();
		ChangeAllSround (shijie);
	}

	/// <summary>
	/// Behind the white flash, when the run reaches the next world. The effect distances follow the
	/// new world, so ChangJingControl never reads the colour of world -1.
	/// </summary>
	public void ChangeAllSround (int shijie)
	{
		for (int i = 0; i < allSround.Length; i++) {
			allSround[i].SetActive (i == shijie);
		}
		SoundControl.instance.ChangeSound (shijie);
		ChangJingControl.instance.CaculateTheEffectShowMiShu ();
	}
}
