/*
 * Drives a Unity scene from outside calls and from the clock. It switches between four cameras and
 * the plane's animations, sets skybox, sun and lamp lights for dawn, day or night, shows or hides
 * scene props, and plays one-shot sounds and timed particle bursts when objects are touched. Most
 * public methods take a string and act only on the exact value "yes": the visibility setters treat
 * any other value as "no", while the sky setters ignore it. Update polls CheckTime, which every
 * five seconds reapplies the sky for the current hour when auto mode is on. Touch effects are
 * gated by mEnableTouch and sounds by mIsAudioEnable, and both start false.
 */
using System;
using System.Collections;
using UnityEngine;

public class Settings : MonoBehaviour
{
		/// <summary>
		/// Besides being shown or hidden, the two boats get their material colours set by
		/// SetLampLightVisibility.
		/// </summary>
		public GameObject mBoat1;

		public GameObject mBoat2;

		public GameObject mPlane;

		/// <summary>
		/// Only one of these four cameras is meant to be enabled at a time; setCamera disables all
		/// of them before enabling the chosen one.
		/// </summary>
		public Camera mDefaultCamera;

		public Camera mTopRotatingCamera;

		public Camera mRotateAroundCamera;

		public Camera mBeachCamera;

		public Material mMorningSkyMat;
	
		public Material mDwanSkyMat;
	
		public Material mNightSkyMat;
	
		public Material mPlaneBlueMaterial;

		public Material mPlaneOrangeMaterial;

		/// <summary>
		/// The Time.time after which CheckTime next acts. Start seeds it with the start time, and
		/// each check pushes it five seconds ahead.
		/// </summary>
		private float mTimeCheck;
		
		public Light mMainDirectionalLight;
		
		/// <summary>
		/// The nineteen point lights, five plan lights and six extra lights are switched together
		/// by SetLampLightVisibility and by nothing else here.
		/// </summary>
		public Light pointlight1;
		
		public Light pointlight2;
		
		public Light pointlight3;
		
		public Light pointlight4;
		
		public Light pointlight5;
		
		public Light pointlight6;
		
		public Light pointlight7;
		
		public Light pointlight8;
		
		public Light pointlight9;
		
		public Light pointlight10;
		
		public Light pointlight11;
		
		public Light pointlight12;
		
		public Light pointlight13;
		
		public Light pointlight14;
		
		public Light pointlight15;
		
		public Light pointlight16;
		
		public Light pointlight17;
		
		public Light pointlight18;
		
		public Light pointlight19;

		public Light planLight1;

		public Light planLight2;

		public Light planLight3;

		public Light planLight4;

		public Light planLight5;
		
		public Light mExtraLight1;
		
		public Light mExtraLight2;
		
		public Light mExtraLight3;
		
		public Light mExtraLight4;
		
		public Light mExtraLight5;
		
		public Light mExtraLight6;
	
		/// <summary>
		/// Its emission is switched by both SetLampLightVisibility and SetCampSiteVisibility, so
		/// whichever runs last decides whether it burns.
		/// </summary>
		public ParticleSystem mTourch1;
	
		public ParticleSystem mHouseSmoke;
	
		public ParticleSystem mOrangeCarSmoke;
	
		public ParticleSystem mSportCarSmoke;
	
		/// <summary>
		/// The hydrant water uses the legacy emitter's emit flag rather than
		/// ParticleSystem.enableEmission.
		/// </summary>
		public ParticleEmitter mHydrantWater1;
	
		public ParticleEmitter mHydrantWater2;

		/// <summary>
		/// When true, CheckTime picks the sky from the device's local hour. It is false by default,
		/// so the sky stays as set until a setter or an arrow key changes it.
		/// </summary>
		private bool mIsAutoTimeTransition;
		
		/// <summary>
		/// Gates the smoke and hydrant effects; it stays false until SetEnableTouch("yes"), so taps
		/// on those objects do nothing before then.
		/// </summary>
		private bool mEnableTouch;
		
		/// <summary>
		/// Gates every one-shot sound in this class; no sound plays until SetAudioEnable("yes").
		/// </summary>
		private bool mIsAudioEnable;
		
