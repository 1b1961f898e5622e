// The start: a console host that does Unity's part. It loads the scene, then reads one line a click,
// "Object Method [number]" or "touch Object", runs one frame and prints what the screen shows.
using System;
using System.Linq;
using System.Reflection;
using Invector.CharacterController;
using UnityEngine;
using UnityEngine.UI;

// Application.Quit raises the quitting event, which sets this flag, so the loop stops before
// reading another line once a click has quit the game; end of input also stops it.
bool quit = false;
Application.quitting += () => quit = true;
Scene.Load ();
string line;
while (!quit && (line = Console.ReadLine ()) != null) {
	Scene.Click (line);
	Console.WriteLine (Scene.Frame ());
}

public static class Scene {
	/// <summary>
	/// Makes count objects named name1 through nameCount, e.g. Objects ("Buy", 5) gives Buy1 to
	/// Buy5, and each constructor adds its object to the scene.
	/// </summary>
	static GameObject[] Objects (string name, int count) =>
		Enumerable.Range (1, count).Select (i => new GameObject (name + i)).ToArray ();

	static void Broadcast (string message)
	{
		// Iterates a copy because a receiver may add objects or Destroy them during the pass;
		// objects lacking the method stay silent instead of logging an error.
		foreach (GameObject g in GameObject.scene.ToArray ())
			g.SendMessage (message, null, SendMessageOptions.DontRequireReceiver);
	}

	/// <summary>
	/// Builds the scene as its scene file would, then runs Awake and Start on every object.
	/// </summary>
	public static void Load ()
	{
		// A second Load, as the tests do, starts from an empty scene; objects of the old scene
		// then compare equal to null, while PlayerPrefs keeps its values.
		GameObject.scene.Clear ();
		// Script execution order: analytics and ads awake before the scripts that use them.
		new GameObject ("Flurry").AddComponent<FlurryAnalyticsScript> ();
		new GameObject ("HeyZap").AddComponent<HeyZapScript> ();
		// The field is non-public, so reflection sets it before Awake; if it were renamed,
		// GetField would return null and SetValue would throw.
		typeof (UnityAdsManager).GetField ("UnityAdID", BindingFlags.Instance | BindingFlags.NonPublic)
			.SetValue (new GameObject ("UnityAds").AddComponent<UnityAdsManager> (), "1000000");
		// The two sources sit on objects named Click and MenuMusic, so their Play and Stop print
		// lines such as "Click plays", which the tests search for.
		SoundController sound = new GameObject ("Sound").AddComponent<SoundController> ();
		sound.buttonClick = new GameObject ("Click").AddComponent<AudioSource> ();
		sound.menuMusic = new GameObject ("MenuMusic").AddComponent<AudioSource> ();
		new GameObject ("StartUp").AddComponent<GameStartUpScript> ();
		new GameObject ("Level").AddComponent<LevelController> ();

		UI_Controller ui = new GameObject ("UI").AddComponent<UI_Controller> ();
		ui.mainMenuPanel = new GameObject ("MainMenu");
		ui.levelSelection_Panel = new GameObject ("LevelSelection");
		ui.playerBuy_Panel = new GameObject ("PlayerShop");
		ui.exit_Panel = new GameObject ("Exit");
		ui.settingPanel = new GameObject ("Settings");
		ui.totalRewardTxt = new GameObject ("Stars").AddComponent<Text> ();

		PlayerBuyHandler shop = new GameObject ("Shop").AddComponent<PlayerBuyHandler> ();
		shop.notSufficientCash = new GameObject ("NotEnoughStars");
		GameObject[] buy = Objects ("Buy", 5), select = Objects ("Select", 5);
		(shop.player_1_buy, shop.player_2_buy, shop.player_3_buy, shop.player_4_buy, shop.player_5_buy) = (buy [0], buy [1], buy [2], buy [3], buy [4]);
		(shop.selectPlayer_1, shop.selectPlayer_2, shop.selectPlayer_3, shop.selectPlayer_4, shop.selectPlayer_5) = (select [0], select [1], select [2], select [3], select [4]);
		shop.selectedPlayer = Objects ("Selected", 5);
		// Only the main menu starts shown, so a fresh frame reports open MainMenu.
		foreach (GameObject g in new[] { ui.levelSelection_Panel, ui.playerBuy_Panel, ui.exit_Panel, ui.settingPanel, shop.notSufficientCash })
			g.SetActive (false);

		GameObject player = new GameObject ("Player");
		vThirdPersonController controller = player.AddComponent<vThirdPersonController> ();
		(controller.currentHealth, controller.maxHealth) = (40, 100);
		player.AddComponent<PowerUp_Script> ();
		PlayerMateriallHandler materials = player.AddComponent<PlayerMateriallHandler> ();
		materials.player = new[] { new GameObject ("Body"), new GameObject ("Head") };
		foreach (GameObject part in materials.player)
			part.AddComponent<SkinnedMeshRenderer> ();
		// Set (n) names one material per part, e.g. Set (2) gives Character2Body and
		// Character2Head.
		Material[] Set (int n) => materials.player.Select (p => new Material { name = "Character" + n + p.name }).ToArray ();
		(materials.playerMaterial_1, materials.playerMaterial_2, materials.playerMaterial_3) = (Set (1), Set (2), Set (3));
		new GameObject ("HealthPickup").tag = "Health_";

		// Every Awake finishes before any Start, so Start can use statics such as FCS and HZS that
		// Awake sets.
		Broadcast ("Awake");
		Broadcast ("Start");
	}

