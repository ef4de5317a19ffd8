/*
 * Gives other scripts access to the asset download panels, progress text and fill image through a
 * static instance, and on Awake runs a pending notification click action once, clearing its flag
 * first.
 */
using UnityEngine;
using UnityEngine.UI;

public class AssetPanelRef : MonoBehaviour {

	public GameObject noInternetConnection, loadingPanel, unlockPanel,lockedStatus,downloadingStatus,dailyRewardsPanel,rateusPanel;
	public Text downloadingText;
	public Image fillImage;
	public static AssetPanelRef instance;

	void Awake(){
		if (instance == null) {
			instance = this;
		}

		if(Notification.showNotificationPanel)
		{
			Notification.showNotificationPanel = false;
			Notification.instance.OnNotificationClickedAction ();
		}
	}

	public void downloadInterrupt(){
		AssetBundleManager.bundleManagerInstance.downloadInterrupt ();
	}

	void OnDestroy(){
		instance = null;
	}

}