		/// <summary>
		/// Each clip below is played through its paired source with PlayOneShot, so repeated taps
		/// overlap the clip instead of restarting it.
		/// </summary>
		public AudioClip mCarHorn;
	
		public AudioSource mCarHornSource;
	
		public AudioClip mEngineStartSound;
	
		public AudioSource mEngineSoundSource;
	
		public AudioClip mBoatSound;
	
		public AudioSource mBoatSoundSource;
	
		public AudioClip mSeaSound;
	
		public AudioSource mSeaSoundSource;
	
		public AudioClip mTelephoneSound;
	
		public AudioSource mTelephoneSoundSource;
	
		public AudioClip mWaterSound;
	
		public AudioSource mWaterSoundSource;

		public AudioClip mPlaneSound;

		public AudioSource mPlaneSoundSource;

		public GameObject mRoadBlueCar;

		public GameObject mSportCar;

		public GameObject mTruck;

		public GameObject mRoadOrangeCar;

		public GameObject mHouseCar;

		public GameObject mTent;

		public GameObject mBoneFire;

		public GameObject mRedUmbrella;

		public GameObject mYellowUmbrella;

		public GameObject mMashroom;

		public GameObject mCampSidePlamTree;

		public GameObject mMashroomSideTree;

		public GameObject mBirds1;

		public GameObject mBirds2;

		public GameObject mBirds3;

		public GameObject mBirds4;

		/// <summary>
		/// Seeding with the current time makes the first sky check run on the first frame whose
		/// Time.time is later.
		/// </summary>
		void Start ()
		{
				mTimeCheck = Time.time;
		}

		/// <summary>
		/// The clock check runs before the keys are read, so in a frame where both act, a held
		/// arrow key overrides the auto sky. Up, down and right are tested in that order, so if
		/// several are held only the first applies.
		/// </summary>
		void Update ()
		{
				CheckTime ();
				if (Input.GetKey (KeyCode.UpArrow)) {
						SetMorningSky ("yes");
				} else if (Input.GetKey (KeyCode.DownArrow)) {
						SetDwanSky ("yes");
				} else if (Input.GetKey (KeyCode.RightArrow)) {
						SetNightSky ("yes");
				}
		}

		/// <summary>
		/// Accepts "default", "rot", "top" or "beach"; any other string changes nothing, and the
		/// current camera stays enabled. Each branch disables all four cameras first, so the
		/// enabled guard inside the Use methods always passes and their plane animation switching
		/// runs on every call.
		/// </summary>
		public void setCamera (string cam)
		{
				if (cam == "default") {
						DisableCameras ();
						UseDefaultCamera ();
				} else if (cam == "rot") {
						DisableCameras ();
						UseRotatingCam ();
				} else if (cam == "top") {
						DisableCameras ();
						UseTopViewCam ();
				} else if (cam == "beach") {
						DisableCameras ();
						UseBeachCamera ();
				}
		}

		private void DisableCameras ()
		{
				mDefaultCamera.enabled = false;
				mTopRotatingCamera.enabled = false;
				mRotateAroundCamera.enabled = false;
				mBeachCamera.enabled = false;
		}

		/// <summary>
		/// Stops every plane animation before starting the beach clip, so the two clips never play
		/// at once.
		/// </summary>
		private void UseBeachCamera ()
		{
				if (!mBeachCamera.enabled) {
						mBeachCamera.enabled = true;
						StopPlaneAnimation (3);
						PlayPlaneAnimation (2);
				}
		}

		/// <summary>
		/// Leaves the plane still: all its animations are stopped and none is restarted.
		/// </summary>
		private void UseTopViewCam ()
		{
				if (!mTopRotatingCamera.enabled) {
						mTopRotatingCamera.enabled = true;
				}
				StopPlaneAnimation (3);
		}

		private void UseRotatingCam ()
		{
				if (!mRotateAroundCamera.enabled) {
						mRotateAroundCamera.enabled = true;
				}
				// As with the top view, the plane stops and no clip is restarted.
				StopPlaneAnimation (3);
		}

