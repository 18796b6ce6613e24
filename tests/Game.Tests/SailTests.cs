/*
 * Builds tiny scenes around the player's vessel and checks sailing, damage, fires, the camera
 * switch and the guns. Make creates a bare object with components, and Prefab also marks it as a
 * prefab for StandIn. Vessel registers and loads a Sea scene holding a joystick and a
 * Player-tagged vessel, wired with a WeaponControllerCustom, its prefabs, guns and barrel
 * textures, plus the controller T and its three fire objects; an optional callback adds more
 * inside the scene. Hit places a tagged trigger on the vessel for one frame and then destroys it.
 * Speed is read from the last drawn label, and life and game over from the GameController
 * singleton.
 */
using System;
using System.Linq;
using UnityEngine;
using Xunit;

// Job 5: the player's ship and carrier, their guns and the weapon camera, in small scenes of their own.
public class SailTests : World {
	/// <summary>
	/// Each use fetches the singleton anew, so the property follows whatever instance
	/// GameController holds at that moment.
	/// </summary>
	static GameController game { get { return GameController.getInstance(); } }

	internal static GameObject Make(string name, GameObject parent, params Type[] types) {
		GameObject go = new GameObject(name);
		// The parent is set before the components are added.
		if (parent != null) go.transform.parent = parent.transform;
		foreach (Type t in types) go.AddComponent(t);
		return go;
	}
	internal static GameObject Prefab(string name, params Type[] types) {
		GameObject go = Make(name, null, types);
		StandIn.MarkPrefab(go);
		return go;
	}

	// A level holding the joystick and the player's vessel (T: ShipController or CarrierController) with its fires and guns.
	internal static GameObject Vessel<T>(Action<GameObject> more = null) where T : MonoBehaviour {
		// v is assigned inside the scene builder, so it is set only once LoadScene has run that
		// builder; the callback runs last, after T's fields are filled.
		GameObject v = null;
		StandIn.RegisterScene("Sea", () => {
			Make("LeftJoystick", null, typeof(UMJDemo_Joystick));
			v = Make("Ship", null, typeof(Rigidbody), typeof(BoxCollider), typeof(AudioSource));
			v.tag = "Player";
			v.rigidbody.useGravity = false;
			WeaponControllerCustom w = v.AddComponent<WeaponControllerCustom>();
			// The shell carries its own collider, Rigidbody and Bullet, and the Explosion prefab
			// for its impact.
			w.projectile = Prefab("Shell", typeof(SphereCollider), typeof(Rigidbody), typeof(Bullet));
			w.projectile.tag = "bulletlv1";
			w.projectile.GetComponent<Bullet>().explosionupward = Prefab("Explosion");
			w.projectileAircraft = Prefab("Round", typeof(BulletAircraft));
			w.projectileSubmarine = Prefab("Barrel", typeof(SphereCollider), typeof(Rigidbody), typeof(BulletBarrel));
			w.canon = Make("Gun1", v, typeof(ParticleSystem));
			w.canon.transform.position = new Vector3(0, 1, 1);
			w.FireParticleTurret1 = w.canon.GetComponent<ParticleSystem>();
			w.turretweapon1 = Make("Turret", v);
			w.GeWeaponAircraft = Make("AntiAircraft", v);
			w.GeWeaponAircraft.transform.position = new Vector3(0, 2, 0);
			w.CanonSubmarine1 = Make("BarrelRight", v, typeof(ParticleSystem));
			w.CanonSubmarine2 = Make("BarrelLeft", v, typeof(ParticleSystem));
			w.CanonFireSubmarine1 = w.CanonSubmarine1.GetComponent<ParticleSystem>();
			w.CanonFireSubmarine2 = w.CanonSubmarine2.GetComponent<ParticleSystem>();
			w.aTextureShootSubmarineEnable = new Texture2D(1, 1) { name = "BarrelReady" };
			w.aTextureShootSubmarineDisabled = new Texture2D(1, 1) { name = "BarrelLoading" };
			// dynamic sets T's fields by name at run time, so ShipController and CarrierController
			// both need the GUISkin and Fire fields, or the binder throws when the scene loads.
			dynamic c = v.AddComponent<T>();
			c.GUISkinGameShipYardLabel = new GUISkin();
			c.GUISkinGameShipYardBarLabel = new GUISkin();
			c.Fire1 = Make("Fire1", v);
			c.Fire2 = Make("Fire2", v);
			c.Fire3 = Make("Fire3", v);
			if (more != null) more(v);
		});
		StandIn.LoadScene("Sea");
		return v;
	}

