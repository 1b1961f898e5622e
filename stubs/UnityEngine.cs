// Stand-in for the Unity engine: only the members that the game's scripts and the start call. A scene is
// a list of GameObjects; the start calls Awake, Start, Update and button clicks through SendMessage.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;

#pragma warning disable CS0660, CS0661 // Equals and GetHashCode stay by reference.
namespace UnityEngine {
	public class Object {
		public string name;

		// As in Unity, an object that was destroyed or left behind by a new scene compares equal to null.
		internal virtual bool alive => true;
		static Object Live (Object o) => o is null || !o.alive ? null : o;
		public static bool operator == (Object x, Object y) => ReferenceEquals (Live (x), Live (y));
		public static bool operator != (Object x, Object y) => !(x == y);

		public static T FindObjectOfType<T> () where T : Object =>
			GameObject.scene.Where (g => g.activeSelf).SelectMany (g => g.components).OfType<T> ().FirstOrDefault ();

		public static void Destroy (Object obj) => GameObject.scene.Remove (obj as GameObject);
	}

	public class GameObject : Object {
		public static readonly List<GameObject> scene = new List<GameObject> ();
		internal readonly List<Component> components = new List<Component> ();
		public string tag = "Untagged";
		public bool activeSelf { get; private set; } = true;
		internal override bool alive => scene.Contains (this);

		public GameObject (string name)
		{
			this.name = name;
			scene.Add (this);
		}

		public static GameObject Find (string name) => scene.FirstOrDefault (g => g.name == name);
		public void SetActive (bool value) => activeSelf = value;
		public T GetComponent<T> () => components.OfType<T> ().FirstOrDefault ();

		public T AddComponent<T> () where T : Component, new()
		{
			T component = new T { gameObject = this, name = name };
			components.Add (component);
			return component;
		}

		// Calls the method of that name, private or not, on every script of this object.
		public void SendMessage (string methodName, object value = null, SendMessageOptions options = SendMessageOptions.RequireReceiver)
		{
			bool received = false;
			foreach (Component component in components.ToArray ()) {
				MethodInfo method = component.GetType ().GetMethod (methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
				if (method != null) {
					method.Invoke (component, method.GetParameters ().Length == 0 ? null : new[] { value });
					received = true;
				}
			}
			if (!received && options == SendMessageOptions.RequireReceiver)
				Debug.LogError ("SendMessage " + methodName + " has no receiver on " + name + "!");
		}
	}

	public enum SendMessageOptions { RequireReceiver, DontRequireReceiver }

	public class Component : Object {
		public GameObject gameObject;
		internal override bool alive => gameObject.alive;
	}

	public class MonoBehaviour : Component {
		public static void print (object message) => Debug.Log (message);
	}

	public class SerializeField : Attribute { }

	public static class Debug {
		public static void Log (object message) => Console.WriteLine (message);
		public static void LogError (object message) => Console.WriteLine ("Error: " + message);
	}

	// Ints by key, kept in a plain file of the working folder, one key=value a line.
	public static class PlayerPrefs {
		const string path = "PlayerPrefs.txt";
		static Dictionary<string, int> prefs;
		static Dictionary<string, int> Prefs => prefs ??= File.Exists (path)
			? File.ReadAllLines (path).Select (l => l.Split ('=')).ToDictionary (p => p [0], p => int.Parse (p [1]))
			: new Dictionary<string, int> ();

		public static int GetInt (string key) => Prefs.GetValueOrDefault (key);

		public static void SetInt (string key, int value)
		{
			Prefs [key] = value;
			Save ();
		}

		public static void DeleteAll ()
		{
			Prefs.Clear ();
			Save ();
		}

		static void Save () => File.WriteAllLines (path, Prefs.Select (p => p.Key + "=" + p.Value));
	}

	public enum RuntimePlatform { Android, IPhonePlayer, LinuxPlayer }

	public static class Application {
		public static RuntimePlatform platform = RuntimePlatform.Android;
		public static string identifier = "com.example.game";
		public static event Action quitting;
		public static void OpenURL (string url) => Debug.Log ("OpenURL " + url);
		public static void Quit () => quitting?.Invoke ();
	}

	public struct Color32 {
		public byte r, g, b, a;
		public Color32 (byte r, byte g, byte b, byte a) => (this.r, this.g, this.b, this.a) = (r, g, b, a);
	}

	public class Material : Object { }

	public class SkinnedMeshRenderer : Component {
		public Material material;
	}

	public class Collision {
		public GameObject gameObject;
	}

	// Plays nothing: it says which sound would play or stop.
	public class AudioSource : Component {
		public void Play () => Debug.Log (name + " plays");
		public void Stop () => Debug.Log (name + " stops");
	}
}

namespace UnityEngine.UI {
	public class Text : Component {
		public string text;
	}
}

// UI_Controller only names this namespace; a namespace with no type in it would not exist.
namespace UnityEngine.SceneManagement {
	public static class SceneManager { }
}
