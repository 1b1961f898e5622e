/*
 * Runs a shop for five characters, each with a buy button, a select button and a highlight in
 * selectedPlayer. Each purchase is saved as a PlayerPrefs key BuyPlayer_N holding N. Characters 2
 * to 5 cost stars, which are read through Constant.GetTotalStars and written back to TotalStars.
 * Start restores the bought state from those keys and then calls SelectedPlayerNo_.
 * SelectedPlayerNo_ reads the SelectedPlayer value that SelectedPlayer stores and sets the
 * highlights and select buttons to match. A shortfall shows the notSufficientCash panel until
 * NoEnoughCash_Off hides it.
 */
using UnityEngine;

public class PlayerBuyHandler : MonoBehaviour {
	/// <summary>
	/// Buy buttons for characters 1 to 5; each is hidden once its purchase is stored.
	/// </summary>
	public GameObject player_1_buy, player_2_buy, player_3_buy, player_4_buy,player_5_buy;
	/// <summary>
	/// Select buttons; SelectedPlayerNo_ hides the one belonging to the current selection.
	/// </summary>
	public GameObject selectPlayer_1,selectPlayer_2,selectPlayer_3,selectPlayer_4,selectPlayer_5;
	/// <summary>
	/// Highlights indexed 0 to 4, matching SelectedPlayer values 0 to 4; the code uses five
	/// entries, so the array needs at least five.
	/// </summary>
	public GameObject[] selectedPlayer;
	public GameObject notSufficientCash;
	/// <summary>
	/// Cached star balance; each paid purchase reads it again before checking the price.
	/// </summary>
	int totalStars;

	SoundController soundController;
	UI_Controller ui_controler;

	void Start () {
		// Either lookup may find nothing; soundController is checked for null before each use, but
		// the paid purchases need a UI_Controller in the scene because they write to
		// ui_controler.totalRewardTxt.
		soundController = FindObjectOfType<SoundController> ();
		ui_controler = FindObjectOfType<UI_Controller> ();
		totalStars = Constant.GetTotalStars ();
			// A missing key reads as 0, so a fresh install starts with character 1 highlighted; a
			// negative value is handled the same way here.
			if (PlayerPrefs.GetInt ("SelectedPlayer") <= 0) {
			selectedPlayer [0].SetActive (true);
			selectedPlayer [1].SetActive (false);
			selectedPlayer [2].SetActive (false);
			selectedPlayer [3].SetActive (false);
			selectedPlayer [4].SetActive (false);
			selectPlayer_1.SetActive (false);
			selectPlayer_2.SetActive (true);
			selectPlayer_3.SetActive (true);
			selectPlayer_4.SetActive (true);
			selectPlayer_5.SetActive (true);
		}

		// Each stored flag must equal its character number (1 for BuyPlayer_1, 2 for BuyPlayer_2
		// and so on); any other value leaves the buy button showing.
		if (PlayerPrefs.GetInt ("BuyPlayer_1") == 1) {
			player_1_buy.SetActive (false);
			selectPlayer_1.SetActive (true);
		}

		if (PlayerPrefs.GetInt ("BuyPlayer_2") == 2) {		
			player_2_buy.SetActive (false);
			selectPlayer_2.SetActive (true);
		}

		if (PlayerPrefs.GetInt ("BuyPlayer_3") == 3) {		
			player_3_buy.SetActive (false);
			selectPlayer_3.SetActive (true);
		}

		if (PlayerPrefs.GetInt ("BuyPlayer_4") == 4) {		
			player_4_buy.SetActive (false);
			selectPlayer_4.SetActive (true);
		}

		if (PlayerPrefs.GetInt ("BuyPlayer_5") == 5) {		
			player_5_buy.SetActive (false);
			selectPlayer_5.SetActive (true);
		}

		// Runs after the purchase checks, so the selected character's select button ends up hidden
		// even if a block above has just shown it.
		SelectedPlayerNo_ ();
	}

	void Update () {
		
	}


	/// <summary>
	/// Character 1 costs nothing: this only stores the flag and swaps the buy button for the select
	/// button.
	/// </summary>
	public void BuyPlayer_1_()
	{
		if (soundController != null) {
			soundController.ButtonClickPlay ();
		}

		PlayerPrefs.SetInt ("BuyPlayer_1", 1);
		player_1_buy.SetActive (false);
		selectPlayer_1.SetActive (true);
	}


	public void BuyPlayer_2_()
	{
		if (soundController != null) {
			soundController.ButtonClickPlay ();
		}

		// Price is 4000 stars. For example, 4500 leaves 500, which is saved and shown.
		// Read again, so stars earned since Start count.
		totalStars = Constant.GetTotalStars ();
		if (totalStars >= 4000) {
			totalStars = totalStars - 4000;
			print(totalStars);
			PlayerPrefs.SetInt ("TotalStars", totalStars);
			ui_controler.totalRewardTxt.text = totalStars.ToString();
			// Start compares this stored value 2 against the key on the next launch.
			PlayerPrefs.SetInt ("BuyPlayer_2", 2);
			player_2_buy.SetActive (false);
			selectPlayer_2.SetActive (true);
		} else {
			NoEnoughCash ();
		}
	}