	/// <summary>
	/// "Object Method [number]" clicks that button; "touch Object" makes the player collide with it.
	/// </summary>
	public static void Click (string line)
	{
		string[] words = line.Split (' ', StringSplitOptions.RemoveEmptyEntries);
		// For "touch X" the object is word 1; otherwise it is word 0 and word 1 is the method, so
		// "Shop SelectedPlayer 2" calls SelectedPlayer (2) on Shop; a single word finds nothing.
		GameObject target = words.Length > 1 ? GameObject.Find (words [words [0] == "touch" ? 1 : 0]) : null;
		if (target == null)
			Debug.Log ("No object in the scene is named by: " + line);
		else if (words [0] == "touch")
			GameObject.Find ("Player").SendMessage ("OnCollisionEnter", new Collision { gameObject = target });
		else
			target.SendMessage (words [1], words.Length > 2 ? int.Parse (words [2]) : null);
	}

	/// <summary>
	/// Runs one frame: Update on every script, then what the Heyzap ad answers. Returns what the screen shows.
	/// </summary>
	public static string Frame ()
	{
		// Answer runs after Update, so whatever the ad listener changes appears in the text this
		// frame returns.
		Broadcast ("Update");
		Heyzap.HZIncentivizedAd.Answer ();
		UI_Controller ui = UI_Controller.instance;
		PlayerBuyHandler shop = GameObject.FindObjectOfType<PlayerBuyHandler> ();
		GameObject player = GameObject.Find ("Player");
		vThirdPersonController controller = player.GetComponent<vThirdPersonController> ();
		GameObject[] buy = { shop.player_1_buy, shop.player_2_buy, shop.player_3_buy, shop.player_4_buy, shop.player_5_buy };
		// Bought lists the 1-based numbers of hidden buy buttons; selected is the first active
		// highlight's index plus one, so 0 means none and an active Selected3 gives 3.
		return "stars " + ui.totalRewardTxt.text
			+ " | open " + string.Join (",", new[] { ui.mainMenuPanel, ui.levelSelection_Panel, ui.playerBuy_Panel, ui.exit_Panel, ui.settingPanel, shop.notSufficientCash }.Where (g => g.activeSelf).Select (g => g.name))
			+ " | bought " + string.Join (",", Enumerable.Range (1, 5).Where (i => !buy [i - 1].activeSelf))
			+ " | selected " + (Array.FindIndex (shop.selectedPlayer, g => g.activeSelf) + 1)
			+ " | health " + controller.currentHealth + "/" + controller.maxHealth
			+ " | materials " + string.Join (",", player.GetComponent<PlayerMateriallHandler> ().player.Select (p => p.GetComponent<SkinnedMeshRenderer> ().material.name));
	}
}