	// Something of that tag (or the object "Terrain") touching the vessel, with its own parts set by setup.
	static void Hit(GameObject vessel, string tag, Action<GameObject> setup = null, string name = "Hazard") {
		GameObject h = Make(name, null, typeof(SphereCollider));
		h.tag = tag;
		// Only the object named Terrain is a solid collider; every other hazard is a trigger.
		h.collider.isTrigger = name != "Terrain";
		h.transform.position = vessel.transform.position;
		if (setup != null) setup(h);
		// A single frame of contact, after which the hazard is destroyed, so each call counts as
		// one hit.
		StandIn.Step();
		UnityEngine.Object.Destroy(h);
	}

	/// <summary>
	/// The speed label is the last Label drawn in the frame; the text is trimmed to the bare
	/// number.
	/// </summary>
	static string SpeedShown() { return StandIn.Drawn.Last(d => d.Kind == "Label").Text.Trim(); }
	/// <summary>
	/// A fire is burning when the named child of the vessel is active.
	/// </summary>
	static bool Burning(GameObject v, string fire) { return v.transform.Find(fire).gameObject.activeSelf; }

	[Fact]
	public void ShipSailsTurnsTakesDamageAndSinks() {
		GameObject ship = Vessel<ShipController>();
		StandIn.Hold(KeyCode.W);
		StandIn.Run(1.1f);
		StandIn.Release(KeyCode.W);
		// Holding W for 1.1 seconds takes the speed to 4.
		Assert.Equal("4", SpeedShown());
		StandIn.Hold(KeyCode.D);
		StandIn.Run(1);
		StandIn.Release(KeyCode.D);
		// One second of D turns the ship about 5 degrees.
		Assert.InRange(ship.transform.eulerAngles.y, 4f, 6f);
		Assert.True(ship.transform.position.z > 4 && ship.transform.position.x > 0);

		Hit(ship, "mine", h => h.AddComponent<Mines>().Danger = 0.3f);
		// The mine's Danger of 0.3 takes life from 1 to 0.7, lights Fire1 and stops the ship.
		Assert.Equal(0.7f, game.getPlayerlife(), 3);
		Assert.True(Burning(ship, "Fire1"));
		Assert.Equal("0", SpeedShown());
		Hit(ship, "enemy");
		Hit(ship, "enemy");
		Hit(ship, "enemy");
		// From 0.7 life, three enemy contacts leave the game running and the fourth ends it.
		Assert.False(game.getGameOver());
		Hit(ship, "enemy");
		Assert.True(game.getGameOver());
		StandIn.Run(2);
		// Within two seconds of game over, the ship has sunk below -0.2.
		Assert.True(ship.transform.position.y < -0.2f);
	}

	[Fact]
	public void TheJoystickNamedByJoystickIDThrottlesAsMuchAtSixtyFramesASecond() {
		StandIn.Platform = RuntimePlatform.Android;
		Vessel<ShipController>(v => {
			// The joystick is renamed and both controllers are pointed at the new name through
			// joystickID.
			Find("LeftJoystick").name = "ShipJoystick";
			v.GetComponent<ShipController>().joystickID = v.GetComponent<WeaponControllerCustom>().joystickID = "ShipJoystick";
		});
		UMJDemo_Joystick stick = Find("ShipJoystick").GetComponent<UMJDemo_Joystick>();
		stick.JSK_DirectionNormalized = new Vector2(0, 1);
		stick.JSK_TouchForce = 50;
		// Frames of 1/60 s: a second of play is 60 frames.
		Time.timeScale = 1 / 1.2f;
		StandIn.Run(1.2f);
		// A touch force of 50 gives a speed of 3 or 4.
		Assert.InRange(int.Parse(SpeedShown()), 3, 4);
	}

