// A plain stand-in for the Unity engine: the screen, cameras and picking by ray.
using System;

namespace UnityEngine
{
	public static class Screen
	{
		public static int width {
				get { return 1920; }
		}

		public static int height {
				get { return 1080; }
		}
	}

	/// <summary>
	/// A perspective camera with a 60 degree vertical field of view, placed by its Transform and
	/// looking along its z axis.
	/// </summary>
	public class Camera : Behaviour
	{
		/// <summary>
		/// The ray from the camera through a screen point counted in pixels from the bottom left.
		/// </summary>
		public Ray ScreenPointToRay (Vector3 position)
		{
				float tan = MathF.Tan (MathF.PI / 6);
				float aspect = (float)Screen.width / Screen.height;
				Vector3 local = new Vector3 ((2 * position.x / Screen.width - 1) * tan * aspect, (2 * position.y / Screen.height - 1) * tan, 1);
				return new Ray (transform.position, transform.rotation * local);
		}
	}

	public struct Ray
	{
		internal readonly Vector3 origin;

		internal readonly Vector3 direction;

		internal Ray (Vector3 origin, Vector3 direction)
		{
				this.origin = origin;
				this.direction = direction.normalized;
		}
	}

	public struct RaycastHit
	{
		public Transform transform { get; internal set; }
	}

	/// <summary>
	/// A ball that rays hit, centred on its object's position.
	/// </summary>
	public class SphereCollider : Component
	{
		public float radius { get; set; } = 0.5f;
	}

	public struct LayerMask
	{
		private int value;

		public static implicit operator int (LayerMask mask)
		{
				return mask.value;
		}

		public static implicit operator LayerMask (int value)
		{
				return new LayerMask { value = value };
		}
	}

	public static class Physics
	{
		/// <summary>
		/// Finds the nearest active object with a SphereCollider on a layer in the mask that the
		/// ray enters within maxDistance. A ray that starts inside a ball does not hit it.
		/// </summary>
		public static bool Raycast (Ray ray, out RaycastHit hitInfo, float maxDistance, int layerMask)
		{
				hitInfo = new RaycastHit ();
				float nearest = maxDistance;
				foreach (GameObject o in GameObject.all) {
						SphereCollider ball = o.GetComponent<SphereCollider> ();
						if (ball == null || !o.activeSelf || (layerMask & (1 << o.layer)) == 0) {
								continue;
						}
						Vector3 toCentre = o.transform.position - ray.origin;
						float along = Vector3.Dot (toCentre, ray.direction);
						float missBy = Vector3.Dot (toCentre, toCentre) - along * along;
						float entry = along - MathF.Sqrt (ball.radius * ball.radius - missBy);
						if (missBy <= ball.radius * ball.radius && entry >= 0 && entry <= nearest) {
								nearest = entry;
								hitInfo.transform = o.transform;
						}
				}
				return hitInfo.transform != null;
		}
	}
}
