/*
 * Keeps one interstitial ad holder alive across scene loads and destroys later duplicates.
 * ShowInterstitial shows the ad only once it has loaded.
 */
using UnityEngine;
using GoogleMobileAds.Api;

public class Ads : MonoBehaviour {

	public static Ads adsInstance;
	public InterstitialAd interstitial;

	void Awake()
	{
		if (adsInstance == null)
		{
			adsInstance = this;
			DontDestroyOnLoad(this);
		}
		else
		{
			DestroyObject(gameObject);
			return;
		}
	}

	void Start()
	{
		string adUnitId = "YOUR_INTERSTITIAL_AD_UNIT_ID";
		interstitial = new InterstitialAd(adUnitId);
	}

	public void ShowInterstitial()
	{
		if (interstitial.IsLoaded())
		{
			interstitial.Show();
		}
	}
}