	// What the level's "GUI" holds for the guns and the camera button: Levels (its spawning off) and GameMenu with its cameras and joysticks.
	static void Level(GameObject v) {
		GameObject gui = Make("GUI", null, typeof(Levels), typeof(GameMenu));
		// The Levels component is switched off, so the scene only holds the objects the guns and
		// camera button look up.
		gui.GetComponent<Levels>().enabled = false;
		gui.GetComponent<Levels>().enemycarrierinstantiate = 1;
		// The cameras are found by these tags, and the two joystick objects are the ones the
		// camera button shows and hides.
		Make("MainCamera", v, typeof(Camera)).tag = "playercameramain";
		Make("WeaponCamera", v, typeof(Camera)).tag = "playercameraweapon";
		Make("JoystickCustom", null);
		Make("JoystickCustomWeapon", null);
	}
	static GameObject Find(string name) { return StandIn.Objects.FirstOrDefault(g => g.name == name); }
	// An enemy aircraft standing there, with the point the anti-aircraft cannons aim at.
	static GameObject Aircraft(float x, float y, float z) {
		GameObject enemy = Make("GEEnemyAircraft", null, typeof(BoxCollider), typeof(EnemyAirCraftController));
		Make("geenemyaircraftpoint", enemy);
		// The controller is disabled so the aircraft stays where it is placed; the child point is
		// what the cannons aim at.
		enemy.GetComponent<EnemyAirCraftController>().enabled = false;
		// A 4-unit box gives the cannons a body to hit.
		enemy.GetComponent<BoxCollider>().size = new Vector3(4, 4, 4);
		enemy.transform.position = new Vector3(x, y, z);
		return enemy;
	}
	static int Count(string name) { return StandIn.Objects.Count(g => g.name == name); }

	[Fact]
	public void EveryHazardTakesItsDamageAndLightsTheFires() {
		GameObject ship = Vessel<ShipController>();
		StandIn.Step();
		Hit(ship, "", null, "Terrain");
		// Terrain and an enemy aircraft each cost 0.1, and a bullet costs its Danger of 0.1, going
		// 1 to 0.9 to 0.8 to 0.7.
		Assert.Equal(0.9f, game.getPlayerlife(), 3);
		Hit(ship, "enemyaircraft");
		Assert.Equal(0.8f, game.getPlayerlife(), 3);
		Hit(ship, "enemybulletlv1", h => h.AddComponent<Bullet>().Danger = 0.1f);
		Assert.Equal(0.7f, game.getPlayerlife(), 3);
		// The first damage taken lights Fire1 only.
		Assert.True(Burning(ship, "Fire1"));
		Assert.False(Burning(ship, "Fire2"));
		StandIn.Platform = RuntimePlatform.Android;
		// The torpedo gets the same parts the BulletSubmarine tests above set: a Water child, an
		// AudioSource, a Rigidbody without gravity, a clip and an explosion prefab.
		Hit(ship, "enemytorpedolv1", h => {
			Make("Water", h);
			h.AddComponent<AudioSource>();
			h.AddComponent<Rigidbody>().useGravity = false;
			h.AddComponent<BulletSubmarine>().Danger = 0.3f;
			h.GetComponent<BulletSubmarine>().AudioExplosionShip = new AudioClip();
			h.GetComponent<BulletSubmarine>().explosionupward = Prefab("Explosion");
			h.GetComponent<BulletSubmarine>().Water = h.transform.Find("Water").gameObject;
		});
		// Its Danger of 0.3 takes life from 0.7 to 0.4 on Android without lighting Fire2.
		Assert.Equal(0.4f, game.getPlayerlife(), 3);
		Assert.False(Burning(ship, "Fire2"));
		StandIn.Platform = RuntimePlatform.WindowsPlayer;
		Hit(ship, "enemy");
		// A later enemy contact on WindowsPlayer lights Fire2 and Fire3 and still leaves the ship
		// afloat.
		Assert.True(Burning(ship, "Fire2"));
		Assert.True(Burning(ship, "Fire3"));
		Assert.False(game.getGameOver());
	}

