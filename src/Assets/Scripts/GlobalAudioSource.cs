/*
 * Keeps one audio player alive across scene loads. The first instance becomes the static instance
 * and any later copy destroys itself. PlaySound layers clips at the volume saved in PlayerPrefs.
 */
using UnityEngine;

public class GlobalAudioSource : MonoBehaviour {

    public static GlobalAudioSource instance;
    AudioSource audioRef;
    // Use this for initialization
    void Awake () {
        if (instance == null)
        {
            instance = this;
            DontDestroyOnLoad(this);
        }
        else
        {
            DestroyObject(gameObject);
            return;
        }
        audioRef = GetComponent<AudioSource>();
        audioRef.volume = PlayerPrefs.GetFloat("CFSound");
    }
	
    public void PlaySound(AudioClip clip)
    {
        audioRef.PlayOneShot(clip);
    }

}
