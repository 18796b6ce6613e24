using System.Linq;
using UnityEngine;
using Xunit;

// Small scenes for the enemy, projectile and parts tests.
static class Rig {
	public static GameObject Obj(string name, float x = 0, float y = 0, float z = 0, string tag = "Untagged") {
		GameObject go = new GameObject(name);
		go.tag = tag;
		go.transform.position = new Vector3(x, y, z);
		return go;
	}
	/// <summary>
	/// The given point is a world position: the object is placed first and then parented, and the
	/// parent setter keeps its world placement, so the point equals the local offset only under a
	/// parent at the origin with no rotation or scale. Deactivation comes last, after parenting.
	/// </summary>
	public static GameObject Child(GameObject parent, string name, float x = 0, float y = 0, float z = 0, bool active = true) {
		GameObject go = Obj(name, x, y, z);
		go.transform.parent = parent.transform;
		go.SetActive(active);
		return go;
	}
	/// <summary>
	/// Marked before any component is added, so Created never wakes the behaviours put on it and
	/// the frame loop skips it; only clones made from it run, and the tests count those by the name
	/// ending in "(Clone)".
	/// </summary>
	public static GameObject Prefab(string name) {
		GameObject go = new GameObject(name);
		StandIn.MarkPrefab(go);
		return go;
	}
	// A sphere collider, and a body without gravity when asked.
	public static GameObject Ball(GameObject go, float radius, bool trigger, bool body) {
		SphereCollider c = go.AddComponent<SphereCollider>();
		c.radius = radius;
		c.isTrigger = trigger;
		if (body) go.AddComponent<Rigidbody>().useGravity = false;
		return go;
	}
	/// <summary>
	/// LoadScene holds every Awake until build returns, so fields set on behaviours inside build
	/// are in place when Awake runs; it also destroys the non-prefab objects already in the world
	/// unless their root is kept.
	/// </summary>
	public static void Scene(System.Action build) {
		StandIn.RegisterScene("Test", build);
		StandIn.LoadScene("Test");
	}
	/// <summary>
	/// Both search StandIn.Objects, which leaves out destroyed objects and prefabs but still
	/// includes inactive ones.
	/// </summary>
	public static int Count(string name) { return StandIn.Objects.Count(g => g.name == name); }
	public static GameObject Find(string name) { return StandIn.Objects.FirstOrDefault(g => g.name == name); }

	// A player's shot of the game's Bullet at that place: a trigger, or a solid body when collide.
	public static Bullet Shot(string tag, float danger, Vector3 at, bool collide = false) {
		// A trigger ball unless collide is set, always with a body; the prefab never runs, only
		// the clone returned at the given point does.
		GameObject go = Ball(Prefab("Bullet"), 0.5f, !collide, true);
		go.tag = tag;
		go.AddComponent<AudioSource>();
		Bullet b = go.AddComponent<Bullet>();
		b.Danger = danger;
		// Every effect the bullet may spawn is also a prefab, so its explosions, splash and sound
		// appear in the world only as clones.
		b.explosionupward = Prefab("Upward");
		b.explosionchuck = Prefab("Chunk");
		b.ParticleWaterExplosion = Prefab("Splash");
		b.GESoundEffectTemporal = Prefab("Sound");
		b.GESoundEffectTemporal.AddComponent<AudioSource>();
		b.GESoundEffectTemporal.AddComponent<SoundEffectTemporal>();
		b.AudioExplosionShip = new AudioClip { name = "ship" };
		b.AudioExplosionWater = new AudioClip { name = "water" };
		// Instantiate is given the Bullet component, so what comes back is the clone's Bullet,
		// cast here.
		return (Bullet)Object.Instantiate(b, at, Quaternion.identity);
	}
}

public class EnemyTests : World {
	static GameController game { get { return GameController.getInstance(); } }

