// A plain stand-in for the Unity engine: lights, materials, animation, particles and sound.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public class Light : Behaviour
	{
		public float intensity { get; set; } = 1;

		public Color color { get; set; } = Color.white;
	}

	public class Material
	{
		public string name { get; set; }

		public Color color { get; set; } = Color.white;
	}

	public class Renderer : Component
	{
		public Material material { get; set; }
	}

	public static class RenderSettings
	{
		public static Material skybox { get; set; }
	}

	/// <summary>
	/// Clips are known by name only; a clip plays until it is stopped.
	/// </summary>
	public class Animation : Behaviour
	{
		private readonly HashSet<string> playing = new HashSet<string> ();

		/// <summary>
		/// Plays the clip and stops the others, as Unity does for clips on one layer.
		/// </summary>
		public void Play (string animation)
		{
				playing.Clear ();
				playing.Add (animation);
		}

		public void Stop (string name)
		{
				playing.Remove (name);
		}

		public void Stop ()
		{
				playing.Clear ();
		}

		public bool IsPlaying (string name)
		{
				return playing.Contains (name);
		}
	}

	/// <summary>
	/// Emits only once told to; nothing pauses a system in this stand-in.
	/// </summary>
	public class ParticleSystem : Component
	{
		public bool enableEmission { get; set; }

		public bool isPaused { get; private set; }
	}

	public class ParticleEmitter : Component
	{
		public bool emit { get; set; }
	}

	public class AudioClip
	{
		public string name { get; set; }
	}

	/// <summary>
	/// The stand-in's speaker is standard output.
	/// </summary>
	public class AudioSource : Behaviour
	{
		public void PlayOneShot (AudioClip clip)
		{
				Console.WriteLine ("{0} plays {1}", gameObject.name, clip.name);
		}
	}
}
