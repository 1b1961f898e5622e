using UnityEngine;

/// <summary>
/// The saved star total, kept under "TotalStars".
/// </summary>
public static class Constant {
	public static int GetTotalStars ()
	{
		return PlayerPrefs.GetInt ("TotalStars");
	}

	/// <summary>
	/// Adds stars to the saved total.
	/// </summary>
	public static void SetTotalStars (int stars)
	{
		PlayerPrefs.SetInt ("TotalStars", GetTotalStars () + stars);
	}
}
