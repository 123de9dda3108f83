/*
 * Checks the scene's behaviour end to end through Program.Execute against the stub engine. Each
 * test starts from a fresh static world, because Scene.Build begins with PlayerLoop.NewScene.
 * Sounds are asserted as text, since AudioSource.PlayOneShot writes to the captured console. Game
 * time moves only through "frames N" lines, at 0.02 s a frame, so every wait is counted in frames.
 */
using System;
using System.Globalization;
using System.IO;
using UnityEngine;
using Xunit;

// The stand-in's world is static, so one test runs at a time.
[assembly: CollectionBehavior (DisableTestParallelization = true)]

/// <summary>
/// Each test builds the start's scene and drives it with the host's lines, as the program does.
/// </summary>
public class SceneTests
{
		/// <summary>
		/// xUnit makes a new instance for each test, so this initialiser rebuilds the scene before
		/// every test.
		/// </summary>
		private readonly Settings settings = Scene.Build ();

		private readonly StringWriter speaker = new StringWriter ();

		public SceneTests ()
		{
				Console.SetOut (speaker);
		}

		/// <summary>
		/// Calls Execute directly rather than Main, so an exception reaches the test instead of
		/// being printed; MalformedTapThrowsAndPicksNothing relies on this.
		/// </summary>
		private static void Run (params string[] lines)
		{
				foreach (string line in lines) {
						Program.Execute (line);
				}
		}

		private static Transform Place (string name)
		{
				return GameObject.Find (name).transform;
		}

		[Theory]
		[InlineData ("default", "DefaultCamera", "planeAnimation1")]
		[InlineData ("beach", "BeachCamera", "beachViewPlaneAnimation")]
		[InlineData ("top", "TopViewCamera", null)]
		[InlineData ("rot", "RotationCamera", null)]
		public void SetCameraTurnsOnOnlyThatViewAndItsPlaneClip (string name, string camera, string clip)
		{
				// Going through beach first means that every case but beach must also turn off a
				// view that was on.
				Run ("Settings setCamera beach", "Settings setCamera " + name);
				Assert.Equal (new[] { camera == "DefaultCamera", camera == "TopViewCamera", camera == "RotationCamera", camera == "BeachCamera" },
						new[] { settings.mDefaultCamera.enabled, settings.mTopRotatingCamera.enabled, settings.mRotateAroundCamera.enabled, settings.mBeachCamera.enabled });
				Assert.Equal (clip == "planeAnimation1", settings.mPlane.animation.IsPlaying ("planeAnimation1"));
				Assert.Equal (clip == "beachViewPlaneAnimation", settings.mPlane.animation.IsPlaying ("beachViewPlaneAnimation"));
		}

		/// <summary>
		/// The columns are the sky set beforehand, the setter under test, the expected skybox, the
		/// main light's intensity, whether it is yellow, whether the lamps are on, and whether the
		/// birds are on.
		/// </summary>
		[Theory]
		[InlineData ("SetNightSky", "SetMorningSky", "mMorningSkyMat", 0.5f, false, false, true)]
		[InlineData ("SetMorningSky", "SetDwanSky", "mDwanSkyMat", 0.25f, true, true, true)]
		[InlineData ("SetMorningSky", "SetNightSky", "mNightSkyMat", 0f, false, true, false)]
		public void SkySettersSetSkyboxLightLampsAndBirds (string before, string setter, string skybox, float intensity, bool yellow, bool lamps, bool birds)
		{
				// Setting a different sky first makes each asserted value the setter's work rather
				// than the start state.
				Run ("Settings " + before + " yes", "Settings " + setter + " yes");
				Assert.Equal (skybox, RenderSettings.skybox.name);
				Assert.Equal (intensity, settings.mMainDirectionalLight.intensity);
				Assert.Equal (yellow ? Color.yellow : Color.white, settings.mMainDirectionalLight.color);
				Assert.Equal (lamps, settings.pointlight7.enabled);
				Assert.Equal (lamps, settings.mExtraLight6.enabled);
				Assert.Equal (birds, settings.mBirds3.activeSelf);
		}

		[Fact]
		public void AutoTransitionSetsTheSkyOfTheHourAtTheNextCheck ()
		{
				// After three frames, at 0.06 s, the sky is still unset; the next 250 frames bring
				// game time to 253 × 0.02 = 5.06 s.
				Run ("frames 2", "Settings SetAutoTransition yes", "frames 1");
				Assert.Null (RenderSettings.skybox);
				Run ("frames 250");
				// Reads the wall clock, so the expected sky depends on when the test runs: hours
				// 8–16 give morning, 4–7 and 17–19 give mDwanSkyMat, and any other hour gives
				// night.
				int hour = DateTime.Now.Hour;
				string sky = hour >= 8 && hour <= 16 ? "mMorningSkyMat" : (hour >= 4 && hour <= 7) || (hour >= 17 && hour <= 19) ? "mDwanSkyMat" : "mNightSkyMat";
				Assert.Equal (sky, RenderSettings.skybox.name);
		}

