/*
 * Applies saved music and sound volumes to the scene's audio sources, lets UI sliders change them
 * live, and writes them back to PlayerPrefs. Start must run first: it fills the static instance,
 * caches components from the dbms object and the "AssetDownloader" object, and sets the starting
 * volumes. Music volume goes to the bgAudioSource and, in the scene with build index 0, also to
 * the main camera's AudioSource. updatingMusic_Sound saves both values and tells active customers
 * to refresh their audio.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class Menu : MonoBehaviour {

	public static Menu instance;
	public GameObject musicSlider, soundSlider, dbms;
	public AudioSource[] allAudioSources;
	private DatabaseUI dui;
	private DatabaseManagement dbm;
	private Slider music_Slider, sound_Slider;
	private AudioSource dbmsAudioSource;
	public AudioSource bgAudioSource;
	public CustomerController[] customerCtlr;

	void Start(){

		// Only the first Menu to run Start becomes the shared instance; any later one still sets
		// up its own fields.
		if(instance == null)
			instance = this;
		dui = dbms.GetComponent<DatabaseUI> ();
		dbm = dbms.GetComponent<DatabaseManagement> ();
		allAudioSources = FindObjectsOfType(typeof(AudioSource)) as AudioSource[];

		for (int i = 0; i < allAudioSources.Length; i++) {
			allAudioSources[i].GetComponent<AudioSource>().volume = dui.getSound();
		}

		bgAudioSource = GameObject.Find ("AssetDownloader").GetComponent<AudioSource>();
		dbmsAudioSource = dbms.GetComponent<AudioSource> ();

		music_Slider = musicSlider.GetComponent<Slider> ();
		sound_Slider = soundSlider.GetComponent<Slider> ();

		if (SceneManager.GetActiveScene ().buildIndex == 0) {
			Camera.main.gameObject.GetComponent<AudioSource> ().volume = PlayerPrefs.GetFloat ("CFMusic");
		}
			
		bgAudioSource.volume = PlayerPrefs.GetFloat ("CFMusic");
		dbmsAudioSource.volume = PlayerPrefs.GetFloat ("CFSound");
	}

	public void scene2MusicSetting(){
		// The sliders are set from the live source volumes, so they match whatever Start or
		// earlier slider moves applied.
		music_Slider.value = bgAudioSource.volume;
		sound_Slider.value = dbmsAudioSource.volume;
	}

	public void VolumeControlMusic(GameObject volumeCtrl){
		float volume = volumeCtrl.GetComponent<Slider>().value;

		bgAudioSource.volume = volume;

		if (SceneManager.GetActiveScene ().buildIndex == 0) {
			Camera.main.gameObject.GetComponent<AudioSource> ().volume = volume;
		}
	}

	public void VolumeControlSound(GameObject volumeCtrl){

		float volume = volumeCtrl.GetComponent<Slider>().value;
		for(int i=0; i<allAudioSources.Length;i++){
			if(allAudioSources[i] != null)
				allAudioSources[i].GetComponent<AudioSource>().volume = volume;
		}

		// The loop above also changed bgAudioSource, so music is put back to the saved CFMusic
		// value; for example, sound slider 0.2 with saved music 0.8 leaves music at 0.8.
		bgAudioSource.volume = PlayerPrefs.GetFloat("CFMusic");
		if (SceneManager.GetActiveScene ().buildIndex == 0) {
			Camera.main.gameObject.GetComponent<AudioSource> ().volume = bgAudioSource.volume;
		}
	}

	public void updatingMusic_Sound(){

		// All audio is paused only when both volumes are exactly 0; any nonzero value unpauses it.
		if (bgAudioSource.volume == 0 && dbmsAudioSource.volume == 0) {
			AudioListener.pause = true;
		} else {
			AudioListener.pause = false;
		}

		dui.sound = dbmsAudioSource.volume;
		PlayerPrefs.SetFloat ("CFSound", dbmsAudioSource.volume);
		PlayerPrefs.SetFloat ("CFMusic", bgAudioSource.volume);

		// Customers are notified only outside scene 0, and inactive ones are skipped.
		if(SceneManager.GetActiveScene().buildIndex != 0){
			for(int i = 0; i < customerCtlr.Length; i++){
				if(customerCtlr[i].gameObject.activeInHierarchy){
					customerCtlr[i].ChangingAudio();
				}
			}
		}
	}
}