		/// <summary>
		/// Restarts the plane on its first clip after stopping all of its animations.
		/// </summary>
		private void UseDefaultCamera ()
		{
				if (!mDefaultCamera.enabled) {
						mDefaultCamera.enabled = true;
						StopPlaneAnimation (3);
						PlayPlaneAnimation (1);
				}
		}

		/// <summary>
		/// A value of 1 selects "planeAnimation1"; every other value, such as the 2 passed for the
		/// beach camera, selects "beachViewPlaneAnimation".
		/// </summary>
		private void PlayPlaneAnimation (int i)
		{
				if (i == 1) {
						mPlane.animation.Play ("planeAnimation1");
				} else {
						mPlane.animation.Play ("beachViewPlaneAnimation");
				}
		}

		/// <summary>
		/// 1 and 2 each stop one named clip. Any other value, such as the 3 that every caller here
		/// passes, stops all animations on the plane.
		/// </summary>
		private void StopPlaneAnimation (int i)
		{
				if (i == 1) {
						mPlane.animation.Stop ("planeAnimation1");
				} else if (i == 2) {
						mPlane.animation.Stop ("beachViewPlaneAnimation");
				} else {
						mPlane.animation.Stop ();
				}
		}

/*  METHODS TO CHANGE TIME OF THE DAY  */

		private void CheckTime ()
		{
				// Limits the work to once per five seconds: after a check at Time.time 12.3, the
				// next waits until Time.time passes 17.3.
				if (mTimeCheck < Time.time) {
						mTimeCheck = Time.time + 5.0f;
						if (mIsAutoTimeTransition) {
								SetAutoTimeTransition ();
						} else {
								// This branch only keeps the flag false and leaves the sky
								// unchanged.
								SetManualTimeTransition ();
						}
				}
		}

		/// <summary>
		/// Maps the local clock hour to a sky: hours 4–7 and 17–19 give dawn, 8–16 give morning,
		/// and 20–23 and 0–3 give night, which covers all 24 hours. For example, hour 18 selects
		/// the dawn sky with lamps lit and birds shown. Each branch sets lamps and birds again
		/// after the sky setter, with the same values that setter applied.
		/// </summary>
		private void SetAutoTimeTransition ()
		{
				int t = DateTime.Now.Hour;
				
				if (t >= 4 && t <= 7) {
						SetDwanSky ("yes");
						SetLampLightVisibility ("yes");
						SetBirdsVisibility ("yes");
				} else if (t >= 8 && t <= 16) {
						SetMorningSky ("yes");
						SetBirdsVisibility ("yes");
						SetLampLightVisibility ("no");
				} else if (t >= 17 && t <= 19) {
						SetDwanSky ("yes");
						SetBirdsVisibility ("yes");
						SetLampLightVisibility ("yes");
				} else if ((t >= 20 && t <= 23) || (t >= 0 && t <= 3)) {
						SetNightSky ("yes");
						SetBirdsVisibility ("no");
						SetLampLightVisibility ("yes");
				}
		}

		private void SetManualTimeTransition ()
		{
				mIsAutoTimeTransition = false;
		}

		/// <summary>
		/// Only the exact string "yes" turns auto mode on. While it is on, the next clock check,
		/// within five seconds, replaces any sky chosen by hand or by arrow key.
		/// </summary>
		public void SetAutoTransition (string yes)
		{
				if (yes == "yes") {
						mIsAutoTimeTransition = true;
				} else {
						mIsAutoTimeTransition = false;
				}
		}

		/// <summary>
		/// The three sky setters differ in skybox, sun intensity (0.5 morning, 0.25 dawn, 0 night),
		/// sun colour, lamps and birds. Each does nothing unless passed exactly "yes".
		/// </summary>
		public void SetMorningSky (string yes)
		{
				if (yes == "yes") {
						RenderSettings.skybox = mMorningSkyMat;
						mMainDirectionalLight.intensity = 0.5f;
						mMainDirectionalLight.light.color = Color.white;
						SetLampLightVisibility ("no");
						SetBirdsVisibility ("yes");
				}
		}

