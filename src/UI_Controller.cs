/*
 * Drives the main menu. Each button handler plays a click sound when a SoundController exists,
 * then shows one panel and hides others; the closing handlers return to the main menu panel. It
 * also fetches and shows Heyzap ads and logs events to Flurry. It keeps totalRewardTxt in step
 * with the star total from Constant, which PlayerBuyHandler also writes. A static instance lets
 * UnityAdsManager call reward after a finished rewarded video.
 */
using UnityEngine.UI;
using UnityEngine;
using UnityEngine.SceneManagement;


public class UI_Controller : MonoBehaviour
{
	/// <summary>
	/// Set by the first instance to wake; later instances do not replace it.
	/// </summary>
	public static UI_Controller instance = null;

	public GameObject levelSelection_Panel;
	public GameObject playerBuy_Panel;
	public GameObject exit_Panel;
	public GameObject settingPanel;
	public GameObject mainMenuPanel;
	LevelController level;
	public Text totalRewardTxt;
	SoundController soundController;
	/// <summary>
	/// Stars granted for each completed rewarded ad; both reward paths pass it to
	/// Constant.SetTotalStars.
	/// </summary>
	int rewardedCoins=100;

	void Awake()
	{
		// The fetches run in Awake, before any Start, so the rewarded, post-level and video ads
		// are requested before a menu button tries to show one.
		Heyzap.HZIncentivizedAd.Fetch ();
		Heyzap.HZIncentivizedAd.Fetch ("post-level");
		Heyzap.HZVideoAd.Fetch ();

		if (instance == null) {
			instance = this;
		}
	}

	void Start () 
	{
		HeyZapScript.HZS.ShowBanner();
		FlurryAnalyticsScript.FCS.LogFlurryEvent("MainMenu_Screen");

		soundController = FindObjectOfType<SoundController> ();
		if (soundController != null) {
			// Stops whatever track is playing before the menu music starts.
			soundController.StopMusicPlay ();
			soundController.MenuMusicPlay ();
		}

		totalRewardTxt.text = Constant.GetTotalStars().ToString();
		level = FindObjectOfType<LevelController> ();
	}

	public void RewardOnAdWatch()
	{
		HeyZapScript.HZS.ShowVideo ();
		// Only incentivized_result_complete grants stars; a click does nothing and an incomplete
		// view is only logged.
		Heyzap.HZIncentivizedAd.AdDisplayListener listener = delegate(string adState, string adTag) {
			if (adState.Equals("click")) {
			}
			if (adState.Equals("incentivized_result_complete"))
			{
				Constant.SetTotalStars(rewardedCoins);
				totalRewardTxt.text = Constant.GetTotalStars().ToString();
			}
			if (adState.Equals("incentivized_result_incomplete"))
			{
				Debug.Log("incentivized_result_incomplete");
			}
		};
		// The listener is registered after ShowVideo has been called, on every press of the
		// button.
		Heyzap.HZIncentivizedAd.SetDisplayListener (listener);
		FlurryAnalyticsScript.FCS.LogFlurryEvent("Watch_Video_Click");
	}

	public void RewardOnAdWatchButton2_Test()
	{
		// Second reward path, through Unity Ads; a finished ad comes back to reward by way of
		// UnityAdsManager.
		UnityAdsManager.instance.ShowRewardedAd();
	}

	/// <summary>
	/// Grants the same amount as the Heyzap listener and refreshes the label from the stored total.
	/// </summary>
	public void reward(){
		Constant.SetTotalStars(rewardedCoins);
		totalRewardTxt.text = Constant.GetTotalStars().ToString();
	}

	void Update () 
	{
	}

	public void MainMenuPanel()
	{
		if (soundController != null) {
			soundController.ButtonClickPlay ();
		}
		mainMenuPanel.SetActive (true);
	}

	public void MainMenuPanel_Off()
	{
		if (soundController != null) {
			soundController.ButtonClickPlay ();
		}
		mainMenuPanel.SetActive (false);
	}

	public void GameStarHere()
	{
	}


	public void LevelSelection_Panel()
	{
		if (soundController != null) {
			soundController.ButtonClickPlay ();
		}
		// Opening level selection also hides the shop and the main menu, so only one of these
		// panels stays active.
		levelSelection_Panel.SetActive (true);
		playerBuy_Panel.SetActive (false);
		MainMenuPanel_Off ();
		HeyZapScript.HZS.ShowChartboostAd();
	}

	public void LevelSelection_Panel_Off()
	{
		if (soundController != null) {
			soundController.ButtonClickPlay ();
		}
		levelSelection_Panel.SetActive (false);
		// Closing goes back through MainMenuPanel, so the main menu panel is shown again.
		MainMenuPanel ();
	}

	public void PlayerBuy_Panel()
	{
		if (soundController != null) {
			soundController.ButtonClickPlay ();
		}
		playerBuy_Panel.SetActive (true);
		levelSelection_Panel.SetActive (false);
		MainMenuPanel_Off ();
	}
	public void PlayerBuy_Panel_Off()
	{
		if (soundController != null) {
			soundController.ButtonClickPlay ();
		}
		playerBuy_Panel.SetActive (false);
		MainMenuPanel ();
	}


	public void Exit_Panel()
	{
		if (soundController != null) {
			soundController.ButtonClickPlay ();
		}
		exit_Panel.SetActive (true);
		MainMenuPanel_Off ();
		// An interstitial is requested each time the exit panel opens, as with the settings panel.
		HeyZapScript.HZS.ShowInterstitial();
	}

	public void Exit_Panel_Off()
	{
		if (soundController != null) {
			soundController.ButtonClickPlay ();
		}
		exit_Panel.SetActive (false);
		MainMenuPanel ();
	}

	public void GameQuit()
	{
		if (soundController != null) {
			soundController.ButtonClickPlay ();
		}
		Application.Quit ();
	}

	public void Setting_Panel()
	{
		if (soundController != null) {
			soundController.ButtonClickPlay ();
		}
		settingPanel.SetActive (true);
		MainMenuPanel_Off ();
		HeyZapScript.HZS.ShowInterstitial();
	}
	public void Setting_Panel_Off()
	{
		if (soundController != null) {
			soundController.ButtonClickPlay ();
		}
		settingPanel.SetActive (false);
		MainMenuPanel ();
	}

	public void ClickedWeapon(int weaponNo)
	{
		if (soundController != null) {
			soundController.ButtonClickPlay ();
		}
		print (weaponNo);
		// Only logs the number and closes the shop; the weapon number is not stored.
		playerBuy_Panel.SetActive (false);
	}

	public void GoTorateUS()//rate Us Button
	{
		// Opens the store page for this app's identifier; on other platforms nothing opens, but
		// the event is still logged.
		if (Application.platform == RuntimePlatform.Android) {
			Application.OpenURL ("market://details?id=" + Application.identifier);
		} else if(Application.platform == RuntimePlatform.IPhonePlayer){
			Application.OpenURL ("http://play.google.com/store/apps/details?id=" + Application.identifier);
		}//end
		FlurryAnalyticsScript.FCS.LogFlurryEvent("ButtonHit_RateUs");
	}

	public void moreAppsButtonAction()
	{
		Debug.Log("MoreApps");
		if(Application.platform == RuntimePlatform.Android)
		{
			Application.OpenURL("market://search?q=pub:Sample Studio ");
		}else if(Application.platform == RuntimePlatform.IPhonePlayer){
			Application.OpenURL ("https://play.google.com/store/apps/developer?id=Sample+Studio");
		}

		FlurryAnalyticsScript.FCS.LogFlurryEvent("ButtonHit_MoreApps");
	}
}
