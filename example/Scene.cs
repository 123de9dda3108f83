using System.Reflection;
using UnityEngine;

/// <summary>
/// Builds the scene in place of the Unity editor: the Settings object, the four cameras, the
/// objects that taps pick, and a blank placeholder for every other part that Settings drives.
/// </summary>
public static class Scene
{
		// Every layer, so each ball below is pickable.
		private const int Everything = -1;

		// The objects that taps pick, each a ball of radius 1, named as the cameras match them.
		private static readonly (string name, Vector3 position)[] tappable = {
				("House", new Vector3 (-9, 1, 12)),
				("sportcar", new Vector3 (-3, 1, 12)),
				("housecar", new Vector3 (3, 1, 12)),
				("Hydrant1", new Vector3 (9, 1, 12)),
				("roadbluecar", new Vector3 (-12, 1, 20)),
				("roadorangecar", new Vector3 (-6, 1, 20)),
				("Mesh", new Vector3 (0, 6, 20)),
				("boat2", new Vector3 (6, 1, 20)),
				("boat3", new Vector3 (12, 1, 20)),
				("Hydrant2", new Vector3 (-9, 1, 28)),
				("Sea", new Vector3 (-3, 1, 28)),
				("phone_box", new Vector3 (3, 1, 28)),
				("truck", new Vector3 (9, 1, 28))
		};

		public static Settings Build ()
		{
				PlayerLoop.NewScene ();
				Settings settings = new GameObject ("Settings").AddComponent<Settings> ();
				foreach ((string name, Vector3 position) in tappable) {
						GameObject o = new GameObject (name);
						o.transform.position = position;
						o.AddComponent<SphereCollider> ().radius = 1;
				}
				settings.mSportCar = GameObject.Find ("sportcar");
				settings.mHouseCar = GameObject.Find ("housecar");
				settings.mRoadBlueCar = GameObject.Find ("roadbluecar");
				settings.mRoadOrangeCar = GameObject.Find ("roadorangecar");
				settings.mTruck = GameObject.Find ("truck");
				settings.mBoat1 = GameObject.Find ("boat2");
				settings.mBoat2 = GameObject.Find ("boat3");
				settings.mPlane = GameObject.Find ("Mesh");

				DefaultCamera defaultCamera = AddCamera<DefaultCamera> (new Vector3 (0, 6, -10), 10);
				defaultCamera.mSettings = settings;
				defaultCamera.mTouchInputMask = Everything;
				settings.mDefaultCamera = defaultCamera.camera;

				BeachCamera beachCamera = AddCamera<BeachCamera> (new Vector3 (0, 8, -15), 15);
				beachCamera.mSettings = settings;
				beachCamera.mTouchInputMask = Everything;
				settings.mBeachCamera = beachCamera.camera;

				RotationCamera rotationCamera = AddCamera<RotationCamera> (new Vector3 (0, 12, -10), 22);
				rotationCamera.mSettings = settings;
				rotationCamera.mTouchInputMask = Everything;
				rotationCamera.mRefObject = new GameObject ("Centre");
				rotationCamera.mRefObject.transform.position = new Vector3 (0, 0, 20);
				settings.mRotateAroundCamera = rotationCamera.camera;

				TopViewCamera topViewCamera = AddCamera<TopViewCamera> (new Vector3 (0, 10, -15), 0);
				topViewCamera.mSettings = settings;
				topViewCamera.mTouchInputMask = Everything;
				settings.mTopRotatingCamera = topViewCamera.camera;

				// Art is not here: each other part is a blank object named after its field.
				foreach (FieldInfo f in typeof(Settings).GetFields ()) {
						if (f.GetValue (settings) != null) {
								continue;
						} else if (f.FieldType == typeof(GameObject)) {
								f.SetValue (settings, new GameObject (f.Name));
						} else if (f.FieldType == typeof(Material)) {
								f.SetValue (settings, new Material { name = f.Name });
						} else if (f.FieldType == typeof(AudioClip)) {
								f.SetValue (settings, new AudioClip { name = f.Name });
						} else {
								f.SetValue (settings, new GameObject (f.Name).AddComponent (f.FieldType));
						}
				}
				settings.mPlane.AddComponent<Animation> ();
				settings.mBoat1.AddComponent<Renderer> ().material = new Material { name = "boat2" };
				settings.mBoat2.AddComponent<Renderer> ().material = new Material { name = "boat3" };
				return settings;
		}

		/// <summary>
		/// A camera object named after its script, looking along z and tilted down by pitch degrees.
		/// </summary>
		private static T AddCamera<T> (Vector3 position, float pitch) where T : MonoBehaviour
		{
				GameObject o = new GameObject (typeof(T).Name);
				o.transform.position = position;
				o.transform.rotation = Quaternion.Euler (pitch, 0, 0);
				o.AddComponent<Camera> ();
				return o.AddComponent<T> ();
		}
}
