/*
 * Loads Scene1 and flies the player's aircraft through keys, the on-screen joystick, touches and a
 * GUI mouse-down, checking speed, heading, damage, game over, camera switching and weapon choice.
 * Fly loads the scene afresh, which removes what an earlier load left, and waits two frames before
 * finding the aircraft clone. Hold keeps a key down for a span of frames, then steps once more
 * with it released, so each Hold ends on a frame without the key.
 */
using System.Linq;
using UnityEngine;
using Xunit;

// Job 4: the player's aircraft of the shared Scene1 (examples/Play/Scenes.cs), flown from the keys, joystick and touch buttons.
public class FlyTests : World {
	static GameObject Fly() {
		Scenes.Register();
		StandIn.LoadScene("Scene1");
		StandIn.Step(2);
		return GameObject.Find("GEAircraftType1(Clone)");
	}
	static void Hold(KeyCode key, float seconds) {
		StandIn.Hold(key);
		StandIn.Run(seconds);
		StandIn.Release(key);
		StandIn.Step();
	}
	static int Count(string name) { return StandIn.Objects.Count(g => g.name == name); }

	[Fact]
	public void ThrottleFliesItAndTheSeaEndsTheFlight() {
		GameObject aircraft = Fly();
		// It starts at 12; W held for 3 s doubles that to 24, and UpArrow then pitches the nose
		// down, forward.y below -0.5.
		Assert.Equal(12f, aircraft.rigidbody.velocity.magnitude, 2);
		Hold(KeyCode.W, 3);
		Assert.Equal(24f, aircraft.rigidbody.velocity.magnitude, 2);
		Hold(KeyCode.UpArrow, 1);
		Assert.True(aircraft.transform.forward.y < -0.5f);
		// Up to 300 frames (6 s) for the dive to reach the sea; one frame after game over the
		// aircraft is gone and a water explosion sits at y = 0.
		for (int i = 0; i < 300 && !GameController.getInstance().getGameOver(); i++) StandIn.Step();
		Assert.True(GameController.getInstance().getGameOver());
		StandIn.Step();
		Assert.Null(GameObject.Find("GEAircraftType1(Clone)"));
		Assert.Equal(0f, GameObject.Find("GEWaterExplosion(Clone)").transform.position.y);
	}

	[Fact]
	public void KeysAndJoystickYawRollAndPitchItOnlyWhileItMoves() {
		GameObject aircraft = Fly();
		// A yaws to 330–340 degrees and LeftArrow rolls to 20–30; D and RightArrow for the same
		// 0.5 s bring both back to 0.
		Hold(KeyCode.A, 0.5f);
		Assert.InRange(aircraft.transform.eulerAngles.y, 330f, 340f);
		Hold(KeyCode.D, 0.5f);
		Hold(KeyCode.LeftArrow, 0.5f);
		Assert.InRange(aircraft.transform.eulerAngles.z, 20f, 30f);
		Hold(KeyCode.RightArrow, 0.5f);
		Assert.Equal(0f, aircraft.transform.eulerAngles.y, 0);
		Assert.Equal(0f, aircraft.transform.eulerAngles.z, 0);

		UMJDemo_Joystick stick = GameObject.Find("LeftJoystick").GetComponent<UMJDemo_Joystick>();
		// Direction (1, 1) at force 10 leaves the aircraft level, while force 100 for 0.5 s
		// pitches it to 20–40 and rolls it to 320–340 degrees; force 0 is set with no frame before
		// the checks, so it does not affect them.
		stick.JSK_DirectionNormalized = new Vector2(1, 1);
		stick.JSK_TouchForce = 10;
		StandIn.Run(0.5f);
		Assert.Equal(Quaternion.identity.eulerAngles, aircraft.transform.eulerAngles);
		stick.JSK_TouchForce = 100;
		StandIn.Run(0.5f);
		stick.JSK_TouchForce = 0;
		Assert.InRange(aircraft.transform.eulerAngles.x, 20f, 40f);
		Assert.InRange(aircraft.transform.eulerAngles.z, 320f, 340f);

		// After 3 s on S, A must leave the angles as they were.
		Hold(KeyCode.S, 3);
		Vector3 turned = aircraft.transform.eulerAngles;
		Hold(KeyCode.A, 0.5f);
		Assert.Equal(turned, aircraft.transform.eulerAngles);
	}

