// Stands in for the Unity engine (not rebuilt here): the host's frame loop, scenes, time, input, saved
// settings and quitting, with only the members the game's scripts call.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine {

	/// <summary>
	/// The host's part: runs frames of 0.02 s in Unity's order and builds scenes by name.
	/// </summary>
	public static class Engine {

		public const float step = 0.02f;
		public static Dictionary<string, Action> scenes = new Dictionary<string, Action> ();
		public static List<GameObject> objects = new List<GameObject> ();
		public static bool quit;
		internal static List<Coroutine> coroutines = new List<Coroutine> ();
		internal static string pendingScene;
		static long frame;

		internal class Coroutine {
			public MonoBehaviour owner;
			public IEnumerator body;
			public double resumeAt;

			public void Step ()
			{
				if (!body.MoveNext ()) {
					coroutines.Remove (this);
				} else {
					resumeAt = Time.now + (body.Current is WaitForSeconds wait ? wait.seconds : step);
				}
			}
		}

		public static void Log (object message)
		{
			Console.WriteLine (Time.time.ToString ("0.00") + " " + message);
		}

		/// <summary>
		/// Destroys the current scene's objects, runs the named scene's builder, if any, and starts the
		/// new objects, so that the scene's time counts from its load.
		/// </summary>
		public static void Load (string name)
		{
			foreach (GameObject gameObject in objects) {
				gameObject.destroyed = true;
			}
			objects.Clear ();
			coroutines.Clear ();
			Physics2D.touching.Clear ();
			Log ("scene " + name);
			if (scenes.TryGetValue (name, out Action build)) {
				build ();
			}
			StartAll ();
		}

		/// <summary>
		/// Holds the key down for one frame and runs that frame.
		/// </summary>
		public static void Press (string key)
		{
			Input.keysDown.Add (key);
			Frame ();
		}

		public static void Wait (float seconds)
		{
			for (int i = (int)Math.Round (seconds / step); i > 0; i--) {
				Frame ();
			}
		}

		/// <summary>
		/// One frame, 0.02 s after the last: Start, FixedUpdate, physics and trigger messages, Update,
		/// coroutines whose wait is over, then a scene change asked for by LoadScene.
		/// </summary>
		public static void Frame ()
		{
			Time.now = ++frame * (double)step;
			StartAll ();
			Each ("FixedUpdate");
			Physics2D.Step (step);
			Each ("Update");
			foreach (Coroutine routine in coroutines.ToList ()) {
				if (!routine.owner.gameObject.activeInHierarchy) {
					coroutines.Remove (routine);
				} else if (routine.resumeAt <= Time.now + 1e-4) {
					routine.Step ();
				}
			}
			Input.keysDown.Clear ();
			if (pendingScene != null) {
				string name = pendingScene;
				pendingScene = null;
				Load (name);
			}
		}

		static void StartAll ()
		{
			foreach (MonoBehaviour behaviour in Active<MonoBehaviour> ()) {
				if (!behaviour.started && behaviour.enabled && behaviour.gameObject.activeInHierarchy) {
					behaviour.started = true;
					Call (behaviour, "Start", null);
				}
			}
		}

		/// <summary>
		/// The components of one kind on the objects that are active now.
		/// </summary>
		internal static List<T> Active<T> ()
		{
			return objects.Where (o => o.activeInHierarchy).SelectMany (o => o.components.OfType<T> ()).ToList ();
		}

		static void Each (string method)
		{
			foreach (MonoBehaviour behaviour in Active<MonoBehaviour> ()) {
				if (behaviour.started && behaviour.enabled && behaviour.gameObject.activeInHierarchy) {
					Call (behaviour, method, null);
				}
			}
		}

		/// <summary>
		/// Sends a message to every behaviour of an active object, enabled or not, as Unity does for
		/// trigger messages.
		/// </summary>
		internal static void Send (GameObject gameObject, string method, object argument)
		{
			foreach (MonoBehaviour behaviour in gameObject.components.OfType<MonoBehaviour> ().ToList ()) {
				if (gameObject.activeInHierarchy) {
					Call (behaviour, method, argument);
				}
			}
		}

		internal static object Call (MonoBehaviour behaviour, string method, object argument)
		{
			MethodInfo info = behaviour.GetType ().GetMethod (method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			return info?.Invoke (behaviour, info.GetParameters ().Length == 0 ? null : new[] { argument });
		}
	}

	public static class Time {
		internal static double now;
		public static float time { get { return (float)now; } }
	}

	public static class Application {
		public static void Quit ()
		{
			Engine.quit = true;
			Engine.Log ("quit");
		}
	}

	public enum KeyCode { Escape }

	/// <summary>
	/// Axes hold their value until changed; a key is down for the one frame after it is pressed.
	/// </summary>
	public static class Input {

		public static Dictionary<string, float> axes = new Dictionary<string, float> ();
		internal static HashSet<string> keysDown = new HashSet<string> ();

		public static float GetAxis (string axisName)
		{
			return axes.TryGetValue (axisName, out float value) ? value : 0f;
		}

		public static bool GetKeyDown (string name)
		{
			return keysDown.Contains (name);
		}

		public static bool GetKeyDown (KeyCode key)
		{
			return GetKeyDown (key.ToString ().ToLower ());
		}
	}

	public class WaitForSeconds {
		internal float seconds;

		public WaitForSeconds (float seconds)
		{
			this.seconds = seconds;
		}
	}

	/// <summary>
	/// Kept in memory for the run.
	/// </summary>
	public static class PlayerPrefs {

		static Dictionary<string, int> values = new Dictionary<string, int> ();

		public static int GetInt (string key)
		{
			return values.TryGetValue (key, out int value) ? value : 0;
		}

		public static void SetInt (string key, int value)
		{
			values[key] = value;
		}
	}
}

namespace UnityEngine.SceneManagement {

	public static class SceneManager {
		public static void LoadScene (string sceneName)
		{
			Engine.pendingScene = sceneName;
		}
	}
}