	/// <summary>
	/// Built outside any scene, so each AddComponent wakes its behaviour at once, before the fields
	/// below are set; Start runs on the test's first Step with them in place. The enemy stays at
	/// the origin, so the missile points and Fire1 sit at exactly those offsets from it.
	/// </summary>
	static EnemyAiAircraft AiAircraft() {
		Rig.Obj("GECenterMap");
		GameObject go = Rig.Ball(Rig.Obj("GEEnemyAircraftAIType1", tag: "enemy"), 1f, false, false);
		go.AddComponent<AudioSource>();
		EnemyAiAircraft ai = go.AddComponent<EnemyAiAircraft>();
		ai.enemy = "PlayerAircraft";
		ai.speed = 30;
		ai.rotateDamp = 2;
		ai.gmissile = Rig.Ball(Rig.Prefab("EnemyShot"), 0.2f, false, true);
		ai.GEUpwardExplosion = Rig.Prefab("Crash");
		ai.GEmissileleft = Rig.Child(go, "left", -2, 0, 2).transform;
		ai.GEmissileright = Rig.Child(go, "right", 2, 0, 2).transform;
		ai.Fire1 = Rig.Child(go, "Fire1", active: false);
		return ai;
	}

	// Shots that touch the enemy at the next step, all in that same step.
	void Hit(Component enemy, string tag, float danger, bool collide = false, int shots = 1) {
		// Each shot is placed at the enemy's centre and tagged as the weapon under test.
		for (int i = 0; i < shots; i++) Rig.Shot(tag, danger, enemy.transform.position, collide);
		StandIn.Step();
	}

	[Fact]
	public void AiAircraftFliesShootsTakesHitsAndCountsItsKillOnce() {
		GameObject player = Rig.Obj("Player", 0, 0, 100, "PlayerAircraft");
		player.AddComponent<BoxCollider>().size = new Vector3(10, 10, 10);
		EnemyAiAircraft ai = AiAircraft();
		// Clears the death flag and counts one ship in play, so the kill can be seen setting the
		// flag and bringing the count back to 0.
		game.setEnemy1deathaircraft(false);
		game.setTotalActualShipsInstantiate(1);
		StandIn.Step(5);
		// After five frames the aircraft has moved toward the player at z = 100 and fired once,
		// with rounds still 9999.
		Assert.True(ai.transform.position.z > 5);
		Assert.Equal(1, Rig.Count("EnemyShot(Clone)"));
		Assert.Equal(9999, ai.rounds);

		// The player is moved far off so the aircraft is no longer near it while the hits land.
		player.transform.position = new Vector3(0, 0, 10000);
		Hit(ai, "bulletlv1", 0.75f);
		// 0.75 Danger gives 75 points; the next 0.5 lifts the score only to 100, not 125.
		Assert.Equal(75, game.getScore());
		Assert.True(ai.Fire1.activeSelf);
		Hit(ai, "bulletlv1", 0.5f);
		Assert.Equal(100, game.getScore());
		// No Rigidbody is on the aircraft before it is downed; two more shots of 0.6 are expected
		// to add one.
		Assert.Null(ai.GetComponent<Rigidbody>());
		Hit(ai, "bulletlv1", 0.6f, false, 2);
		Assert.NotNull(ai.GetComponent<Rigidbody>());
		// Ten seconds let the wreck fall and be removed; score, flag and counters must still show
		// a single kill.
		StandIn.Run(10f);
		Assert.True(ai == null);
		Assert.Equal(100, game.getScore());
		Assert.True(game.getEnemy1deathaircraft());
		Assert.Equal(1, game.getTotalenemy1deathaircraft());
		Assert.Equal(1, game.getEnemytotaldeath());
		Assert.Equal(0, game.getTotalActualShipsInstantiate());
	}