	[Fact]
	public void JoystickSteersOnAndroidAndTheCameraButtonHandsItToTheTurrets() {
		StandIn.Platform = RuntimePlatform.Android;
		GameObject ship = Vessel<ShipController>(Level);
		UMJDemo_Joystick stick = Find("LeftJoystick").GetComponent<UMJDemo_Joystick>();
		stick.JSK_DirectionNormalized = new Vector2(0, 1);
		stick.JSK_TouchForce = 10;
		StandIn.Run(1);
		// A touch force of 10 is not enough to get under way.
		Assert.Equal("0", SpeedShown());
		stick.JSK_TouchForce = 100;
		StandIn.Run(1.1f);
		Assert.Equal("4", SpeedShown());
		stick.JSK_DirectionNormalized = new Vector2(1, 0);
		StandIn.Run(1);
		// A sideways stick keeps the speed at 4 and turns the ship about 6 degrees in a second.
		Assert.Equal("4", SpeedShown());
		float heading = ship.transform.eulerAngles.y;
		Assert.InRange(heading, 5f, 7f);
		Assert.True(Find("JoystickCustom").activeSelf);

		// The button named Camara switches to the weapon camera and swaps the joystick objects.
		Assert.True(StandIn.ClickButton("Camara"));
		heading = ship.transform.eulerAngles.y;
		Assert.True(CameraController.weapon);
		Assert.True(Find("WeaponCamera").GetComponent<Camera>().enabled);
		Assert.False(Find("MainCamera").GetComponent<Camera>().enabled);
		Assert.False(Find("JoystickCustom").activeSelf);
		Assert.True(Find("JoystickCustomWeapon").activeSelf);
		StandIn.Run(1);
		Assert.Equal(heading, ship.transform.eulerAngles.y, 3);
		// The same stick now turns the turret about 12 degrees while the ship's heading holds.
		Assert.InRange(Find("Turret").transform.eulerAngles.y, heading + 11f, heading + 13f);

		StandIn.ClickButton("Camara");
		Assert.False(CameraController.weapon);
		Assert.True(Find("MainCamera").GetComponent<Camera>().enabled);
		Assert.True(Find("JoystickCustom").activeSelf);
		StandIn.Run(1);
		// Switching back hands the stick to the hull again, which turns more than 5 degrees in a
		// second.
		Assert.True(ship.transform.eulerAngles.y > heading + 5f);
	}

	[Fact]
	public void GunsReloadBarrelsWaitAndCannonsShootDownAircraftInRange() {
		// A second gun at x 3 and an aircraft out of range at z 400 are added.
		GameObject ship = Vessel<ShipController>(v => {
			Level(v);
			v.GetComponent<WeaponControllerCustom>().canon2 = Make("Gun2", v);
			v.GetComponent<WeaponControllerCustom>().canon2.transform.position = new Vector3(3, 1, 1);
			Aircraft(0, 20, 400);
		});
		StandIn.Press(KeyCode.F);
		StandIn.Step();
		// F fires one shell from each gun, both faster than 100 along z.
		Assert.Equal(2, Count("Shell(Clone)"));
		Assert.All(StandIn.Objects.Where(g => g.name == "Shell(Clone)"), s => Assert.True(s.rigidbody.velocity.z > 100));
		StandIn.Run(1);
		StandIn.Press(KeyCode.F);
		// Pressing F a second later leaves the shell count at two.
		Assert.Equal(2, Count("Shell(Clone)"));
		StandIn.Run(1);
		StandIn.Press(KeyCode.F);
		StandIn.Step();
		Assert.Equal(2, Count("Shell(Clone)"));
		Assert.All(StandIn.Objects.Where(g => g.name == "Shell(Clone)"), s => Assert.True(s.transform.position.y > 0));

		// Two frames of a touch at (600, 100) drop one barrel, and the barrel texture drawn goes
		// from loading to ready.
		StandIn.SetTouches(new Touch { position = new Vector2(600, 100) });
		StandIn.Step(2);
		StandIn.SetTouches();
		Assert.Equal(1, Count("Barrel(Clone)"));
		Assert.Equal("BarrelLoading|BarrelReady", string.Join("|", StandIn.Drawn.Where(d => d.Text != null && d.Text.StartsWith("Barrel")).Select(d => d.Text)));
		StandIn.MouseDown(new Vector2(1300, 1000));
		// Two clicks at (1300, 1000) drop a second barrel, and the ready texture is no longer
		// drawn.
		StandIn.MouseDown(new Vector2(1300, 1000));
		Assert.Equal(2, Count("Barrel(Clone)"));
		Assert.DoesNotContain("BarrelReady", Drawn());

		Assert.True(StandIn.ClickButton("Camara"));
		StandIn.Hold(KeyCode.D);
		StandIn.Run(1);
		StandIn.Release(KeyCode.D);
		// In the weapon view, D turns the turret 10 degrees in a second while the ship stays at 0.
		Assert.Equal(0f, ship.transform.eulerAngles.y, 3);
		Assert.InRange(Find("Turret").transform.eulerAngles.y, 9f, 11f);

		GameObject enemy = Find("GEEnemyAircraft");
		// Moved within reach, the aircraft loses between 1 and 15 percent of its life in two
		// seconds of fire.
		enemy.transform.position = new Vector3(30, 20, 50);
		StandIn.Run(2);
		float life = enemy.GetComponent<EnemyAirCraftController>().enemylive;
		Assert.InRange(life, 0.85f, 0.99f);
		// Score matches damage in hundredths: a life of 0.9 rounds to 10 points.
		Assert.Equal((int)Math.Round((1 - life) * 100), game.getScore());
		enemy.transform.position = new Vector3(0, 20, 400);
		StandIn.Run(1);
		// Back at z 400, no more damage lands.
		Assert.Equal(life, enemy.GetComponent<EnemyAirCraftController>().enemylive);
		// The aircraft out of range, found first, does not keep the cannons from one in range.
		GameObject near = Aircraft(30, 20, 50);
		StandIn.Run(2);
		Assert.True(near.GetComponent<EnemyAirCraftController>().enemylive < 1);
	}