		/// <summary>
		/// Dawn is the only sky that tints the sun yellow; it lights the lamps and keeps the birds
		/// visible.
		/// </summary>
		public void SetDwanSky (string yes)
		{
				if (yes == "yes") {
						RenderSettings.skybox = mDwanSkyMat;
						mMainDirectionalLight.intensity = 0.25f;
						mMainDirectionalLight.light.color = Color.yellow;
						SetLampLightVisibility ("yes");
						SetBirdsVisibility ("yes");
				}
		}

		/// <summary>
		/// The sun's intensity is zero, so the lamps switched on here are the scene's light; the
		/// birds are hidden.
		/// </summary>
		public void SetNightSky (string yes)
		{
				if (yes == "yes") {
						RenderSettings.skybox = mNightSkyMat;
						mMainDirectionalLight.intensity = 0.0f;
						mMainDirectionalLight.light.color = Color.white;
						SetLampLightVisibility ("yes");
						SetBirdsVisibility ("no");
				}
		}

/* METHODS TO CHANGE TIME OF THE DAY ENDS HERE */

		public void SetEnableTouch (string touch)
		{
				// The exact string "yes" enables the smoke and hydrant effects; any other value
				// disables them.
				if (touch == "yes") {
						mEnableTouch = true;
				} else {
						mEnableTouch = false;
				}
		}

		/// <summary>
		/// Starts emission and schedules Delay to stop it twelve seconds later. Without
		/// mEnableTouch the tap is ignored entirely.
		/// </summary>
		public void EmmitHouseSmoke ()
		{
				if (mEnableTouch) {
						mHouseSmoke.enableEmission = true;
						StartCoroutine (Delay ("house"));
				}
		}

		/// <summary>
		/// Also tries the engine-start sound, which needs audio enabled as well. With touch
		/// disabled, neither smoke nor sound happens.
		/// </summary>
		public void EmmitSportCarSmoke ()
		{
				if (mEnableTouch) {
						mSportCarSmoke.enableEmission = true;
						StartCoroutine (Delay ("sportcar"));
						TouchStationaryCar ();
				}
		}

		public void EmmitOrangeCarSmoke ()
		{
				if (mEnableTouch) {
						mOrangeCarSmoke.enableEmission = true;
						StartCoroutine (Delay ("orangecar"));
						TouchStationaryCar ();
				}
		}

		/// <summary>
		/// Plays the water sound through TouchHydrant, so the sound also needs audio enabled.
		/// </summary>
		public void EmmitHydrantWaterFirst ()
		{
				if (mEnableTouch) {
						mHydrantWater1.emit = true;
						StartCoroutine (Delay ("hwater1"));
						TouchHydrant ();
				}
		}

		public void EmmitHydrantWaterSecond ()
		{
				if (mEnableTouch) {
						mHydrantWater2.emit = true;
						StartCoroutine (Delay ("hwater2"));
						TouchHydrant ();
				}
		}

		/// <summary>
		/// The truck, blue car and road orange car only honk. Unlike the smoke and hydrant taps,
		/// they ignore mEnableTouch and depend only on mIsAudioEnable.
		/// </summary>
		public void TouchTruck ()
		{
				PlayCarHorn ();
		}

		public void TouchBlueCar ()
		{
				PlayCarHorn ();
		}

		public void TouchRoadOrangeCar ()
		{
				PlayCarHorn ();
		}

		public void TouchSea ()
		{
				if (mIsAudioEnable) {
						mSeaSoundSource.PlayOneShot (mSeaSound);
				}
		}

		public void TouchStationaryCar ()
		{
				if (mIsAudioEnable) {
						mEngineSoundSource.PlayOneShot (mEngineStartSound);
				}
		}

		public void TouchTelePhoneBooth ()
		{
				if (mIsAudioEnable) {
						mTelephoneSoundSource.PlayOneShot (mTelephoneSound);
				}
		}

		public void TouchPlane ()
		{
				if (mIsAudioEnable) {
						mPlaneSoundSource.PlayOneShot (mPlaneSound);
				}
		}

