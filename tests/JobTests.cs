// One test a job of ../shared/JOBS.md, through the scene that the start builds, then the rules they rest on.
// The scripts keep static instances and PlayerPrefs is one store, so the tests of this class run one at a time.
using System;
using System.IO;
using System.Linq;
using Invector.CharacterController;
using UnityEngine;
using Xunit;

public class JobTests {
	/// <summary>
	/// Collects everything Debug.Log and the host print, since Debug.Log writes to Console and the
	/// constructor redirects Console here.
	/// </summary>
	readonly StringWriter log = new StringWriter ();

	/// <summary>
	/// xUnit builds a fresh instance for each test, so every test starts with empty prefs (the file
	/// is rewritten too), the Android platform that one theory changes, and its own log.
	/// </summary>
	public JobTests ()
	{
		PlayerPrefs.DeleteAll ();
		Application.platform = RuntimePlatform.Android;
		Console.SetOut (log);
	}

	/// <summary>
	/// Looked up on each use because every Scene.Load creates new objects, and a reference kept
	/// from before a Load compares equal to null.
	/// </summary>
	static UI_Controller UI => UI_Controller.instance;
	static PlayerBuyHandler Shop => GameObject.FindObjectOfType<PlayerBuyHandler> ();
	static vThirdPersonController Player => GameObject.Find ("Player").GetComponent<vThirdPersonController> ();

	// Clicks each line as the start does, a frame after each, and returns what was printed.
	string Run (params string[] lines)
	{
		// Clearing first leaves only the output of these clicks, not that of Load or earlier runs.
		log.GetStringBuilder ().Clear ();
		foreach (string line in lines) {
			Scene.Click (line);
			// A frame after each click, as the host runs one, lets Update and the ad answer happen
			// before the next click.
			Scene.Frame ();
		}
		return log.ToString ();
	}

	[Fact]
	public void FirstLaunchSchedulesTheDailyReminderOnce ()
	{
		Scene.Load ();
		// 86400 s is one day, both as the first delay and as the repeat.
		Assert.Contains ("Notification 1 after 86400 s, every 86400 s", log.ToString ());
		Assert.Contains ("Flurry event Local_Notification_Registered", log.ToString ());
		log.GetStringBuilder ().Clear ();
		// Prefs are not cleared between these two Loads, so the second runs as a later launch and
		// must schedule nothing.
		Scene.Load ();
		Assert.DoesNotContain ("Notification", log.ToString ());
	}

	[Fact]
	public void MainMenuStartFetchesAdsShowsBannerPlaysMusicAndShowsStars ()
	{
		PlayerPrefs.SetInt ("TotalStars", 250);
		Scene.Load ();
		// The last entry checks that the music stop is printed immediately before its play.
		foreach (string line in new[] { "fetches incentivized ad default", "fetches incentivized ad post-level", "fetches video ad",
			"shows banner", "Flurry event MainMenu_Screen", "MenuMusic stops" + Environment.NewLine + "MenuMusic plays" })
			Assert.Contains (line, log.ToString ());
		Assert.Equal ("250", UI.totalRewardTxt.text);
	}

	[Fact]
	public void PanelsOpenAndCloseBackToTheMainMenu ()
	{
		Scene.Load ();
		Assert.Contains ("interstitial chartboost", Run ("UI LevelSelection_Panel"));
		Assert.True (UI.levelSelection_Panel.activeSelf && !UI.mainMenuPanel.activeSelf);
		Run ("UI PlayerBuy_Panel");
		Assert.True (UI.playerBuy_Panel.activeSelf && !UI.levelSelection_Panel.activeSelf);
		Run ("UI LevelSelection_Panel");
		Assert.False (UI.playerBuy_Panel.activeSelf);
		Run ("UI LevelSelection_Panel_Off");
		Assert.True (UI.mainMenuPanel.activeSelf && !UI.levelSelection_Panel.activeSelf);
		foreach ((string open, GameObject panel) in new[] { ("Exit_Panel", UI.exit_Panel), ("Setting_Panel", UI.settingPanel), ("PlayerBuy_Panel", UI.playerBuy_Panel) }) {
			string shown = Run ("UI " + open);
			Assert.True (panel.activeSelf && !UI.mainMenuPanel.activeSelf);
			// Exit and Settings show the default interstitial on opening; the shop does not.
			Assert.Equal (open != "PlayerBuy_Panel", shown.Contains ("shows interstitial default"));
			Run ("UI " + open + "_Off");
			Assert.True (!panel.activeSelf && UI.mainMenuPanel.activeSelf);
		}
	}

