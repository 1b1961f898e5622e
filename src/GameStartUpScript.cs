/*
 * Registers a repeating local notification while the saved IsFirstLaunch flag is 0, logs the
 * registration, then sets the flag to 1 so later launches skip it.
 */
using UnityEngine;

public class GameStartUpScript : MonoBehaviour {
	void Awake ()
	{
		if (PlayerPrefs.GetInt ("IsFirstLaunch") == 0) {
			LocalNotification.SendRepeatingNotification (1, 86400, 86400, "Amazing Spider", "The fight is on! Are you upto the task? ", new Color32 (0x29, 0x80, 0xb9, 255), true, true, true, "app_icon");
			FlurryAnalyticsScript.FCS.LogFlurryEvent("Local_Notification_Registered");
			PlayerPrefs.SetInt ("IsFirstLaunch", 1);
		}
	}
}//end