		public void TouchHydrant ()
		{
				if (mIsAudioEnable) {
						mWaterSoundSource.PlayOneShot (mWaterSound);
				}
		}

		public void TouchBoat ()
		{
				if (mIsAudioEnable) {
						mBoatSoundSource.PlayOneShot (mBoatSound);
				}
		}

		/// <summary>
		/// Waits twelve seconds, then turns off the effect named by text; an unknown name just
		/// ends. Each tap starts its own coroutine, so with taps at 0 s and 10 s the first
		/// coroutine stops the effect at 12 s, not 22 s.
		/// </summary>
		IEnumerator Delay (string text)
		{
				yield return new WaitForSeconds (12.0f);
				if (text == "house") {
						mHouseSmoke.enableEmission = false;
				} else if (text == "sportcar") {
						mSportCarSmoke.enableEmission = false;
				} else if (text == "orangecar") {
						mOrangeCarSmoke.enableEmission = false;
				} else if (text == "hwater1") {
						mHydrantWater1.emit = false;
				} else if (text == "hwater2") {
						mHydrantWater2.emit = false;
				}
		}

		/// <summary>
		/// The exact string "yes" allows sounds. Any other string blocks later one-shots; this code
		/// does not stop clips already playing.
		/// </summary>
		public void SetAudioEnable (string yes)
		{
				if (yes == "yes") {
						mIsAudioEnable = true;
				} else {
						mIsAudioEnable = false;
				}
		}

		private void PlayCarHorn ()
		{
				if (mIsAudioEnable) {
						mCarHornSource.PlayOneShot (mCarHorn);
				}
		}

		/// <summary>
		/// These visibility setters activate their objects only on the exact string "yes"; any
		/// other value, including null, deactivates them.
		/// </summary>
		public void SetBoatVisibility (string text)
		{
				if (text == "yes") {
						mBoat1.SetActive(true);
						mBoat2.SetActive(true);
				} else {
						mBoat1.SetActive(false);
						mBoat2.SetActive(false);
				}
		}

		public void SetVehicalVisibility (string text)
		{
				if (text == "yes") {
						mRoadBlueCar.SetActive(true);
						mSportCar.SetActive(true);
						mTruck.SetActive(true);
						mRoadOrangeCar.SetActive(true);
						mHouseCar.SetActive(true);
				} else {
						mRoadBlueCar.SetActive(false);
						mSportCar.SetActive(false);
						mTruck.SetActive(false);
						mRoadOrangeCar.SetActive(false);
						mHouseCar.SetActive(false);
				}
		}

		public void SetCampSiteVisibility (string text)
		{
				if (text == "yes") {
						mTent.SetActive (true);
						mBoneFire.SetActive (true);
						// The torch is relit only when its particle system is not paused, while
						// hiding the camp always stops its emission.
						if(!mTourch1.isPaused){
							mTourch1.enableEmission = true;
						}
				} else {
						mTent.SetActive (false);
						mBoneFire.SetActive (false);
						mTourch1.enableEmission = false;
				}
		}

		public void SetUmbrellaVisibility (string text)
		{	
				if (text == "yes") {
						mRedUmbrella.SetActive (true);
						mYellowUmbrella.SetActive (true);
				} else {
						mYellowUmbrella.SetActive(false);
						mRedUmbrella.SetActive(false);
				}
		}

		public void SetPlaneVisibility (string text)
		{
				if (text == "yes") {
						mPlane.SetActive (true);
				} else {
						mPlane.SetActive (false);
				}
		}

		public void SetMashroomVisibility (string text)
		{
				if (text == "yes") {
						mMashroom.SetActive (true);
				} else {
						mMashroom.SetActive (false);
				}
		}

		public void SetCampSidePlamTreeVisibility (string text)
		{
				if (text == "yes") {
						mCampSidePlamTree.SetActive (true);
				} else {
						mCampSidePlamTree.SetActive (false);
				}
		}