	[Fact]
	public void GameQuitEndsTheGame ()
	{
		Scene.Load ();
		bool quit = false;
		Action quitting = () => quit = true;
		Application.quitting += quitting;
		Run ("UI GameQuit");
		// Unsubscribed so the static event does not carry this handler into later tests.
		Application.quitting -= quitting;
		Assert.True (quit);
	}

	[Theory]
	[InlineData (RuntimePlatform.Android, "OpenURL market://details?id=", "OpenURL market://search?q=pub:")]
	[InlineData (RuntimePlatform.IPhonePlayer, "OpenURL http://play.google.com/store/apps/details?id=", "OpenURL https://play.google.com/store/apps/developer?id=")]
	[InlineData (RuntimePlatform.LinuxPlayer, null, null)]
	public void RateUsAndMoreAppsOpenTheStoreOfThePlatform (RuntimePlatform platform, string rateUs, string moreApps)
	{
		Scene.Load ();
		// Set after Load, so only the clicks see the platform; on Linux no store opens, but the
		// event is still logged.
		Application.platform = platform;
		foreach ((string button, string url, string flurryEvent) in new[] { ("GoTorateUS", rateUs, "ButtonHit_RateUs"), ("moreAppsButtonAction", moreApps, "ButtonHit_MoreApps") }) {
			string printed = Run ("UI " + button);
			if (url != null)
				Assert.Contains (url, printed);
			else
				Assert.DoesNotContain ("OpenURL", printed);
			Assert.Contains ("Flurry event " + flurryEvent, printed);
		}
	}

	[Fact]
	public void HeyzapVideoRewardsStarsOnTheFrameAfterTheAdCompletes ()
	{
		Scene.Load ();
		// A click without a frame shows the ad, but its answer has not run yet, so the total is
		// still 0.
		Scene.Click ("UI RewardOnAdWatch");
		Assert.Equal (0, Constant.GetTotalStars ());
		Assert.Contains ("shows incentivized ad", log.ToString ());
		Assert.Contains ("Flurry event Watch_Video_Click", log.ToString ());
		// This frame delivers the answer; the total is checked only after a second watch and its
		// frame.
		Scene.Frame ();
		Run ("UI RewardOnAdWatch");
		Assert.Equal (200, PlayerPrefs.GetInt ("TotalStars"));
		Assert.Equal ("200", UI.totalRewardTxt.text);
	}

	[Fact]
	public void UnityAdsVideoRewardsStarsWhenTheAdFinishes ()
	{
		Scene.Load ();
		// The finish callback fires inside Show, so the reward lands within the click itself.
		Assert.Contains ("Unity Ads shows rewardedVideo", Run ("UI RewardOnAdWatchButton2_Test"));
		Assert.Equal (100, PlayerPrefs.GetInt ("TotalStars"));
		Assert.Equal ("100", UI.totalRewardTxt.text);
	}

	[Fact]
	public void ShopSpendsStarsUnlocksAndRefusesWhenTooFew ()
	{
		PlayerPrefs.SetInt ("TotalStars", 8900);
		Scene.Load ();
		// Stars earned after the shop started count toward a purchase.
		Run ("UI RewardOnAdWatchButton2_Test", "Shop BuyPlayer_1_", "Shop BuyPlayer_2_");
		// 8900 plus the 100 of the Unity video is 9000; ending at 5000 means characters 1 and 2
		// cost 4000 together, and character 3 then takes the last 5000.
		Assert.Equal (5000, PlayerPrefs.GetInt ("TotalStars"));
		Run ("Shop BuyPlayer_3_");
		Assert.Equal (0, PlayerPrefs.GetInt ("TotalStars"));
		Assert.Equal ("0", UI.totalRewardTxt.text);
		Assert.True (!Shop.player_3_buy.activeSelf && Shop.selectPlayer_3.activeSelf && !Shop.notSufficientCash.activeSelf);
		Run ("Shop BuyPlayer_4_");
		// With 0 stars the purchase is refused: the notice shows and buy button 4 stays.
		Assert.True (Shop.notSufficientCash.activeSelf && Shop.player_4_buy.activeSelf);
		Run ("Shop NoEnoughCash_Off");
		Assert.False (Shop.notSufficientCash.activeSelf);
		Assert.Equal (0, PlayerPrefs.GetInt ("TotalStars"));
		// Reloading shows the purchases persist: buy buttons 1 to 3 stay hidden, while 4 and 5 are
		// shown.
		Scene.Load ();
		Assert.Equal (new[] { false, false, false, true, true }, new[] { Shop.player_1_buy, Shop.player_2_buy, Shop.player_3_buy, Shop.player_4_buy, Shop.player_5_buy }.Select (g => g.activeSelf));
	}

