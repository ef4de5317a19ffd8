/*
 * Handles the back key (Escape) in the menu scene and provides panel helpers that other scripts
 * reach through the static instance. Each press closes one open panel, checking them in a fixed
 * order: the rate-us panel first, then connection and install popups, the offer panels, purchase
 * and unlock panels, the level, achievement, upgrade, help, settings, language and daily-reward
 * screens. If none is open, Escape toggles the quit confirmation, but only on the start panel and
 * only while the loading screen is hidden. Panels are mostly closed by invoking their back or
 * close buttons so those listeners run. HideAllPanel and HideOpenedPanelsOnInternetFailed close
 * panels on request from other code, also one per call.
 */
using UnityEngine;


using UnityEngine.UI;
using UnityEngine.SceneManagement;
using System.Diagnostics;
public class EventsUI : MonoBehaviour
{
	public GameObject GameQuitPanel,startPanel;
	public GameObject levelPanel,kitchenUpgradePanel,insufficientCoinsOrDiamonds,settingScreen,languageScreen;
	public GameObject achievementsScreen,gameCompleted,commonUnlockPanel,installApp,noInternetConnection,loadingScreen,dailyRewards,tapHelpPanel;
	public Button levelPanelBackButton,kitchenUpgradeBackButton,insufficientCoinsOrDiamondsBackButton,settingScreenBackButton,languageScreenCloseButton;
	public Button avhievementsScreenBackButton,gameCompletedBackButton,commonCloseButton,installAppCloseButton,noInternetConnectionCloseButton,dailyRewardsCloseButton,tapHelpPanelCloseButton;
	bool tmp;
	public static EventsUI instance;
    private void Awake()
    {
        // Set in Awake so other scripts can use EventsUI.instance from their Start; if several
        // EventsUI objects exist, the last one to wake is kept.
        instance = this;
    }

	private void Start()
	{
	    Screen.sleepTimeout = SleepTimeout.NeverSleep;	
	}
    private void Update()
    {
		if (Input.GetKeyDown(KeyCode.Escape))
        {
                // Because of the else-if chain, one panel is closed per press, and panels earlier
                // in the chain are closed first when several are open.
                if(AssetPanelRef.instance.rateusPanel.activeInHierarchy)
                {
                    AssetPanelRef.instance.rateusPanel.SetActive(false);
                }
                else if(noInternetConnection.activeInHierarchy)
                {
                    noInternetConnectionCloseButton.onClick.Invoke();
                }
                else if(installApp.activeInHierarchy)
                {
                    installAppCloseButton.onClick.Invoke();
                }
                else if(Offers.instance.videoRewardPanel.activeInHierarchy)
                {
                    Offers.instance.videoRewardPanel.SetActive(false);
                }
                else if(Offers.instance.surveyRewardPanel.activeInHierarchy)
                {
                    Offers.instance.surveyRewardPanel.SetActive(false);
                }
                else if(Offers.instance.FbConnectPanel.activeInHierarchy)
                {
                    Offers.instance.FbConnectPanel.SetActive(false);
                }
                else if(Offers.instance.superSaleOffersPanel.activeInHierarchy)
                {
                    // Offer panels are closed through their close buttons when they have one, and
                    // by simply deactivating them otherwise.
                    Offers.instance.specialOfferCloseButton.onClick.Invoke();
                }
                else if(Offers.instance.shopOffersPanel.activeInHierarchy)
                {
                    Offers.instance.shopOfferCloseButton.onClick.Invoke();
                }
                else if(Offers.instance.bigOffersPanel.activeInHierarchy)
                {
                    Offers.instance.bigOfferCloseButton.onClick.Invoke();
                }
                else if(Offers.instance.parentScreen.activeInHierarchy)
                {
                    Offers.instance.parentScreen.SetActive(false);
                }
                else if (insufficientCoinsOrDiamonds.activeInHierarchy)
                {
                    insufficientCoinsOrDiamondsBackButton.onClick.Invoke();
                }
                else if (commonUnlockPanel.activeInHierarchy)
                {
                    commonCloseButton.onClick.Invoke();
                }
                else if (gameCompleted.activeInHierarchy)
                {
                    gameCompletedBackButton.onClick.Invoke();
                }
                else if (levelPanel.activeInHierarchy)
                {
                    levelPanelBackButton.onClick.Invoke();
                }
                else if (achievementsScreen.activeInHierarchy)
                {
                    avhievementsScreenBackButton.onClick.Invoke();
                }
                else if (kitchenUpgradePanel.activeInHierarchy)
                {
                    kitchenUpgradeBackButton.onClick.Invoke();
                }
                else if (tapHelpPanel.activeInHierarchy)
                {
                    tapHelpPanelCloseButton.onClick.Invoke();
                }
                else if (settingScreen.activeInHierarchy)
                {
                    settingScreenBackButton.onClick.Invoke();
                }
                else if (languageScreen.activeInHierarchy)
                {
                    languageScreenCloseButton.onClick.Invoke();
                }
                else if (dailyRewards.activeInHierarchy)
                {
                    dailyRewardsCloseButton.onClick.Invoke();
                }
                else if (GameQuitPanel.activeInHierarchy)
                {
                    GameQuitPanel.SetActive(false);
                }
                else if (startPanel.activeInHierarchy && !loadingScreen.activeInHierarchy)
                {
                    GameQuitPanel.SetActive(true);
                }
        }
    }
    public void GameQuit()
    {
        // Killing the process ends the app at once, so Unity's normal quit sequence, such as
        // OnApplicationQuit callbacks, does not run.
        Process.GetCurrentProcess().Kill();
    }
    public void mainMenu()
	{		
		// Loads the scene at build index 0.
		SceneManager.LoadScene(0);
	}
    /// <summary>
    /// Closes the first open panel it finds, checking a shorter list than Update does.
    /// </summary>
    public void HideAllPanel()
    {
        if(noInternetConnection.activeInHierarchy)
        {
            noInternetConnectionCloseButton.onClick.Invoke();
        }
        else if(Offers.instance.videoRewardPanel.activeInHierarchy)
        {
            Offers.instance.videoRewardPanel.SetActive(false);
        }
        else if(installApp.activeInHierarchy)
        {
            installAppCloseButton.onClick.Invoke();
            // When the install popup is closed, the Facebook connect panel is also hidden in the
            // same call, so both go away together.
            if(Offers.instance.FbConnectPanel.activeInHierarchy)
            {
                Offers.instance.FbConnectPanel.SetActive(false);
            }
        }
        else if(Offers.instance.FbConnectPanel.activeInHierarchy)
        {
            Offers.instance.FbConnectPanel.SetActive(false);
        }
        else if (insufficientCoinsOrDiamonds.activeInHierarchy)
        {
            insufficientCoinsOrDiamondsBackButton.onClick.Invoke();
        }
        else if (commonUnlockPanel.activeInHierarchy)
        {
            commonCloseButton.onClick.Invoke();
        }
        else if (settingScreen.activeInHierarchy)
        {
            settingScreenBackButton.onClick.Invoke();
        }
        else if (languageScreen.activeInHierarchy)
        {
            languageScreenCloseButton.onClick.Invoke();
        }
    }
    public void OnClickHideFunction(GameObject hide)
    {
        hide.SetActive(false);
    }
    /// <summary>
    /// Only the common unlock panel is closed here; every other panel stays as it is.
    /// </summary>
    public void HideOpenedPanelsOnInternetFailed()
    {
        if (commonUnlockPanel.activeInHierarchy)
        {
            commonCloseButton.onClick.Invoke();
        }
    }
}
