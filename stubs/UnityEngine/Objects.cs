// A plain stand-in for the Unity engine: game objects, their components and transforms.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
	public class GameObject
	{
		// The world is static, as in Unity; PlayerLoop.NewScene empties it.
		internal static readonly List<GameObject> all = new List<GameObject> ();

		internal readonly List<Component> components = new List<Component> ();

		public string name { get; set; }

		public int layer { get; set; }

		public bool activeSelf { get; private set; } = true;

		public Transform transform { get; }

		public GameObject (string name)
		{
				this.name = name;
				transform = AddComponent<Transform> ();
				all.Add (this);
		}

		public void SetActive (bool value)
		{
				activeSelf = value;
		}

		public T AddComponent<T> () where T : Component
		{
				return (T)AddComponent (typeof(T));
		}

		public Component AddComponent (Type type)
		{
				Component c = (Component)Activator.CreateInstance (type);
				c.gameObject = this;
				components.Add (c);
				return c;
		}

		public T GetComponent<T> () where T : Component
		{
				return (T)components.Find (c => c is T);
		}

		public Animation animation {
				get { return GetComponent<Animation> (); }
		}

		public Renderer renderer {
				get { return GetComponent<Renderer> (); }
		}

		/// <summary>
		/// The first active object of that name, or null.
		/// </summary>
		public static GameObject Find (string name)
		{
				return all.Find (o => o.activeSelf && o.name == name);
		}

		/// <summary>
		/// Calls the method of that name, public or private, on every MonoBehaviour of this object,
		/// with the value where it takes one. Throws MissingMethodException when none has it.
		/// </summary>
		public void SendMessage (string methodName, string value)
		{
				bool received = false;
				foreach (Component c in components.ToArray ()) {
						MethodInfo m = c is MonoBehaviour ? c.GetType ().GetMethod (methodName, PlayerLoop.AnyInstance) : null;
						if (m != null) {
								received = true;
								object[] args = m.GetParameters ().Length == 0 ? null : new object[] { value };
								m.Invoke (c, BindingFlags.DoNotWrapExceptions, null, args, null);
						}
				}
				if (!received) {
						throw new MissingMethodException (name, methodName);
				}
		}
	}

	public class Component
	{
		public GameObject gameObject { get; internal set; }

		public Transform transform {
				get { return gameObject.transform; }
		}

		public Camera camera {
				get { return gameObject.GetComponent<Camera> (); }
		}

		public Light light {
				get { return gameObject.GetComponent<Light> (); }
		}
	}

	public class Behaviour : Component
	{
		public bool enabled { get; set; } = true;
	}

	public class MonoBehaviour : Behaviour
	{
		internal bool started;

		/// <summary>
		/// Runs the routine up to its first yield now; the player loop goes on with it later.
		/// </summary>
		public void StartCoroutine (IEnumerator routine)
		{
				PlayerLoop.Step (routine);
		}
	}

	public class Transform : Component
	{
		public Vector3 position { get; set; }

		public Quaternion rotation { get; set; } = Quaternion.identity;

		/// <summary>
		/// Turns by these Euler angles in degrees, about the object's own axes.
		/// </summary>
		public void Rotate (Vector3 eulers)
		{
				rotation = rotation * Quaternion.Euler (eulers.x, eulers.y, eulers.z);
		}

		public void RotateAround (Vector3 point, Vector3 axis, float angle)
		{
				Quaternion q = Quaternion.AngleAxis (angle, axis);
				position = point + q * (position - point);
				rotation = q * rotation;
		}
	}
}