	[Fact]
	public void AiAircraftTakesEveryPlayerWeaponOnlyAndItsWreckStillCountsOnTerrain() {
		Rig.Obj("Player", 0, 0, 10000, "PlayerAircraft");
		EnemyAiAircraft ai = AiAircraft();
		StandIn.Step();
		// A player minigun round: a trigger with a body, tagged bulletaircraftlv1, expected to be
		// gone two frames later.
		GameObject minigun = Rig.Ball(Rig.Obj("Minigun", 0, 0, 0, "bulletaircraftlv1"), 0.5f, true, true);
		minigun.transform.position = ai.transform.position;
		minigun.AddComponent<BulletAircraft>().Danger = 0.1f;
		StandIn.Step(2);
		Assert.True(minigun == null);
		Hit(ai, "missile", 0.2f);
		Hit(ai, "Bullet", 0.5f);
		// The expected 30 points and life 0.7 fit the minigun's 0.1 and the missile's 0.2 counting
		// while the shot tagged "Bullet" does not.
		Assert.Equal(30, game.getScore());
		Assert.Equal(0.7f, ai.enemylive, 3);

		Hit(ai, "missile", 0.7f);
		Hit(ai, "missile", 0.1f);
		// A solid Terrain sphere of radius 2 sits 2 below the downed aircraft, so with the
		// aircraft's radius-1 sphere they already overlap (2 < 1 + 2); exactly one Crash clone is
		// expected from that contact.
		Rig.Ball(Rig.Obj("Terrain", ai.transform.position.x, ai.transform.position.y - 2, ai.transform.position.z), 2f, false, false);
		StandIn.Step(2);
		Assert.Equal(1, Rig.Count("Crash(Clone)"));
		StandIn.Run(10f);
		Assert.Equal(1, game.getEnemytotaldeath());
		Assert.True(ai == null);
	}

	[Fact]
	public void AiAircraftWreckNeitherAimsNorShootsNorVanishesOnThePlayerAndARamFreesItsPlace() {
		GameObject player = Rig.Ball(Rig.Obj("Player", 0, 0, 10000, "PlayerAircraft"), 5f, false, true);
		EnemyAiAircraft ai = AiAircraft();
		// Two ships in play, so removing the wreck should leave 1 and the ram 0.
		game.setTotalActualShipsInstantiate(2);
		StandIn.Step();
		// A missile of 1 followed by one of 0.1 brings the aircraft down.
		Hit(ai, "missile", 1f);
		Hit(ai, "missile", 0.1f);
		int shots = Rig.Count("EnemyShot(Clone)");
		Quaternion heading = ai.transform.rotation;
		// The player is set 20 ahead of and 3 beside the wreck; for the next five frames the
		// heading and the shot count must not change.
		player.transform.position = ai.transform.position + new Vector3(3, 0, 20);
		StandIn.Step(5);
		Assert.Equal(heading, ai.transform.rotation);
		Assert.Equal(shots, Rig.Count("EnemyShot(Clone)"));
		// Within one more second the wreck makes exactly one Crash.
		StandIn.Run(1f);
		Assert.Equal(1, Rig.Count("Crash(Clone)"));
		StandIn.Run(10f);
		Assert.True(ai == null);
		Assert.Equal(1, game.getTotalenemy1deathaircraft());
		Assert.Equal(1, game.getTotalActualShipsInstantiate());

		// A fresh aircraft and the player share one point, so their spheres (radius 1 and 5)
		// overlap at once; the ram removes the aircraft within two frames and frees its place but
		// adds neither a death nor points.
		EnemyAiAircraft ram = AiAircraft();
		ram.transform.position = player.transform.position = new Vector3(-500, 0, 0);
		StandIn.Step(2);
		Assert.True(ram == null);
		Assert.Equal(0, game.getTotalActualShipsInstantiate());
		Assert.Equal(1, game.getEnemytotaldeath());
		Assert.Equal(100, game.getScore());
	}