	[Fact]
	public void EnemyBulletsWoundItAndTerrainDestroysIt() {
		GameObject aircraft = Fly();
		// The enemy missile prefab from the Levels component on GUI is cloned onto the aircraft:
		// the first clone takes life to 95 without lighting Fire1, and a second with Damage 25
		// lights it.
		GameObject shot = GameObject.Find("GUI").GetComponent<Levels>().geEnemy1Aircraft.GetComponent<EnemyAiAircraft>().gmissile;
		Object.Instantiate(shot, aircraft.transform.position, Quaternion.identity);
		StandIn.Step();
		Assert.Equal(95f, GameController.getInstance().getPlayerlife());
		Assert.False(aircraft.transform.Find("Fire1").gameObject.activeSelf);
		((GameObject)Object.Instantiate(shot, aircraft.transform.position, Quaternion.identity)).GetComponent<Damage>().Damage = 25;
		StandIn.Step();
		Assert.True(aircraft.transform.Find("Fire1").gameObject.activeSelf);
		// A deck tagged CarrierTakeOff moved onto the aircraft does not end the game; a last shot
		// of 70, matching the 70 left after 5 and 25, ends it within two frames and leaves an
		// upward explosion where the aircraft was.
		SailTests.Make("Deck", null, typeof(BoxCollider)).tag = "CarrierTakeOff";
		GameObject.Find("Deck").transform.position = aircraft.transform.position;
		StandIn.Step();
		Assert.False(GameController.getInstance().getGameOver());
		((GameObject)Object.Instantiate(shot, aircraft.transform.position, Quaternion.identity)).GetComponent<Damage>().Damage = 70;
		StandIn.Step(2);
		Assert.True(GameController.getInstance().getGameOver());
		Assert.Null(GameObject.Find("GEAircraftType1(Clone)"));
		Assert.NotNull(GameObject.Find("GEUpwardExplosion(Clone)"));

		// Flying again reloads Scene1 and clears game over; moving the Terrain 500 below the
		// aircraft then ends the game within two frames.
		aircraft = Fly();
		Assert.False(GameController.getInstance().getGameOver());
		GameObject.Find("Terrain").transform.position = new Vector3(0, aircraft.transform.position.y - 500, 0);
		StandIn.Step(2);
		Assert.True(GameController.getInstance().getGameOver());
		Assert.Null(GameObject.Find("GEAircraftType1(Clone)"));
	}

	[Fact]
	public void CSwitchesCamerasAndCockpitSpaceFiresAndFSwitchesWeapons() {
		GameObject aircraft = Fly();
		// The third-person camera starts on; holding C for 0.3 s switches only once, and the audio
		// listener moves with the camera.
		Camera third = GameObject.Find("CameraThird").camera, cockpit = GameObject.Find("CameraCockpit").camera;
		Assert.True(third.enabled && !cockpit.enabled);
		Assert.DoesNotContain("Crosshair", Drawn());
		Hold(KeyCode.C, 0.3f);
		Assert.True(cockpit.enabled && !third.enabled);
		Assert.True(cockpit.GetComponent<AudioListener>().enabled && !third.GetComponent<AudioListener>().enabled);
		// After 5 s in the cockpit the crosshair, the text "|12|" and two NavEnemy marks are
		// drawn.
		StandIn.Run(5);
		Assert.Contains("Crosshair", Drawn());
		Assert.Contains("|12|", Drawn());
		Assert.Equal(2, StandIn.Drawn.Count(d => d.Text == "NavEnemy"));
		StandIn.Press(KeyCode.C);
		Assert.True(third.enabled && !cockpit.enabled);
		Assert.DoesNotContain("Crosshair", Drawn());
		// A finger held on the camera button switches once; the next tap switches back.
		Touch finger = new Touch { position = new Vector2(1500, 900) };
		StandIn.SetTouches(finger);
		StandIn.Step();
		finger.phase = TouchPhase.Stationary;
		StandIn.SetTouches(finger);
		StandIn.Step(3);
		Assert.True(cockpit.enabled && !third.enabled);
		// This new Touch has the default phase, so it counts as a fresh tap.
		StandIn.SetTouches(new Touch { position = new Vector2(1500, 900) });
		StandIn.Step();
		StandIn.SetTouches();
		Assert.True(third.enabled);

		// Space held 0.5 s fires only one minigun round; after F, one Space press fires one
		// missile.
		Hold(KeyCode.Space, 0.5f);
		Assert.Equal(1, Count("GEBulletMinigun(Clone)"));
		Assert.Contains("WeaponMinigun", Drawn());
		Hold(KeyCode.F, 0.3f);
		Assert.Contains("WeaponMissile", Drawn());
		StandIn.Press(KeyCode.Space);
		Assert.Equal(1, Count("GEMissile(Clone)"));
		// A touch at (1800, 50) held for 0.5 s adds five missiles, six in all, the last with
		// Danger 10.
		StandIn.SetTouches(new Touch { position = new Vector2(1800, 50) });
		StandIn.Run(0.5f);
		StandIn.SetTouches();
		Assert.Equal(6, Count("GEMissile(Clone)"));
		Assert.Equal(10f, StandIn.Objects.Last(g => g.name == "GEMissile(Clone)").GetComponent<Bullet>().Danger, 3);
		// A GUI mouse-down at (1450, 1000) selects napalm.
		StandIn.MouseDown(new Vector2(1450, 1000));
		Assert.Contains("WeaponNapalm", Drawn());
	}
}
