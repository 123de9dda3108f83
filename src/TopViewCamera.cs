/*
 * Turns the top-view camera slowly around its own up axis and turns touch coordinates into taps on
 * scene objects. SetXY stores a screen point and raises a flag. The next Update consumes the flag
 * once, raycasts through the point against mTouchInputMask and calls the matching Settings method
 * by the hit object's name.
 */
using UnityEngine;

public class TopViewCamera : MonoBehaviour
{
		/// <summary>
		/// Set by SetXY and cleared by Update, so each stored point is handled at most once. A
		/// second SetXY before that frame replaces the first point.
		/// </summary>
		private bool isTouching = false;

		private Vector3 mTouchPosition;

		public LayerMask mTouchInputMask;

		public Settings mSettings;

		/// <summary>
		/// Rotation rate in degrees per second. It starts at 3.5, a value that none of the three
		/// speed modes restores.
		/// </summary>
		private float camSpeed = 3.5f;
	
		private float slowCamSpeed = 0.50f;

		private float normalCamSpeed = 2.0f;

		private float fastCamSpeed = 4.0f;

		void Update ()
		{
				if (isTouching) {
						isTouching = false;
						Ray ray = camera.ScreenPointToRay (mTouchPosition);
						RaycastHit hit;
						// Names must match exactly; a miss or an object with any other name does
						// nothing. Both "boat2" and "boat3" play the boat sound.
						if (Physics.Raycast (ray, out hit, Mathf.Infinity, mTouchInputMask)) {
								GameObject recipient = hit.transform.gameObject;

								if (recipient.name.Equals ("House")) {
										mSettings.EmmitHouseSmoke ();
								}

								if (recipient.name.Equals ("sportcar")) {
										mSettings.EmmitSportCarSmoke ();
								}

								if (recipient.name.Equals ("housecar")) {
										mSettings.EmmitOrangeCarSmoke ();
								}

								if (recipient.name.Equals ("Hydrant1")) {
										mSettings.EmmitHydrantWaterFirst ();
								}

								if (recipient.name.Equals ("Hydrant2")) {
										mSettings.EmmitHydrantWaterSecond ();
								}

								if (recipient.name.Equals ("roadbluecar")) {
										mSettings.TouchBlueCar ();
								}

								if (recipient.name.Equals ("roadorangecar")) {
										mSettings.TouchRoadOrangeCar ();
								}

								if (recipient.name.Equals ("boat2")) {
										mSettings.TouchBoat ();
								}

								if (recipient.name.Equals ("boat3")) {
										mSettings.TouchBoat ();
								}

								if (recipient.name.Equals ("Sea")) {
										mSettings.TouchSea ();
								}

								if (recipient.name.Equals ("Mesh")) {
										mSettings.TouchPlane ();
								}

								if (recipient.name.Equals ("phone_box")) {
										mSettings.TouchTelePhoneBooth ();
								}

								if (recipient.name.Equals ("truck")) {
										mSettings.TouchTruck ();
								}
						}
				}
		}

		void LateUpdate ()
		{
				// Scaling by Time.deltaTime keeps the rate independent of frame rate: at the fast
				// speed of 4, a full turn takes 90 seconds.
				transform.Rotate (Vector3.up * camSpeed * Time.deltaTime);
		}

		/// <summary>
		/// An unknown mode keeps the current speed.
		/// </summary>
		public void setCameraSpeed (string speedmode)
		{
				if(speedmode == "normal"){
					camSpeed = normalCamSpeed;
				}
				if(speedmode == "fast"){
					camSpeed = fastCamSpeed;
				}
				if(speedmode == "slow"){
					camSpeed = slowCamSpeed;
				}
		}

		/// <summary>
		/// Expects "x,y" with y measured from the top of the screen, and flips it to Unity's
		/// bottom-up screen coordinates. With Screen.height 1920, "100,300" becomes (100, 1620). A
		/// string without a comma, or with numbers that do not parse, throws before the flag is
		/// set.
		/// </summary>
		public void SetXY (string xy)
		{
				string[] t = xy.Split (new char[]{','});
				mTouchPosition = new Vector3 (float.Parse (t [0]), Screen.height - float.Parse (t [1]), 0);
				isTouching = true;
		}
}
