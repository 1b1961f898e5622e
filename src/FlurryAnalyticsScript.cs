/*
 * Exposes the awakened instance statically so any script can log analytics events.
 */
using UnityEngine;

public class FlurryAnalyticsScript : MonoBehaviour {
	public static FlurryAnalyticsScript FCS;

	void Awake ()
	{
		FCS = this;
	}

	public void LogFlurryEvent (string eventName)
	{
		Flurry.LogEvent (eventName);
	}
}
