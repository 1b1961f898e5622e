// Stand-in for the Heyzap ads SDK: each show says what it shows. A shown incentivized ad is watched to the
// end, and its display listener hears so when the host runs the next frame (Answer).
using UnityEngine;

namespace Heyzap {
	public static class HZIncentivizedAd {
		public delegate void AdDisplayListener (string adState, string adTag);
		static AdDisplayListener listener;
		static string shownTag;

		public static void Fetch (string tag = "default") => Debug.Log ("Heyzap fetches incentivized ad " + tag);
		public static void SetDisplayListener (AdDisplayListener displayListener) => listener = displayListener;

		public static void Show (string tag = "default")
		{
			Debug.Log ("Heyzap shows incentivized ad " + tag);
			shownTag = tag;
		}

		public static void Answer ()
		{
			if (shownTag != null && listener != null)
				listener ("incentivized_result_complete", shownTag);
			shownTag = null;
		}
	}

	public static class HZVideoAd {
		public static void Fetch () => Debug.Log ("Heyzap fetches video ad");
	}

	public static class HZInterstitialAd {
		public static void Show (string tag = "default") => Debug.Log ("Heyzap shows interstitial " + tag);
	}

	public static class HZBannerAd {
		public static void Show () => Debug.Log ("Heyzap shows banner");
	}
}
