/*
 * Drives the scene from text. Main builds it once, then passes each line of standard input to
 * Execute until input ends; when a line throws, Main prints the message and goes on with the next
 * line. Execute turns a line into frames of the player loop, a key held for one frame, a printout,
 * or a message to a named object. Show finds most of what it prints by reading the Settings
 * component's public fields by type.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine;

/// <summary>
/// Does the host app's part: builds the scene, then takes one line at a time from standard input
/// until it ends.
/// </summary>
public static class Program
{
		public static void Main ()
		{
				Scene.Build ();
				string line;
				while ((line = Console.ReadLine ()) != null) {
						try {
								Execute (line);
						} catch (Exception e) {
								Console.WriteLine (e.Message);
						}
				}
		}

		/// <summary>
		/// "frames N" runs N frames, "key NAME" holds a key down for one frame, "show" prints the
		/// scene, and "object method [value]" is sent as the host app's UnitySendMessage sends it.
		/// </summary>
		public static void Execute (string line)
		{
				// Splits into at most three words, so a value keeps its inner spaces: "obj method
				// a b" gives the value "a b".
				string[] words = line.Split (' ', 3, StringSplitOptions.RemoveEmptyEntries | StringSplitOptions.TrimEntries);
				if (words.Length == 0) {
						return;
				} else if (words [0] == "frames") {
						// A count of zero or less runs no frame. A missing count throws, and Main
						// prints the message.
						for (int i = int.Parse (words [1]); i > 0; i--) {
								PlayerLoop.RunFrame ();
						}
				} else if (words [0] == "key") {
						KeyCode key = Enum.Parse<KeyCode> (words [1]);
						Input.held.Add (key);
						PlayerLoop.RunFrame ();
						// The key is released after the frame, so GetKey is true for exactly one
						// frame.
						Input.held.Remove (key);
				} else if (words [0] == "show") {
						Show (GameObject.Find ("Settings").GetComponent<Settings> ());
				} else {
						// Find sees only active objects, so a hidden object cannot take messages.
						GameObject target = GameObject.Find (words [0]) ?? throw new ArgumentException ("No object named " + words [0]);
						target.SendMessage (words.Length > 1 ? words [1] : "", words.Length > 2 ? words [2] : "");
				}
		}

		private static void Show (Settings settings)
		{
				Console.WriteLine ("time: {0:F2}", Time.time);
				Console.WriteLine ("camera on: {0}", Names (Fields<Camera> (settings).Where (c => c.enabled)));
				Console.WriteLine ("plane plays: {0}", string.Join (" ", new[] { "planeAnimation1", "beachViewPlaneAnimation" }.Where (settings.mPlane.animation.IsPlaying)));
				Console.WriteLine ("skybox: {0}", RenderSettings.skybox != null ? RenderSettings.skybox.name : "none");
				Console.WriteLine ("main light: {0} {1}", settings.mMainDirectionalLight.intensity, settings.mMainDirectionalLight.color);
				Console.WriteLine ("lamps on: {0} of 30", Fields<Light> (settings).Count (l => l != settings.mMainDirectionalLight && l.enabled));
				Console.WriteLine ("torch emits: {0}", settings.mTourch1.enableEmission);
				Console.WriteLine ("boat colours: mBoat1 {0}, mBoat2 {1}", settings.mBoat1.renderer.material.color, settings.mBoat2.renderer.material.color);
				Console.WriteLine ("active: {0}", string.Join (" ", Fields<GameObject> (settings).Where (o => o.activeSelf).Select (o => o.name)));
				// Concat<Component> joins the two element types into one sequence, so a single
				// Names call lists both.
				Console.WriteLine ("emitting: {0}", Names (Fields<ParticleSystem> (settings).Where (p => p.enableEmission).Concat<Component> (Fields<ParticleEmitter> (settings).Where (p => p.emit))));
				foreach (Camera c in Fields<Camera> (settings)) {
						Console.WriteLine ("{0}: position {1} rotation {2}", c.gameObject.name, c.transform.position, c.transform.rotation);
				}
		}

		private static IEnumerable<T> Fields<T> (Settings settings)
		{
				// Takes only public fields whose declared type is exactly T; a field declared as a
				// subclass type is left out.
				return typeof(Settings).GetFields ().Where (f => f.FieldType == typeof(T)).Select (f => (T)f.GetValue (settings));
		}

		private static string Names (IEnumerable<Component> parts)
		{
				return string.Join (" ", parts.Select (p => p.gameObject.name));
		}
}