	// The carrier, its take-off points, and the aircraft prefab it launches.
	static EnemyCarrierController Carrier(int aircraft) {
		EnemyCarrierController carrier = null;
		// Built inside Rig.Scene, so behaviours wake only after all fields are set. The plane is
		// set up as a live object and then marked a prefab with its children, so its controller,
		// queued for Awake, is skipped when the builder returns and the plane flies only as clones
		// the carrier makes. Only the deck is given to a field; the three takeoff points are plain
		// named children.
		Rig.Scene(() => {
			Rig.Obj("Player", 0, 30, 250, "Player");
			GameObject shot = Rig.Ball(Rig.Prefab("EnemyMissile"), 0.2f, false, true);
			shot.AddComponent<Bullet>().explosionupward = Rig.Prefab("Upward");
			GameObject plane = Rig.Ball(Rig.Obj("EnemyAircraft"), 1f, false, false);
			EnemyAirCraftController c = plane.AddComponent<EnemyAirCraftController>();
			c.projectile = shot;
			c.DangerMissile = 0.3f;
			c.ShotDistanceMin = 100;
			c.canon = Rig.Child(plane, "canon", 0, 0, 2);
			c.Fire1 = Rig.Child(plane, "Fire1");
			c.Fire2 = Rig.Child(plane, "Fire2");
			c.ParticleWaterExplosion = Rig.Prefab("Splash");
			StandIn.MarkPrefab(plane);
			GameObject go = Rig.Obj("GEEnemyCarrier", tag: "enemy");
			go.AddComponent<BoxCollider>().size = new Vector3(20, 4, 20);
			carrier = go.AddComponent<EnemyCarrierController>();
			carrier.EnemyAircraft = plane;
			carrier.totalenemiesaircraft = aircraft;
			carrier.EnemyAircraftTakeOff = Rig.Child(go, "deck", 0, 1, 0);
			Rig.Child(go, "takeoffstart", 0, 1, 20);
			Rig.Child(go, "takeoffstartAir", 0, 6, 50);
			Rig.Child(go, "takeofffinish", 0, 16, 90);
			carrier.Fire1 = Rig.Child(go, "Fire1", active: false);
			carrier.Fire2 = Rig.Child(go, "Fire2", active: false);
			carrier.Fire3 = Rig.Child(go, "Fire3", active: false);
			carrier.Fire4 = Rig.Child(go, "Fire4", active: false);
			carrier.Fire5 = Rig.Child(go, "Fire5", active: false);
		});
		return carrier;
	}

	[Fact]
	public void CarrierLaunchesAircraftThatTakeOffChaseAndShoot() {
		EnemyCarrierController carrier = Carrier(2);
		// Run rounds to whole 0.02 s frames: 4.9 s is 245 frames with no launch, and the next 0.2
		// s (10 frames) brings the first plane, which is found by the name GEEnemyAircraft without
		// "(Clone)".
		StandIn.Run(4.9f);
		Assert.Equal(0, Rig.Count("GEEnemyAircraft"));
		StandIn.Run(0.2f);
		GameObject plane = Rig.Find("GEEnemyAircraft");
		Assert.Equal(1, carrier.enemyaircraftinstantiate);
		float y = 0;
		// Steps at most 1000 frames until the first missile appears, keeping the plane's highest
		// y; the climb must pass 15 and the shot must come within 100 of the player at (0, 30,
		// 250), the plane's ShotDistanceMin.
		for (int i = 0; i < 1000 && Rig.Count("EnemyMissile(Clone)") == 0; i++) {
			StandIn.Step();
			y = Mathf.Max(y, plane.transform.position.y);
		}
		Assert.True(y > 15);
		Assert.True(Vector3.Distance(plane.transform.position, new Vector3(0, 30, 250)) < 100);
		// The missile carries the plane's DangerMissile of 0.3.
		Assert.Equal(0.3f, Rig.Find("EnemyMissile(Clone)").GetComponent<Bullet>().Danger);
		// 2.4 s later there is still one missile, and after 10 s more both of the carrier's two
		// planes are out.
		StandIn.Run(2.4f);
		Assert.Equal(1, Rig.Count("EnemyMissile(Clone)"));
		StandIn.Run(10f);
		Assert.Equal(2, Rig.Count("GEEnemyAircraft"));
		Assert.Equal(2, carrier.enemyaircraftinstantiate);
	}

	[Fact]
	public void CarrierAircraftShotDownBurnsSplashesOnceAndFreesItsSlot() {
		EnemyCarrierController carrier = Carrier(1);
		// 6.5 s is past the first launch near 5 s, and with one plane allowed exactly one exists.
		StandIn.Run(6.5f);
		EnemyAirCraftController plane = Rig.Find("GEEnemyAircraft").GetComponent<EnemyAirCraftController>();
		// A solid shot of 0.5 scores 50 and is removed itself, while Fire1 stays off.
		Hit(plane, "bulletlv1", 0.5f, true);
		Assert.Equal(50, game.getScore());
		Assert.False(plane.Fire1.activeSelf);
		Assert.Equal(0, Rig.Count("Bullet(Clone)"));
		// setEnemyDown with 0.5 takes the score to 100 and lights both fires; a second call and a
		// further hit add nothing.
		plane.setEnemyDown(0.5f);
		Assert.Equal(100, game.getScore());
		Assert.True(plane.Fire1.activeSelf && plane.Fire2.activeSelf);
		plane.setEnemyDown(0.5f);
		Hit(plane, "bulletlv1", 0.5f, true);
		Assert.Equal(100, game.getScore());
		// Steps until the plane is below y = 0, at most 1000 frames, then 10 more; exactly one
		// Splash clone is expected.
		for (int i = 0; i < 1000 && plane.transform.position.y >= 0; i++) StandIn.Step();
		StandIn.Step(10);
		Assert.Equal(1, Rig.Count("Splash(Clone)"));
		StandIn.Run(10f);
		Assert.True(plane == null);
		// Removing the plane frees its slot (count 0), and about 5 s later the carrier launches a
		// replacement.
		Assert.Equal(0, carrier.enemyaircraftinstantiate);
		StandIn.Run(5.1f);
		Assert.Equal(1, carrier.enemyaircraftinstantiate);
	}

