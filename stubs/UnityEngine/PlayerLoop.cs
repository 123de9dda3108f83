// A plain stand-in for the Unity engine: the player loop, game time, held keys and coroutines.
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
	/// <summary>
	/// What the engine does between the host's messages: one call to RunFrame runs one frame.
	/// </summary>
	public static class PlayerLoop
	{
		internal const BindingFlags AnyInstance = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic;

		private static long frameCount;

		// Each routine waits until its game time comes.
		private static readonly List<KeyValuePair<IEnumerator, float>> routines = new List<KeyValuePair<IEnumerator, float>> ();

		/// <summary>
		/// Drops the old scene's objects, routines and keys, and sets game time back to 0.
		/// </summary>
		public static void NewScene ()
		{
				GameObject.all.Clear ();
				routines.Clear ();
				Input.held.Clear ();
				RenderSettings.skybox = null;
				frameCount = 0;
				Time.time = 0;
		}

		/// <summary>
		/// Time moves on by deltaTime, then Start (once), Update, the routines whose wait has
		/// passed, and LateUpdate, on every enabled MonoBehaviour of an active object.
		/// </summary>
		public static void RunFrame ()
		{
				frameCount++;
				Time.time = frameCount * Time.deltaTime;
				List<MonoBehaviour> live = new List<MonoBehaviour> ();
				foreach (GameObject o in GameObject.all.ToArray ()) {
						foreach (Component c in o.components) {
								if (c is MonoBehaviour b && b.enabled && o.activeSelf) {
										live.Add (b);
								}
						}
				}
				foreach (MonoBehaviour b in live) {
						if (!b.started) {
								b.started = true;
								Call (b, "Start");
						}
				}
				foreach (MonoBehaviour b in live) {
						Call (b, "Update");
				}
				foreach (KeyValuePair<IEnumerator, float> r in routines.ToArray ()) {
						if (r.Value <= Time.time) {
								routines.Remove (r);
								Step (r.Key);
						}
				}
				foreach (MonoBehaviour b in live) {
						Call (b, "LateUpdate");
				}
		}

		internal static void Step (IEnumerator routine)
		{
				if (routine.MoveNext ()) {
						WaitForSeconds wait = routine.Current as WaitForSeconds;
						routines.Add (new KeyValuePair<IEnumerator, float> (routine, Time.time + (wait != null ? wait.seconds : 0)));
				}
		}

		private static void Call (MonoBehaviour b, string method)
		{
				MethodInfo m = b.GetType ().GetMethod (method, AnyInstance, null, System.Type.EmptyTypes, null);
				if (m != null) {
						m.Invoke (b, BindingFlags.DoNotWrapExceptions, null, null, null);
				}
		}
	}

	public static class Time
	{
		public static float time { get; internal set; }

		/// <summary>
		/// Every frame is 1/50 s long.
		/// </summary>
		public static float deltaTime {
				get { return 0.02f; }
		}
	}

	public class WaitForSeconds
	{
		internal readonly float seconds;

		public WaitForSeconds (float seconds)
		{
				this.seconds = seconds;
		}
	}

	public enum KeyCode
	{
		UpArrow,
		DownArrow,
		RightArrow
	}

	public static class Input
	{
		/// <summary>
		/// The keys that the host holds down.
		/// </summary>
		public static readonly HashSet<KeyCode> held = new HashSet<KeyCode> ();

		public static bool GetKey (KeyCode key)
		{
				return held.Contains (key);
		}
	}
}