	[Theory]
	[InlineData (0)]
	[InlineData (1)]
	[InlineData (2)]
	[InlineData (3)]
	[InlineData (4)]
	public void SelectingACharacterHighlightsItAloneAndIsRestored (int playerNo)
	{
		Scene.Load ();
		// The number is zero-based, so 0 highlights Selected1 and hides Select1; reloading checks
		// that the choice is restored.
		Run ("Shop SelectedPlayer " + playerNo);
		Scene.Load ();
		GameObject[] select = { Shop.selectPlayer_1, Shop.selectPlayer_2, Shop.selectPlayer_3, Shop.selectPlayer_4, Shop.selectPlayer_5 };
		for (int i = 0; i < 5; i++) {
			Assert.Equal (i == playerNo, Shop.selectedPlayer [i].activeSelf);
			Assert.Equal (i != playerNo, select [i].activeSelf);
		}
	}

	[Fact]
	public void WeaponClickPrintsTheWeaponAndClosesTheShop ()
	{
		Scene.Load ();
		// The weapon number must be printed alone on its line, hence the newline on both sides.
		Assert.Contains (Environment.NewLine + "3" + Environment.NewLine, Run ("UI PlayerBuy_Panel", "UI ClickedWeapon 3"));
		Assert.False (UI.playerBuy_Panel.activeSelf);
	}

	[Theory]
	[InlineData (0)]
	[InlineData (1)]
	[InlineData (2)]
	public void PlayerWearsTheMaterialsOfTheSavedSelection (int selected)
	{
		// Selections 0 to 2 map to material sets 1 to 3, named Character1 to Character3 plus the
		// part.
		PlayerPrefs.SetInt ("SelectedPlayer", selected);
		Scene.Load ();
		GameObject[] parts = GameObject.Find ("Player").GetComponent<PlayerMateriallHandler> ().player;
		Assert.All (parts, p => Assert.Equal ("Character" + (selected + 1) + p.name, p.GetComponent<SkinnedMeshRenderer> ().material.name));
	}

	[Fact]
	public void HealthPickupRestoresFullHealthAndOtherObjectsDoNothing ()
	{
		Scene.Load ();
		// An untagged object leaves health at 40; the pickup restores the maximum of 100 and is
		// removed, so Find returns null.
		Run ("touch MainMenu");
		Assert.Equal (40, Player.currentHealth);
		Run ("touch HealthPickup");
		Assert.Equal (100, Player.currentHealth);
		Assert.Null (GameObject.Find ("HealthPickup"));
	}

	[Fact]
	public void EveryButtonPlaysTheClick ()
	{
		Scene.Load ();
		// Each button runs alone, so a failure names the one that printed no click.
		foreach (string button in new[] { "UI MainMenuPanel", "UI MainMenuPanel_Off", "UI LevelSelection_Panel", "UI LevelSelection_Panel_Off",
			"UI PlayerBuy_Panel", "UI PlayerBuy_Panel_Off", "UI Exit_Panel", "UI Exit_Panel_Off", "UI Setting_Panel", "UI Setting_Panel_Off",
			"UI GameQuit", "UI ClickedWeapon 1", "Shop BuyPlayer_1_", "Shop BuyPlayer_2_", "Shop BuyPlayer_3_", "Shop BuyPlayer_4_",
			"Shop BuyPlayer_5", "Shop SelectedPlayer 1", "Shop NoEnoughCash_Off" })
			Assert.Contains ("Click plays", Run (button));
	}
}
