/*
 * Wraps Unity Ads. Awake initializes the service in test mode with the serialized ID and keeps the
 * first instance in a static field. ShowRewardedAd plays the rewardedVideo placement when it is
 * ready. HandleShowResult grants stars through UI_Controller.instance only when the ad finishes.
 */
using UnityEngine;
using UnityEngine.Advertisements;

public class UnityAdsManager : MonoBehaviour {
	public static UnityAdsManager instance = null;
	[SerializeField]string UnityAdID;

	void Awake()
	{
		if (instance == null) {
			instance = this;
		}
		Advertisement.Initialize (UnityAdID,true);
	}



	public void ShowRewardedAd()
	{
		Debug.Log(string.Format("Platform is {0}supported\nUnity Ads {1}initialized",
			Advertisement.isSupported ? string.Empty : "not ",
			Advertisement.isInitialized ? string.Empty : "not "));
		print ("Showing Ad");
		if (Advertisement.IsReady ("rewardedVideo")) {
			ShowOptions options = new ShowOptions{
				resultCallback = HandleShowResult
			};
			Advertisement.Show ("rewardedVideo", options);
		}
		else
		{
			// When the ad is not ready, nothing is shown and no reward is given.
			Debug.Log("Ad Not ready");
		}
	}

	void HandleShowResult(ShowResult result)
	{
		switch(result){
		case ShowResult.Finished :
			Debug.Log ("The ad was successfully shown.");
			UI_Controller.instance.reward ();
			break;
		case ShowResult.Skipped :
			Debug.Log("The ad was skipped before reaching the end.");
			break;
		case ShowResult.Failed :
			Debug.LogError("The ad failed to be shown.");
			break;

		}
	}
	void Update(){}
}//UnityAdsManager