	public void BuyPlayer_3_()
	{
		if (soundController != null) {
			soundController.ButtonClickPlay ();
		}

		totalStars = Constant.GetTotalStars ();
		// Same flow as BuyPlayer_2_ at a price of 5000; for example, 5200 leaves 200.
		if (totalStars >= 5000) {
			totalStars = totalStars - 5000;
			print(totalStars);
			PlayerPrefs.SetInt ("TotalStars", totalStars);
			ui_controler.totalRewardTxt.text = totalStars.ToString();
			PlayerPrefs.SetInt ("BuyPlayer_3", 3);
			player_3_buy.SetActive (false);
			selectPlayer_3.SetActive (true);
		} else {
			NoEnoughCash ();
		}
	}

	public void BuyPlayer_4_()
	{
		if (soundController != null) {
			soundController.ButtonClickPlay ();
		}

		totalStars = Constant.GetTotalStars ();
		// Price 6000; a balance of exactly 6000 passes the check and leaves 0.
		if (totalStars >= 6000) {
			totalStars = totalStars - 6000;
			print(totalStars);
			PlayerPrefs.SetInt ("TotalStars", totalStars);
			ui_controler.totalRewardTxt.text = totalStars.ToString();
			PlayerPrefs.SetInt ("BuyPlayer_4", 4);
			player_4_buy.SetActive (false);
			selectPlayer_4.SetActive (true);
		} else {
			NoEnoughCash ();
		}
	}


	public void BuyPlayer_5()
	{
		if (soundController != null) {
			soundController.ButtonClickPlay ();
		}

		totalStars = Constant.GetTotalStars ();
		// Price 7000; below that only the not-enough panel appears and nothing is saved.
		if (totalStars >= 7000) {
			totalStars = totalStars - 7000;
			print(totalStars);
			PlayerPrefs.SetInt ("TotalStars", totalStars);
			ui_controler.totalRewardTxt.text = totalStars.ToString();
			PlayerPrefs.SetInt ("BuyPlayer_5", 5);
			player_5_buy.SetActive (false);
			selectPlayer_5.SetActive (true);
		} else {
			NoEnoughCash ();
		}
	}

	public void SelectedPlayer(int playerNo)
	{
		if (soundController != null) {
			soundController.ButtonClickPlay ();
		}

		// The number is stored without a range check; values outside 0 to 4 match no branch in
		// SelectedPlayerNo_, so the highlights keep their previous state.
		PlayerPrefs.SetInt ("SelectedPlayer", playerNo);
		SelectedPlayerNo_ ();
	}


	/// <summary>
	/// For a saved selection of 0 to 4, exactly one highlight is active, and the select button of
	/// that character is hidden.
	/// </summary>
	public void SelectedPlayerNo_()
	{
		// Each branch sets all ten objects, so the result depends only on the saved number and not
		// on the previous state.
		int selectedPlayerNo = PlayerPrefs.GetInt ("SelectedPlayer");

		if (selectedPlayerNo == 0) {
			selectedPlayer [0].SetActive (true);
			selectedPlayer [1].SetActive (false);
			selectedPlayer [2].SetActive (false);
			selectedPlayer [3].SetActive (false);
			selectedPlayer [4].SetActive (false);
			selectPlayer_1.SetActive (false);
			selectPlayer_2.SetActive (true);
			selectPlayer_3.SetActive (true);
			selectPlayer_4.SetActive (true);
			selectPlayer_5.SetActive (true);
		}

		if (selectedPlayerNo == 1) {
			selectedPlayer [0].SetActive (false);
			selectedPlayer [1].SetActive (true);
			selectedPlayer [2].SetActive (false);
			selectedPlayer [3].SetActive (false);
			selectedPlayer [4].SetActive (false);
			selectPlayer_1.SetActive (true);
			selectPlayer_2.SetActive (false);
			selectPlayer_3.SetActive (true);
			selectPlayer_4.SetActive (true);
			selectPlayer_5.SetActive (true);
		}

		if (selectedPlayerNo == 2) {
			selectedPlayer [0].SetActive (false);
			selectedPlayer [1].SetActive (false);
			selectedPlayer [2].SetActive (true);
			selectedPlayer [3].SetActive (false);
			selectedPlayer [4].SetActive (false);
			selectPlayer_1.SetActive (true);
			selectPlayer_2.SetActive (true);
			selectPlayer_3.SetActive (false);
			selectPlayer_4.SetActive (true);
			selectPlayer_5.SetActive (true);
		}

		if (selectedPlayerNo == 3) {
			selectedPlayer [0].SetActive (false);
			selectedPlayer [1].SetActive (false);
			selectedPlayer [2].SetActive (false);
			selectedPlayer [3].SetActive (true);
			selectedPlayer [4].SetActive (false);
			selectPlayer_1.SetActive (true);
			selectPlayer_2.SetActive (true);
			selectPlayer_3.SetActive (true);
			selectPlayer_4.SetActive (false);
			selectPlayer_5.SetActive (true);
		}


		if (selectedPlayerNo == 4) {
			selectedPlayer [0].SetActive (false);
			selectedPlayer [1].SetActive (false);
			selectedPlayer [2].SetActive (false);
			selectedPlayer [3].SetActive (false);
			selectedPlayer [4].SetActive (true);
			selectPlayer_1.SetActive (true);
			selectPlayer_2.SetActive (true);
			selectPlayer_3.SetActive (true);
			selectPlayer_4.SetActive (true);
			selectPlayer_5.SetActive (false);
		}

	}


	public void NoEnoughCash()
	{
		// Only shows the panel; the balance and the purchase flags are left unchanged.
		notSufficientCash.SetActive (true);

	}

	public void NoEnoughCash_Off()
	{
		if (soundController != null) {
			soundController.ButtonClickPlay ();
		}
		notSufficientCash.SetActive (false);
	}
}