		[Theory]
		[InlineData ("UpArrow", "mMorningSkyMat")]
		[InlineData ("DownArrow", "mDwanSkyMat")]
		[InlineData ("RightArrow", "mNightSkyMat")]
		public void HeldArrowKeySetsItsSky (string key, string skybox)
		{
				Run ("key " + key);
				Assert.Equal (skybox, RenderSettings.skybox.name);
		}

		[Fact]
		public void TappedSmokeAndWaterStopTwelveSecondsLater ()
		{
				Run ("Settings SetEnableTouch yes", "DefaultCamera SetXY 586,586", "frames 1", "DefaultCamera SetXY 1334,586", "frames 1");
				Assert.True (settings.mHouseSmoke.enableEmission);
				Assert.True (settings.mHydrantWater1.emit);
				// Two frames have already run, so game time is 11.84 s here and 12.24 s after the
				// next 20 frames, which brackets the twelve seconds.
				Run ("frames 590");
				Assert.True (settings.mHouseSmoke.enableEmission);
				Assert.True (settings.mHydrantWater1.emit);
				Run ("frames 20");
				Assert.False (settings.mHouseSmoke.enableEmission);
				Assert.False (settings.mHydrantWater1.emit);
		}

		[Fact]
		public void TappedSportCarSmokesAndStartsItsEngine ()
		{
				Run ("Settings SetEnableTouch yes", "Settings SetAudioEnable yes", "BeachCamera SetXY 859,532", "frames 1");
				Assert.True (settings.mSportCarSmoke.enableEmission);
				Assert.Equal ("mEngineSoundSource plays mEngineStartSound\n", speaker.ToString ());
		}

		[Fact]
		public void HiddenVehiclesAreNotPickedAndShowAgain ()
		{
				// Physics.Raycast skips inactive objects, so while the vehicles are hidden this
				// tap hits nothing and no sound is printed. Once they are shown, the same tap
				// sounds the horn.
				Run ("Settings SetAudioEnable yes", "Settings SetVehicalVisibility no", "TopViewCamera SetXY 1156,736", "frames 1");
				Assert.False (settings.mTruck.activeSelf);
				Assert.False (settings.mRoadBlueCar.activeSelf);
				Assert.Equal ("", speaker.ToString ());
				Run ("Settings SetVehicalVisibility yes", "TopViewCamera SetXY 1156,736", "frames 1");
				Assert.True (settings.mHouseCar.activeSelf);
				Assert.Equal ("mCarHornSource plays mCarHorn\n", speaker.ToString ());
		}

		[Theory]
		[InlineData ("DefaultCamera SetXY 887,499", "mSeaSoundSource plays mSeaSound")]
		[InlineData ("BeachCamera SetXY 960,346", "mPlaneSoundSource plays mPlaneSound")]
		[InlineData ("RotationCamera SetXY 1031,444", "mTelephoneSoundSource plays mTelephoneSound")]
		[InlineData ("TopViewCamera SetXY 1281,781", "mBoatSoundSource plays mBoatSound")]
		public void EachCameraPicksTheTappedObject (string tap, string sound)
		{
				Run ("Settings SetAudioEnable yes", tap, "frames 1");
				Assert.Equal (sound + "\n", speaker.ToString ());
		}

		[Theory]
		[InlineData ("BeachCamera", 2f)]
		[InlineData ("DefaultCamera", -2f)]
		public void SwipesStepBetweenThreeViewsAndStopAtTheEnds (string camera, float rightX)
		{
				// The offsets are written with a dot, so a phone set to a comma-decimal locale moves the same way.
				CultureInfo before = CultureInfo.CurrentCulture;
				CultureInfo.CurrentCulture = new CultureInfo ("de-DE");
				try {
						// Two RIGHT steps from the middle view must stop at the end view, at
						// rightX. The 200 frames give 4 s of game time for the move to finish.
						Run (camera + " SetSimulateCamOffset RIGHT", camera + " SetSimulateCamOffset RIGHT", "frames 200");
						Assert.Equal (rightX, Place (camera).position.x, 3);
						Run (camera + " SetSimulateCamOffset LEFT", "frames 200");
						Assert.Equal (0f, Place (camera).position.x, 3);
						// Two LEFT steps from the middle must likewise stop one view over, at
						// −rightX.
						Run (camera + " SetSimulateCamOffset LEFT", camera + " SetSimulateCamOffset LEFT", "frames 200");
						Assert.Equal (-rightX, Place (camera).position.x, 3);
						Run (camera + " SetSimulateCamOffset RIGHT", "frames 200");
						Assert.Equal (0f, Place (camera).position.x, 3);
				} finally {
						CultureInfo.CurrentCulture = before;
				}
		}

