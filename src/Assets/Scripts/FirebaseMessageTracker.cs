/*
 * Keeps a single persistent listener for Firebase Cloud Messaging that logs the registration token
 * and each incoming message. It also turns message data into navigation. A message received
 * outside scene 0 reloads scene 0. Data keys for offers or rate-us open the matching UI in scene
 * 0: at once if scene 0 is already active, or after a timed coroutine otherwise.
 */
using System.Collections;
using System.Collections.Generic;
using Firebase.Messaging;
using UnityEngine;
using UnityEngine.SceneManagement;

public class FirebaseMessageTracker : MonoBehaviour {
		public static FirebaseMessageTracker instance;
		/// <summary>
		/// Set once scene 0 has been requested, so later messages do not load it again. Nothing
		/// here resets it.
		/// </summary>
		bool sceneChanging;

		void Awake()
		{
				// The first instance is kept across scene loads. A duplicate that appears when its
				// scene loads again destroys its own GameObject and returns.
				if (instance == null)
				{
						instance = this;
						DontDestroyOnLoad(this);
				}
				else
				{
						DestroyObject(this.gameObject);
						return;

				}
		}

		public void Start()
		{
				QualitySettings.antiAliasing = 0;
				QualitySettings.shadowCascades = 0;//0=DISABLED|4=HIGH

        		// These are static events, so the handlers stay attached across scene loads, like
        		// the object itself.
        		Firebase.Messaging.FirebaseMessaging.TokenReceived += OnTokenReceived;
        		Firebase.Messaging.FirebaseMessaging.MessageReceived += OnMessageReceived;

		}

        public void OnTokenReceived(object sender, TokenReceivedEventArgs token) {
            UnityEngine.Debug.Log("Received Registration Token: " + token.Token);
        }

        public void OnMessageReceived(object sender, MessageReceivedEventArgs e) {
            UnityEngine.Debug.Log("Received a new message from: " + e.Message.From);
            // A message received outside scene 0 loads scene 0 and sets the time scale back to 1
            // in case the game was paused. sceneChanging limits this to the first such message.
            if(SceneManager.GetActiveScene().buildIndex != 0 && !sceneChanging){
            	sceneChanging = true;
            	SceneManager.LoadScene(0);
            	Time.timeScale=1;
            }
            if (e.Message.From.Length > 0)
            {
                UnityEngine.Debug.Log("from: " + e.Message.From);
                if(e.Message.Notification != null){
                	UnityEngine.Debug.Log("Notification Body: " + e.Message.Notification.Body);
                	UnityEngine.Debug.Log("Notification Title: " + e.Message.Notification.Title);
				}
            }
            if (e.Message.Data.Count > 0) {
                UnityEngine.Debug.Log("data:");
                foreach (System.Collections.Generic.KeyValuePair<string, string> iter in
                         e.Message.Data) {
                    UnityEngine.Debug.Log("  " + iter.Key + ": " + iter.Value);
                    // Keys and values match only the listed spellings, such as "offers", "Offers"
                    // or "OFFERS" and "true", "True" or "TRUE". Any other casing is ignored.
                    if(iter.Key == "offers" || iter.Key == "Offers" || iter.Key == "OFFERS"){
                    	if(iter.Value == "true" || iter.Value == "True" || iter.Value == "TRUE"){
							// Outside scene 0 a coroutine waits, loads scene 0 and waits again,
							// because the target panel only exists once that scene has loaded.
							// Inside scene 0 the action runs at once.
							if(SceneManager.GetActiveScene().buildIndex != 0){
	                    		StartCoroutine(LoadingUISceneOffers());
	                    	}else{
				                Offers.instance.OffersButton.onClick.Invoke();
				            }
                    	}
                    }else if(iter.Key == "rateus" || iter.Key == "Rateus" || iter.Key == "RateUs" || iter.Key == "RATEUS"){
						if(iter.Value == "true" || iter.Value == "True" || iter.Value == "TRUE"){
							if(SceneManager.GetActiveScene().buildIndex != 0){
	                    		StartCoroutine(LoadingUISceneRateUs());
	                    	}else{
				                AssetPanelRef.instance.rateusPanel.SetActive(true);
				            }
                    	}
                    }
                }
            }
        }
        /// <summary>
        /// Runs on this persistent object, so it keeps going across the scene load. WaitForSeconds
        /// counts scaled time, so both waits rely on the time scale of 1 set by the handler. The
        /// 0.3 s wait gives the new scene time to set Offers.instance before its offers button is
        /// clicked.
        /// </summary>
        IEnumerator LoadingUISceneOffers() {
        	yield return new WaitForSeconds(0.2f);
        	SceneManager.LoadScene(0);
        	Time.timeScale=1;
        	yield return new WaitForSeconds(0.3f);
        	 Offers.instance.OffersButton.onClick.Invoke();
    	}

    	/// <summary>
    	/// Follows the same sequence as LoadingUISceneOffers but ends by showing the rate-us panel
    	/// from AssetPanelRef.instance.
    	/// </summary>
    	IEnumerator LoadingUISceneRateUs() {
        	yield return new WaitForSeconds(0.2f);
        	SceneManager.LoadScene(0);
        	Time.timeScale=1;
        	yield return new WaitForSeconds(0.3f);
            AssetPanelRef.instance.rateusPanel.SetActive(true);
    	}
}