		public void SetMashroomSideTreeVisibility (string text)
		{
				if (text == "yes") {
						mMashroomSideTree.SetActive (true);
				} else {
						mMashroomSideTree.SetActive (false);
				}
		}

		/// <summary>
		/// Private, so the birds change only through the sky setters and the auto time transition.
		/// </summary>
		private void SetBirdsVisibility (string text)
		{
				if (text == "yes") {
						mBirds1.SetActive (true);
						mBirds2.SetActive (true);
						mBirds3.SetActive (true);
						mBirds4.SetActive (true);
				} else {
						mBirds1.SetActive (false);
						mBirds2.SetActive (false);
						mBirds3.SetActive (false);
						mBirds4.SetActive (false);
				}
		}

		/// <summary>
		/// Switches all thirty lamp lights and the torch emission together and retints the two
		/// boats. With lamps on, boat2 turns gray and boat1 a darker grey; with lamps off, boat2
		/// returns to white and boat1 to gray. The sky setters call this, so choosing a sky
		/// overrides any earlier direct call.
		/// </summary>
		public void SetLampLightVisibility (string light)
		{
				if (light == "yes") {
						pointlight1.light.enabled = true;
						pointlight2.light.enabled = true;
						pointlight3.light.enabled = true;
						pointlight4.light.enabled = true;
						pointlight5.light.enabled = true;
						pointlight6.light.enabled = true;
						pointlight7.light.enabled = true;
						pointlight8.light.enabled = true;
						pointlight9.light.enabled = true;
						pointlight10.light.enabled = true;
						pointlight11.light.enabled = true;
						pointlight12.light.enabled = true;
						pointlight13.light.enabled = true;
						pointlight14.light.enabled = true;
						pointlight15.light.enabled = true;
						pointlight16.light.enabled = true;
						pointlight17.light.enabled = true;
						pointlight18.light.enabled = true;
						pointlight19.light.enabled = true;
						planLight1.light.enabled = true;
						planLight2.light.enabled = true;
						planLight3.light.enabled = true;
						planLight4.light.enabled = true;
						planLight5.light.enabled = true;
						mExtraLight1.light.enabled = true;
						mExtraLight2.light.enabled = true;
						mExtraLight3.light.enabled = true;
						mExtraLight4.light.enabled = true;
						mExtraLight5.light.enabled = true;
						mExtraLight6.light.enabled = true;
						mTourch1.enableEmission = true;
						mBoat2.renderer.material.color = Color.gray;
						// 0.3 grey at full alpha, darker than Color.gray at 0.5.
						mBoat1.renderer.material.color = new Color (0.3f, 0.3f, 0.3f, 1);
				} else {
						pointlight1.light.enabled = false;
						pointlight2.light.enabled = false;
						pointlight3.light.enabled = false;
						pointlight4.light.enabled = false;
						pointlight5.light.enabled = false;
						pointlight6.light.enabled = false;
						pointlight7.light.enabled = false;
						pointlight8.light.enabled = false;
						pointlight9.light.enabled = false;
						pointlight10.light.enabled = false;
						pointlight11.light.enabled = false;
						pointlight12.light.enabled = false;
						pointlight13.light.enabled = false;
						pointlight14.light.enabled = false;
						pointlight15.light.enabled = false;
						pointlight16.light.enabled = false;
						pointlight17.light.enabled = false;
						pointlight18.light.enabled = false;
						pointlight19.light.enabled = false;
						// Turning the lamps off also stops the torch, even when the camp site is
						// shown.
						mTourch1.enableEmission = false;
						planLight1.light.enabled = false;
						planLight2.light.enabled = false;
						planLight3.light.enabled = false;
						planLight4.light.enabled = false;
						planLight5.light.enabled = false;
						mExtraLight1.light.enabled = false;
						mExtraLight2.light.enabled = false;
						mExtraLight3.light.enabled = false;
						mExtraLight4.light.enabled = false;
						mExtraLight5.light.enabled = false;
						mExtraLight6.light.enabled = false;
						mBoat2.renderer.material.color = Color.white;
						mBoat1.renderer.material.color = Color.gray;
				}
		}
}
