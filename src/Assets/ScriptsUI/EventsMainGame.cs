/*
 * Handles the Android back key (Escape) in the gameplay scene. Each press closes the topmost open
 * panel, checking them in a fixed order: offer panels first, then the install, settings, menu,
 * bonus, free-diamond, insufficient-funds, rate-us, level and booster-help panels. If none of
 * these is open and the pause window is hidden, the press opens the menu instead. Most panels are
 * closed by invoking their own back button, so that button's listeners run. HideAll repeats part
 * of the same order, and the remaining methods are small show, hide, quit and scene-change helpers
 * used by UI buttons.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class EventsMainGame : MonoBehaviour
{
	public static bool isPauseGame = false;
    float initialVolume;
    public Button menuButton,gameCompletionHomeButton;
    public GameObject menuPanel,kitchenPanel,gameCompletionPanel,bonusPopUpCoinPanel,bonusPopUpDiamondPanel;
    public Button bonusPopUpCoinPanelBackButton,bonusPopUpDiamondPanelBackButton,menuPanelBackButton;
    public GameObject pauseWindow;
    public GameObject bonusQuestionMark;
    public Button bonusQuestionMarkBackButton;
	public GameObject settingsPanel;
	public Button settingsPanelOkButton;
	public GameObject levelPanel;
	public Button levelPanelBackButton;
	public GameObject insufficientCoinsOrDiamonds;
	public Button insufficientCoinsOrDiamondsBackButton;
	public GameObject gameCompleted;
	public GameObject installAppPopup;
	public Button gameCompletedNoButton,installAppPopupCloseButton;
	Button menuPanelChildButton;
    public GameObject rateUsPanel;
    public GameObject freeDiamonds;

    void Start()
    {
        // Stops the screen from dimming or locking during gameplay.
        Screen.sleepTimeout = SleepTimeout.NeverSleep;
    }
    void Update()
    {
        // The else-if chain closes only one panel per key press, and its order sets the priority;
        // moving a branch changes which panel is closed first when several are open.
        if (Input.GetKeyDown(KeyCode.Escape))
        {
            if(Offers.instance.videoRewardPanel.activeInHierarchy)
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
                // Closing is done through the close button's onClick rather than SetActive, so
                // whatever cleanup is wired to that button also runs.
                Offers.instance.specialOfferCloseButton.onClick.Invoke();
            }
            else if(Offers.instance.parentScreen.activeInHierarchy)
            {
                Offers.instance.parentScreen.SetActive(false);
            }
            else if (installAppPopup.activeInHierarchy)
            {
                installAppPopupCloseButton.onClick.Invoke();
            }
            else if (settingsPanel.activeInHierarchy)
            {
                settingsPanelOkButton.onClick.Invoke();
            }
            else if (menuPanel.activeInHierarchy)
            {
                menuPanelBackButton.onClick.Invoke();
            }
            else if (bonusQuestionMark.activeInHierarchy)
            {
                bonusQuestionMarkBackButton.onClick.Invoke();
            }
            else if (bonusPopUpCoinPanel.activeInHierarchy)
            {
                bonusPopUpCoinPanelBackButton.onClick.Invoke();
            }
            else if (bonusPopUpDiamondPanel.activeInHierarchy)
            {
                bonusPopUpDiamondPanelBackButton.onClick.Invoke();
            }
            else if (freeDiamonds.activeInHierarchy)
            {
                freeDiamonds.SetActive(false);
            }
            else if (insufficientCoinsOrDiamonds.activeInHierarchy)
            {
                insufficientCoinsOrDiamondsBackButton.onClick.Invoke();
            }
            else if (rateUsPanel.activeInHierarchy)
            {
                rateUsPanel.SetActive(false);
            }
            else if (levelPanel.activeInHierarchy)
            {
                levelPanelBackButton.onClick.Invoke();
            }
			else if(DatabaseManagement.instance!=null && DatabaseManagement.instance.boostersHelpPanel.activeInHierarchy)
			{
				DatabaseManagement.instance.BoosterHelpCloseButton();
			}
            else if (!(pauseWindow.activeInHierarchy))
            {
                menuButton.onClick.Invoke();
            }

        }
        // GetKey is true on every frame the End key is held, so the pause window is shown and the
        // menu button is invoked once per frame for as long as it is down.
        if (Input.GetKey(KeyCode.End))
        {
            pauseWindow.SetActive(true);
            menuButton.onClick.Invoke();
        }

    }
    void TimeScale()
    {
        // Returns the game to normal speed, undoing any pause done by setting timeScale to 0.
        Time.timeScale = 1;
    }
    /// <summary>
    /// Closes only the first open panel in this order, so a caller that needs everything closed
    /// must call it repeatedly; it does not touch the offer panels, free diamonds, rate-us or
    /// booster-help panels.
    /// </summary>
    public void HideAll()
    {
	        if (installAppPopup.activeInHierarchy)
	        {
	            installAppPopupCloseButton.onClick.Invoke();
	        }
	        else if (settingsPanel.activeInHierarchy)
	        {
	            settingsPanelOkButton.onClick.Invoke();
            }
	        else if (menuPanel.activeInHierarchy)
	        {
	            menuPanelBackButton.onClick.Invoke();
	        }
	        else if (bonusQuestionMark.activeInHierarchy)
	        {
	            bonusQuestionMarkBackButton.onClick.Invoke();
	        }
	        else if (bonusPopUpCoinPanel.activeInHierarchy)
	        {
	            bonusPopUpCoinPanelBackButton.onClick.Invoke();
	        }
	        else if (bonusPopUpDiamondPanel.activeInHierarchy)
	        {
	            bonusPopUpDiamondPanelBackButton.onClick.Invoke();
            }
	        else if (insufficientCoinsOrDiamonds.activeInHierarchy)
	        {
	            insufficientCoinsOrDiamondsBackButton.onClick.Invoke();
	        }
	        else if (levelPanel.activeInHierarchy)
	        {
	            levelPanelBackButton.onClick.Invoke();
            }
    }

	public void OnClickShowFunction(GameObject show)
    {
        show.SetActive(true);
    }
    public void OnClickHideFunction(GameObject hide)
    {
        hide.SetActive(false);
    }
    public void GameQuit()
    {
        Application.Quit();
    }
	public void mainMenu()
	{
		// Loads the scene at build index 1.
		SceneManager.LoadScene(1);
	}
}
