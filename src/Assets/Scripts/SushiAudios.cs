/*
 * Keeps named sound clips and plays them through one AudioSource, reached via a static reference.
 */
using UnityEngine;

public class SushiAudios : MonoBehaviour {

	public AudioClip plateSound;
	public AudioClip itemServed;
	public AudioClip itemDrop;
	public AudioClip riceBoiling;
	public AudioClip soupBoiling;
	public AudioClip sushiRolling;
	public AudioClip juicePick;
	public AudioClip juiceDrop;
	public AudioClip match;
	public AudioClip itemPrepared;

	AudioSource audiosource;

	public static SushiAudios instance;


	// Use this for initialization
	void OnEnable()
	{
		// The most recently enabled copy becomes the shared instance.
		instance = this;
		audiosource = GetComponent<AudioSource> ();
	}

	public void PlaySound(AudioClip clip)
	{
		// Volume is read from the saved "CFSound" preference on every call; if that key is unset,
		// GetFloat returns 0 and playback is silent.
		audiosource.volume = PlayerPrefs.GetFloat ("CFSound");
		audiosource.PlayOneShot (clip);
	}
}
