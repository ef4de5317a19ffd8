// Stand-in for the Google Mobile Ads plug-in: the interstitial ad that Ads (src/Assets/Scripts/Ads.cs) makes,
// asks IsLoaded() and shows. There are no ads here: no ad ever loads (IsLoaded() answers false) and Show()
// does nothing.
namespace GoogleMobileAds.Api {
	public class InterstitialAd {
		public InterstitialAd(string adUnitId) {
		}
		public bool IsLoaded() {
			return false;
		}
		public void Show() {
		}
	}
}