	[Fact]
	public void CarrierLaunchesTheChosenAircraftAndSailsOnItsStats() {
		// Vehicle 2 selects GEAircraftType2, so the F22 is launched and the F18 is not.
		GameDataCloud.getInstance().setVehicle(2);
		GameObject carrier = Vessel<CarrierController>(v => {
			CarrierController c = v.GetComponent<CarrierController>();
			c.GEResurrection = Prefab("Resurrection");
			c.GEInstantiateAircraftResurrection = Make("ResurrectionPoint", v);
			c.GEInstantiateAircraft = Make("Deck", v);
			c.GEInstantiateAircraft.transform.position = new Vector3(0, 10, 0);
			c.cameraCarrier = Make("CarrierCamera", v, typeof(Camera));
			c.cameraCarrier.SetActive(false);
			c.GEAircraftType1 = Prefab("F18");
			c.GEAircraftType2 = Prefab("F22", typeof(Rigidbody), typeof(WeaponControllerAirCraftCustom), typeof(AircraftControllerFixUpdate));
			// The launched aircraft is kinematic, and its controller points at the weapon
			// component on the same prefab.
			c.GEAircraftType2.rigidbody.isKinematic = true;
			c.GEAircraftType2.GetComponent<AircraftControllerFixUpdate>().weaponControllerAirCraftCustom = c.GEAircraftType2.GetComponent<WeaponControllerAirCraftCustom>();
		});
		StandIn.Step();
		GameObject aircraft = Find("F22(Clone)");
		// The aircraft is launched as a child of the carrier and is given the carrier through
		// GECarrier.
		Assert.Same(carrier.transform, aircraft.transform.parent);
		Assert.Same(carrier, aircraft.GetComponent<AircraftControllerFixUpdate>().GECarrier);
		Assert.Null(Find("F18(Clone)"));
		Assert.True(Find("CarrierCamera").activeSelf);
		// The carrier's shells do 0.1 damage.
		Assert.Equal(0.1f, carrier.GetComponent<WeaponControllerCustom>().projectile.GetComponent<Bullet>().Danger, 3);
		// The Resurrection effect appears at launch and is gone five seconds later.
		Assert.NotNull(Find("Resurrection(Clone)"));
		StandIn.Hold(KeyCode.W);
		StandIn.Run(5);
		StandIn.Release(KeyCode.W);
		Assert.Null(Find("Resurrection(Clone)"));
		// Five seconds of W reach a speed of 9.
		Assert.Equal("9", SpeedShown());
		Assert.True(carrier.transform.position.z > 20);

		Hit(carrier, "PlayerAircraft");
		// A player's aircraft costs 0.1 life and a missile costs its Danger of 0.3, going 1 to 0.9
		// to 0.6.
		Assert.Equal(0.9f, game.getPlayerlife(), 3);
		Hit(carrier, "missile", h => h.AddComponent<Bullet>().Danger = 0.3f);
		Assert.Equal(0.6f, game.getPlayerlife(), 3);
		Assert.True(Burning(carrier, "Fire1"));

		Find("CarrierCamera").SetActive(false);
		float z = carrier.transform.position.z;
		StandIn.Hold(KeyCode.S);
		StandIn.Run(1);
		// With the carrier camera off, no speed label is drawn.
		Assert.DoesNotContain(StandIn.Drawn, d => d.Kind == "Label");
		// Holding S for a second still moves the carrier 9 units forward.
		Assert.Equal(z + 9, carrier.transform.position.z, 1);
		// Mines take 4 off its speed each, and stop it rather than send it backward.
		for (int i = 0; i < 3; i++) Hit(carrier, "mine", h => h.AddComponent<Mines>().Danger = 0);
		z = carrier.transform.position.z;
		StandIn.Run(1);
		// Three mines would take 12 from a speed of 9, and the carrier ends stopped rather than
		// moving backward.
		Assert.Equal(z, carrier.transform.position.z, 3);
	}
}