	[Fact]
	public void CarrierBurnsSinksAndCountsItsDeathOnce() {
		StandIn.Platform = RuntimePlatform.Android;
		// With no aircraft only the carrier acts; its death flag is cleared and one ship is
		// counted in play.
		EnemyCarrierController carrier = Carrier(0);
		game.setEnemyCarrierdeath(false);
		game.setTotalActualShipsInstantiate(1);
		StandIn.Step();
		// Each 0.75 hit lights more fires: Fire1 after the first, Fire4 only after the third,
		// Fire5 not yet. Three such hits would make 225 points, but 200 is expected.
		Hit(carrier, "bulletlv1", 0.75f, true);
		Assert.True(carrier.Fire1.activeSelf);
		Assert.False(carrier.Fire2.activeSelf);
		Hit(carrier, "bulletlv1", 0.75f, true);
		Assert.False(carrier.Fire4.activeSelf);
		Hit(carrier, "bulletlv1", 0.75f, true);
		Assert.True(carrier.Fire4.activeSelf);
		Assert.False(carrier.Fire5.activeSelf);
		Assert.Equal(200, game.getScore());
		Assert.Equal(0, Rig.Count("Bullet(Clone)"));
		// Two more shots of 0.5 sink it: after 10 s it is below y = -4, pitched to 346–348 degrees
		// and not yet counted dead; after 10 s more it is gone and counted once.
		Hit(carrier, "bulletlv1", 0.5f, true, 2);
		StandIn.Run(10f);
		Assert.True(carrier.transform.position.y < -4);
		Assert.InRange(carrier.transform.localEulerAngles.x, 346f, 348f);
		Assert.False(game.getEnemyCarrierdeath());
		StandIn.Run(10f);
		Assert.True(carrier == null);
		Assert.True(game.getEnemyCarrierdeath());
		Assert.Equal(1, game.getEnemytotaldeath());
		Assert.Equal(0, game.getTotalActualShipsInstantiate());
	}

	[Fact]
	public void CarrierHitsInMultiplayerScoreForTheOwnerAndAreSentToTheRival() {
		EnemyCarrierController carrier = Carrier(0);
		// With a CallJava object named GameCenterAndroid and the multiplayer flag on, a 0.5 hit
		// must go to the owner's player score as 50, reach the rival as the text "50" and leave
		// the single-player score at 0.
		CallJava java = Rig.Obj("GameCenterAndroid").AddComponent<CallJava>();
		GameMultiplayer.getInstance().setGCMultiplayer(true);
		StandIn.Step();
		Hit(carrier, "bulletlv1", 0.5f, true);
		Assert.Equal(50, GameMultiplayer.getInstance().getPlayerOwnerUser().getPlayer_score());
		Assert.Equal("50", java.pointsSentToRival);
		Assert.Equal(0, game.getScore());
	}

