using UnityEngine;

/// <summary>
/// Music and sound effects: each world's music, the menu music, and the shop, bean and gem sounds.
/// </summary>
public class SoundControl : MonoBehaviour {

	public static SoundControl instance;

	public AudioSource musicSource;
	public AudioSource effectSource;
	// One music clip per world, 0 to 5.
	public AudioClip[] shijieClips;
	public AudioClip beginClip;
	public AudioClip shangdianClip;
	public AudioClip douziClip;
	public AudioClip zuanshiClip;

	void Awake () {
		instance = this;
	}

	void Start () {
		PlayBeginSound ();
	}

	public void ChangeSound (int shijie)
	{
		PlayMusic (shijieClips[shijie]);
	}

	public void PlayBeginSound ()
	{
		PlayMusic (beginClip);
	}

	public void ShangDianSound ()
	{
		PlayEffect (shangdianClip);
	}

	public void PlayDouziSound ()
	{
		PlayEffect (douziClip);
	}

	public void PlayZuanShiSound ()
	{
		PlayEffect (zuanshiClip);
	}

	/// <summary>
	/// Sets the volume of everything heard; the settings slider reads it back.
	/// </summary>
	public void AudioControl (float volume)
	{
		AudioListener.volume = volume;
	}

	void PlayMusic (AudioClip clip)
	{
		musicSource.clip = clip;
		musicSource.loop = true;
		musicSource.Play ();
	}

	void PlayEffect (AudioClip clip)
	{
		effectSource.clip = clip;
		effectSource.Play ();
	}
}