		[Fact]
		public void RotationCameraCirclesTheCentreAtItsSpeed ()
		{
				// The 50 frames are 1 s. Starting 30 units in front of the centre at (0, 0, 20), a
				// 4° turn gives x ≈ −2.093 and z ≈ −9.927, and the height stays at 12.
				Run ("RotationCamera setCameraSpeed fast", "frames 50");
				float angle = 4 * MathF.PI / 180;
				Vector3 position = Place ("RotationCamera").position;
				Assert.Equal (-30 * MathF.Sin (angle), position.x, 3);
				Assert.Equal (12f, position.y, 3);
				Assert.Equal (20 - 30 * MathF.Cos (angle), position.z, 3);
		}

		[Fact]
		public void TopViewCameraTurnsAboutItsUpAxisAtItsSpeed ()
		{
				Run ("TopViewCamera setCameraSpeed slow", "frames 100");
				// The 100 frames are 2 s. The camera starts level, so a 1° turn about the vertical
				// leaves its forward axis at x = sin 1° ≈ 0.0175 and y = 0.
				Vector3 forward = Place ("TopViewCamera").rotation * new Vector3 (0, 0, 1);
				Assert.Equal (MathF.Sin (MathF.PI / 180), forward.x, 4);
				Assert.Equal (0f, forward.y, 4);
		}

		[Fact]
		public void TouchOffStartsNoEffectAndAudioOffPlaysNothing ()
		{
				// Uses the smoke test's house tap and the sound test's sea tap, so if either
				// switch were ignored, an effect or a sound would show.
				Run ("Settings SetEnableTouch no", "Settings SetAudioEnable no", "DefaultCamera SetXY 586,586", "frames 1", "DefaultCamera SetXY 887,499", "frames 1");
				Assert.False (settings.mHouseSmoke.enableEmission);
				Assert.Equal ("", speaker.ToString ());
		}

		[Fact]
		public void UnknownCameraNameKeepsTheCurrentCamera ()
		{
				Run ("Settings setCamera beach", "Settings setCamera side");
				Assert.True (settings.mBeachCamera.enabled);
				Assert.False (settings.mDefaultCamera.enabled);
				Assert.True (settings.mPlane.animation.IsPlaying ("beachViewPlaneAnimation"));
		}

		[Fact]
		public void OnlyYesCountsSoASkySetterDoesNothingWhileAVisibilitySetterHides ()
		{
				// "on" is not "yes". The sky setter leaves the skybox unset and the lamps
				// untouched, while the boat setter hides both boats.
				Run ("Settings SetNightSky on", "Settings SetBoatVisibility on");
				Assert.Null (RenderSettings.skybox);
				Assert.True (settings.pointlight1.enabled);
				Assert.False (settings.mBoat1.activeSelf);
				Assert.False (settings.mBoat2.activeSelf);
		}

		[Fact]
		public void MalformedTapThrowsAndPicksNothing ()
		{
				Run ("Settings SetAudioEnable yes");
				// A second coordinate that is not a number throws FormatException, and a tap with
				// no comma throws IndexOutOfRangeException. The frame after that plays no sound.
				Assert.Throws<FormatException> (() => Run ("DefaultCamera SetXY 887,sea"));
				Assert.Throws<IndexOutOfRangeException> (() => Run ("DefaultCamera SetXY 887"));
				Run ("frames 1");
				Assert.Equal ("", speaker.ToString ());
		}

		[Fact]
		public void UnparsableOffsetGoesToTheOffsetZeroView ()
		{
				// For BeachCamera, x = −2 is the left end that the swipe test reaches.
				Run ("BeachCamera SetCamOffset far", "frames 200");
				Assert.Equal (-2f, Place ("BeachCamera").position.x, 3);
		}

		[Fact]
		public void HidingTheCampSiteStopsTheTorchAndTheLampsStartIt ()
		{
				// The torch follows both the camp site and the lamps: hiding the site stops it,
				// and turning the lamps on starts it again while the tent stays hidden.
				Run ("Settings SetCampSiteVisibility yes");
				Assert.True (settings.mTourch1.enableEmission);
				Run ("Settings SetCampSiteVisibility no");
				Assert.False (settings.mTourch1.enableEmission);
				Assert.False (settings.mTent.activeSelf);
				Run ("Settings SetLampLightVisibility yes");
				Assert.True (settings.mTourch1.enableEmission);
				Assert.False (settings.mTent.activeSelf);
		}
}