	[Fact]
	public void FullShipChasesAndScoresAHundredOnItsThirdHit() {
		Rig.Obj("Player", 0, 0, 100, "Player");
		GameObject go = Rig.Obj("Ship");
		go.AddComponent<BoxCollider>().size = new Vector3(4, 4, 4);
		EnemyControllerFull ship = go.AddComponent<EnemyControllerFull>();
		ship.moveSpeed = 10;
		ship.rotationSpeed = 1;
		ship.ShipDistanceMin = 50;
		ship.Fire1 = Rig.Child(go, "Fire1");
		ship.Fire2 = Rig.Child(go, "Fire2");
		ship.Fire3 = Rig.Child(go, "Fire3");
		ship.Smoke = Rig.Child(go, "Smoke");
		game.setEnemy1deathaircraft(false);
		// Ten seconds at moveSpeed 10 would cover 100 units, but the ship must stop near z = 50,
		// ShipDistanceMin short of the player at z = 100.
		StandIn.Run(10f);
		Assert.InRange(go.transform.position.z, 49f, 51f);
		// Four solid shots of Danger 1, one per frame, each passed to Destroy after its frame;
		// only Fire1 may be lit after the first.
		for (int i = 0; i < 4; i++) {
			Bullet b = Rig.Shot("bulletlv1", 1f, go.transform.position, true);
			StandIn.Step();
			Object.Destroy(b.gameObject);
			if (i == 0) Assert.True(ship.Fire1.activeSelf && !ship.Fire2.activeSelf);
		}
		// The score stops at 100 with smoke and Fire3 on; the death flag is set between 7.9 and
		// 8.1 s later, when the ship is removed.
		Assert.Equal(100, game.getScore());
		Assert.True(ship.Smoke.activeSelf && ship.Fire3.activeSelf);
		StandIn.Run(7.9f);
		Assert.False(game.getEnemy1deathaircraft());
		StandIn.Run(0.2f);
		Assert.True(ship == null);
		Assert.True(game.getEnemy1deathaircraft());
		Assert.Equal(1, game.getEnemytotaldeath());
	}

	[Fact]
	public void PracticeEnemyFollowsThePlayerAndEndsTheTutorialWhenDestroyed() {
		Tutorial tutorial = Rig.Obj("GUITutorial").AddComponent<Tutorial>();
		GameObject player = Rig.Obj("Player", 0, 0, 50, "Player");
		Rig.Ball(player, 1f, false, true);
		GameObject go = Rig.Obj("Practice");
		go.AddComponent<BoxCollider>();
		// The NavMeshAgent is read from the object after NavMeshFollow is added; the test itself
		// never adds one.
		NavMeshAgent agent = go.AddComponent<NavMeshFollow>().GetComponent<NavMeshAgent>();
		EnemyControllerStandby enemy = go.AddComponent<EnemyControllerStandby>();
		enemy.Fire1 = Rig.Child(go, "Fire1");
		enemy.Fire2 = Rig.Child(go, "Fire2");
		enemy.Fire3 = Rig.Child(go, "Fire3");
		game.setEnemy1deathaircraft(false);
		StandIn.Step();
		// One frame is enough for the destination to be the player's position.
		Assert.Equal(new Vector3(0, 0, 50), agent.destination);
		// After this player is destroyed and a new one appears at (9, 0, 9), the destination must
		// follow the new one.
		Object.Destroy(player);
		StandIn.Step();
		Rig.Obj("Player", 9, 0, 9, "Player");
		StandIn.Step();
		Assert.Equal(new Vector3(9, 0, 9), agent.destination);

		// Hits of 0.3 each: Fire1 alone after the first, Fire3 after the third, and the tutorial
		// still running at 0.9 in all.
		Hit(enemy, "bulletlv1", 0.3f, true);
		Assert.True(enemy.Fire1.activeSelf && !enemy.Fire2.activeSelf);
		Hit(enemy, "bulletlv1", 0.3f, true);
		Hit(enemy, "bulletlv1", 0.3f, true);
		Assert.True(enemy.Fire3.activeSelf);
		Assert.False(tutorial.enemydeath);
		// Three more hits (1.8 in all) end the tutorial, disable the agent and leave no Bullet
		// clone; 10 s later the enemy is gone and its death counted.
		Hit(enemy, "bulletlv1", 0.3f, true);
		Hit(enemy, "bulletlv1", 0.3f, true, 2);
		Assert.True(tutorial.enemydeath);
		Assert.False(agent.enabled);
		Assert.Equal(0, Rig.Count("Bullet(Clone)"));
		StandIn.Run(10f);
		Assert.True(enemy == null);
		Assert.True(game.getEnemy1deathaircraft());
		Assert.Equal(1, game.getEnemytotaldeath());
	}
}
