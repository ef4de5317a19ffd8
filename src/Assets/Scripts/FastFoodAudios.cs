/*
 * Holds the kitchen sound clips and plays them as one-shots through the AudioSource on the same
 * object. Other code reaches it through the static instance set in Awake, so the most recently
 * awakened copy is the one used.
 */
using UnityEngine;

public class FastFoodAudios : MonoBehaviour {

	public AudioClip plateLiftSound;
	public AudioClip plateDropSound;
	public AudioClip colaLifted;
	public AudioClip colaDrop;
	public AudioClip colaServed;
	public AudioClip bellSound;
	public AudioClip leafLift;
	public AudioClip tomatoLift;
	public AudioClip tomatoDrop;
	public AudioClip sauceLift;
	public AudioClip sauceDrop;
	public AudioClip itemServed;
	public AudioClip bowlPlaced;
	public AudioClip popcornDrop;
	public AudioClip popcornPic;
	public AudioClip meatLift;
	public AudioClip meatPlaced;
	public AudioClip beforeBurn;
	public AudioClip afterBurn;

	private AudioSource audiosource;

	public static FastFoodAudios instance;

	void Awake(){
		instance = this;
		audiosource = GetComponent<AudioSource>();
	}

	public void PlaySound(AudioClip clip){
		audiosource.PlayOneShot(clip);
	}

	/// <summary>
	/// Behaves like PlaySound, because PlayOneShot also uses a volume scale of 1 when none is
	/// given.
	/// </summary>
	public void PlayBeforeBurnSound(AudioClip clip){
		audiosource.PlayOneShot(clip,1);
	}
}
