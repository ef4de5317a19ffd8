/*
 * Handles the in-game menu buttons: showing and hiding panels, pausing, resuming, restarting and
 * returning to the start scene. Pausing pauses every AudioSource present at that moment, sets
 * EventsMainGame.isPauseGame and sets Time.timeScale to 0. Resume and restart undo the flag and
 * time scale.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;

public class Menu_buttonScript : MonoBehaviour {

	private AudioSource[] allAudioSources;
	public GameObject gameCompletionWindow;
	public GameObject backgroundPanel,pausewindow;

	void stopAllAudio(){
		// The sources are searched again on each call, so ones created since the last call are
		// included.
		allAudioSources = (FindObjectsOfType(typeof(AudioSource)) as AudioSource[]);
		foreach(AudioSource audio in allAudioSources)
		{
			audio.Pause();
		}
	}

	void playAllAudio(){
		allAudioSources = (FindObjectsOfType(typeof(AudioSource)) as AudioSource[]);
		foreach(AudioSource audio in allAudioSources)
		{
			audio.UnPause();
		}
	}

	public void menuButtonClick(){
		if (gameCompletionWindow.activeInHierarchy) {
			backgroundPanel.SetActive (true);
		} 
	}

	public void resumeButtonClick(){
		if (gameCompletionWindow.activeInHierarchy) {
			backgroundPanel.SetActive (false);
			pausewindow.SetActive(true);
		} 
	}

	public void OnClickShowFunction(GameObject show){
		show.SetActive (true);
	}

	public void OnClickHideFunction(GameObject hide){
		hide.SetActive (false);
	}

	public void resume(){
		playAllAudio ();
		EventsMainGame.isPauseGame = false;
		Time.timeScale = 1f;
	}

	public void restart(){
		EventsMainGame.isPauseGame = false;
		Time.timeScale = 1f;
		// Scene 1 is reloaded fresh, so its audio starts again without needing UnPause.
		SceneManager.LoadScene (1);
	}

	public void pauseGame(){
		stopAllAudio();
		EventsMainGame.isPauseGame = true;
		Time.timeScale = 0f;
	}

	public void mainScreen(){
		Offers.instance.ShowTips();
		// Time scale is reset before the coroutine starts because WaitForSeconds counts scaled
		// time and would never finish at 0.
		Time.timeScale = 1f;
		Menu.instance.bgAudioSource.GetComponent<AudioSource>().Pause();
		StartCoroutine( LoadUIScene());
	}

	IEnumerator LoadUIScene(){
		Offers.instance.loadingCanvas.SetActive(true);
		yield return new WaitForSeconds(1f);
		AsyncOperation asyncLoad = SceneManager.LoadSceneAsync( 0 );
		// Yielding each frame keeps the coroutine running until the asynchronous load of scene 0
		// completes.
		while ( !asyncLoad.isDone ) {
			yield return null;
		}  
	}
}
