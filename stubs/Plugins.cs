// Stand-ins for the Flurry analytics SDK, the local-notification plugin and the Invector third-person
// controller: they say what they log or schedule, and the controller holds the player's health.
using UnityEngine;

public static class Flurry {
	public static void LogEvent (string eventName) => Debug.Log ("Flurry event " + eventName);
}

public static class LocalNotification {
	public static void SendRepeatingNotification (int id, long delay, long timeout, string title, string message, Color32 bgColor, bool sound, bool vibrate, bool lights, string bigIcon) =>
		Debug.Log ("Notification " + id + " after " + delay + " s, every " + timeout + " s: " + title + " - " + message);
}

namespace Invector.CharacterController {
	public class vThirdPersonController : MonoBehaviour {
		public float currentHealth, maxHealth;
	}
}
