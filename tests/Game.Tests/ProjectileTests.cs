/*
 * Drives the projectile components (Bullet, BulletAircraft, BulletBarrel, BulletSubmarine,
 * Missile) through frames of a small scene and checks what each leaves behind: clones of explosion
 * and splash prefabs, playing sounds, and which objects are destroyed. Static helpers build the
 * pieces: Target places a tagged box, Homing turns a plain shot into a seeking missile with smoke,
 * and Barrel and Torpedo wire their components to prefabs and an explosion clip. Each test places
 * objects first, then advances time with StandIn.Step or StandIn.Run, then asserts on the scene. A
 * destroyed Unity object compares equal to null, which is how the tests check removal.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class ProjectileTests : World {
	/// <summary>
	/// The 6-unit box reaches 3 units from the centre on each axis, so a shot placed within that
	/// distance starts in contact, as the shot at x 52 does beside the aircraft at x 50.
	/// </summary>
	static GameObject Target(string tag, float x, float y, float z, string name = "Target") {
		GameObject go = Rig.Obj(name, x, y, z, tag);
		go.AddComponent<BoxCollider>().size = new Vector3(6, 6, 6);
		return go;
	}

	/// <summary>
	/// typeMissile and tagTargetMissile make the shot seek objects of the given tag. The smoke
	/// ParticleSystem is attached so that tests can read its emissionRate after the missile is
	/// gone.
	/// </summary>
	static Bullet Homing(string targets, float x = 0, float y = 0, float z = 0) {
		Bullet b = Rig.Shot("bulletlv1", 1f, new Vector3(x, y, z));
		b.typeMissile = true;
		b.tagTargetMissile = targets;
		b.smokePrefabMissile = Rig.Obj("Smoke").AddComponent<ParticleSystem>();
		return b;
	}

	// An explosion's sound, and how many objects in the scene are playing it.
	static AudioClip Boom() { return new AudioClip { name = "boom", length = 1f }; }
	/// <summary>
	/// Matches on the clip's name, so every AudioSource in the scene playing a clip called boom
	/// counts once.
	/// </summary>
	static int Booming() { return StandIn.Objects.Count(g => g.audio != null && g.audio.isPlaying && g.audio.clip.name == "boom"); }

	/// <summary>
	/// Gathers every SoundEffectTemporal in the scene; tests use it to see which sound objects an
	/// impact spawned and that they disappear later.
	/// </summary>
	static SoundEffectTemporal[] Sounds() {
		return StandIn.Objects.Select(g => g.GetComponent<SoundEffectTemporal>()).Where(s => s != null).ToArray();
	}

	[Fact]
	public void HomingMissileFliesToTheNearestTargetAndExplodesOnIt() {
		// The near target lies at x 20, z 100, which is a ratio of 0.2; the far one at z 200 lies
		// on the axis with a ratio of 0.
		GameObject near = Target("enemy", 20, 0, 100);
		Target("enemy", 0, 0, 200);
		Bullet missile = Homing("enemy");
		StandIn.Step(10);
		Vector3 p = missile.transform.position;
		// An x/z ratio between 0.15 and 0.25 shows the missile heading for the near target and not
		// for the far one.
		Assert.InRange(p.x / p.z, 0.15f, 0.25f);
		// Bounds how far the missile travels in its first ten frames.
		Assert.InRange(p.magnitude, 35f, 41f);
		// Half a second more is enough to reach the target. The target survives, and the impact
		// leaves one Upward clone and one temporary sound whose clip is named ship.
		StandIn.Run(0.5f);
		Assert.True(missile == null);
		Assert.True(near != null);
		Assert.Equal(1, Rig.Count("Upward(Clone)"));
		Assert.Equal("ship", Sounds().Single().AudioSoundEffect.name);
		// A field of the destroyed component can still be read in C#. The smoke it points to has
		// stopped emitting.
		Assert.Equal(0f, missile.smokePrefabMissile.emissionRate);
		// The temporary sound objects are gone five seconds after the impact.
		StandIn.Run(5f);
		Assert.Empty(Sounds());
	}

	[Fact]
	public void ShotOnTerrainExplodesOnLandAndSplashesInWater() {
		// The box is centred at height 1 and is 10 units tall, so it spans y -4 to 6 and x, z
		// ±500; both shots start inside it.
		Rig.Obj("Terrain", 0, 1, 0).AddComponent<BoxCollider>().size = new Vector3(1000, 10, 1000);
		Bullet land = Rig.Shot("bulletlv1", 1f, new Vector3(0, 5, 0));
		// Seeking tag none gives the missile nothing to chase. It starts below height 0 at x 100,
		// and its splash appears at (100, 0, 0), directly above it on the surface.
		Bullet water = Homing("none", 100, -3, 0);
		StandIn.Step();
		Assert.True(land == null && water == null);
		Assert.Equal(1, Rig.Count("Chunk(Clone)"));
		Assert.Equal(new Vector3(100, 0, 0), Rig.Find("Splash(Clone)").transform.position);
		// The names are sorted so that the order in which the two impacts spawn their sounds does
		// not matter.
		Assert.Equal(new[] { "ship", "water" }, Sounds().Select(s => s.AudioSoundEffect.name).OrderBy(n => n));
		// Both sound objects sit at height 0, even though the shots started at heights 5 and -3.
		Assert.All(Sounds(), s => Assert.Equal(0f, s.transform.position.y));
		Assert.Equal(0f, water.smokePrefabMissile.emissionRate);
	}

	[Fact]
	public void ShotsHurtOnlyWhatTheirTagAllowsAndSunkShotsGo() {
		// The shots are tagged Bullet, and the test name reads that tag as an enemy shot: one
		// placed on the enemy-tagged ship, one 2 units from the player's aircraft.
		GameObject ship = Target("enemy", 0, 0, 0);
		GameObject aircraft = Target("PlayerAircraft", 50, 0, 0);
		Bullet enemyShot = Rig.Shot("Bullet", 1f, Vector3.zero);
		Bullet onAircraft = Rig.Shot("Bullet", 1f, new Vector3(52, 0, 0));
		// A bulletlv1 shot placed far from everything at depth -13, which is the sunk case.
		Bullet sunk = Rig.Shot("bulletlv1", 1f, new Vector3(500, -13, 0));
		StandIn.Step();
		// The enemy shot is unharmed on the enemy ship, while both the shot on the aircraft and
		// the sunk one are removed in a single frame.
		Assert.True(enemyShot != null && sunk == null && onAircraft == null);
		// The explosion is placed at the aircraft's position, not at the shot's position 2 units
		// away.
		Assert.Equal(aircraft.transform.position, Rig.Find("Upward(Clone)").transform.position);
		Assert.Empty(Sounds());
		// A second Upward clone appears within three more seconds.
		StandIn.Run(3f);
		Assert.Equal(2, Rig.Count("Upward(Clone)"));
	}

	[Fact]
	public void HomingMissilePicksOnlyTargetsInRangeAndInSight() {
		// A target 290 units ahead of the first missile, a target 100 units beside the second on
		// -z, and a Player target 100 units on -z from the third.
		Target("enemy", 0, 0, 290);
		Target("enemy", 1000, 0, 0);
		Target("Player", 2000, 0, -100);
		Bullet far = Homing("enemy");
		Bullet aside = Homing("enemy", 1000, 0, 100);
		Bullet behind = Homing("Player", 2000, 0, 0);
		StandIn.Step(10);
		// Ten frames leave the far missile and the aside missile exactly where they started.
		Assert.Equal(Vector3.zero, far.transform.position);
		Assert.Equal(new Vector3(1000, 0, 100), aside.transform.position);
		// Only the Player seeker moves off toward its target, passing z -30.
		Assert.True(behind.transform.position.z < -30);
	}

	[Fact]
	public void AircraftShotsExplodeOnEnemiesOnlyAsPlayerShots() {
		// Three BulletAircraft shots: a bulletlv1 shot on the enemy, a bulletaircraftlv1 shot on
		// the enemy, and a bulletlv1 shot sunk away from it.
		Target("enemy", 0, 0, 0);
		BulletAircraft[] shots = new BulletAircraft[3];
		string[] tags = { "bulletlv1", "bulletaircraftlv1", "bulletlv1" };
		for (int i = 0; i < 3; i++) {
			// The third shot goes to depth -13 at z 100, clear of the 6-unit target at the origin.
			GameObject go = Rig.Ball(Rig.Obj("Shot", 0, i == 2 ? -13 : 0, i == 2 ? 100 : 0, tags[i]), 0.5f, true, true);
			go.AddComponent<AudioSource>();
			shots[i] = go.AddComponent<BulletAircraft>();
			shots[i].explosionupward = Rig.Prefab("Upward");
			shots[i].AudioExplosionShip = Boom();
		}
		StandIn.Step();
		// Only the bulletlv1 shot on the enemy explodes, and the sunk one is removed without any
		// effect, so one Upward clone and one boom are counted.
		Assert.True(shots[0] == null && shots[1] != null && shots[2] == null);
		Assert.Equal(1, Rig.Count("Upward(Clone)"));
		Assert.Equal(1, Booming());
	}

	/// <summary>
	/// The barrel falls under gravity, and its AudioSource lets it play the boom clip.
	/// </summary>
	static BulletBarrel Barrel(float x, float y) {
		GameObject go = Rig.Ball(Rig.Obj("Barrel", x, y, 0, "bulletbarrellv1"), 0.5f, true, true);
		go.rigidbody.useGravity = true;
		go.AddComponent<AudioSource>();
		BulletBarrel b = go.AddComponent<BulletBarrel>();
		b.ParticleWaterExplosion = Rig.Prefab("Splash");
		b.explosionupward = Rig.Prefab("Upward");
		b.AudioExplosionShip = Boom();
		return b;
	}

	/// <summary>
	/// Torpedoes start at depth -1 and explode with a Boom prefab, so their explosions are counted
	/// apart from the barrels' Upward clones.
	/// </summary>
	static BulletSubmarine Torpedo(float x, float z, GameObject water) {
		GameObject go = Rig.Ball(Rig.Obj("Torpedo", x, -1, z, "enemytorpedolv1"), 0.5f, true, true);
		go.AddComponent<AudioSource>();
		BulletSubmarine t = go.AddComponent<BulletSubmarine>();
		t.explosionupward = Rig.Prefab("Boom");
		t.Water = water;
		t.AudioExplosionShip = Boom();
		return t;
	}

	[Fact]
	public void BarrelsFloatAndMeetTorpedoesEnemiesAndEachOther() {
		// The water object starts at y -5; the first frame's check shows it placed at height 0.
		GameObject water = Rig.Obj("Water", 0, -5, 0);
		BulletBarrel barrel = Barrel(0, 3);
		BulletSubmarine torpedo = Torpedo(0, -20, water);
		StandIn.Step();
		Assert.Equal(0f, water.transform.position.y);
		StandIn.Run(1f);
		// The barrel, dropped from height 3, has settled at -1 with its gravity switched off.
		Assert.Equal(-1f, barrel.transform.position.y);
		Assert.False(barrel.rigidbody.useGravity);
		// Starting from z -20, the torpedo is near z -10 after one frame and a second, so it
		// covers about 10 units in that time toward the barrel at the origin.
		Assert.InRange(torpedo.transform.position.z, -10.5f, -9.5f);
		StandIn.Run(1f);
		// By the second second they meet: both are removed, leaving one Upward clone and one Boom
		// clone.
		Assert.True(barrel == null && torpedo == null);
		Assert.Equal(1, Rig.Count("Upward(Clone)"));
		Assert.Equal(1, Rig.Count("Boom(Clone)"));

		// Three contacts happen in one frame: a barrel on an enemy, two barrels on each other, and
		// two torpedoes, one on the Player and one on an object named Terrain.
		BulletBarrel onEnemy = Barrel(100, -1), first = Barrel(200, -1), second = Barrel(200, -1);
		Target("enemy", 100, -1, 0);
		BulletSubmarine onPlayer = Torpedo(300, 0, water), onTerrain = Torpedo(400, 0, water);
		Target("Player", 300, -1, 0);
		Target("Untagged", 400, -1, 0, "Terrain");
		StandIn.Step();
		Assert.True(onEnemy == null && first == null && second == null && onPlayer == null && onTerrain == null);
		Assert.Equal(1, Rig.Count("Splash(Clone)"));
		Assert.Equal(2, Rig.Count("Upward(Clone)"));
		Assert.Equal(2, Rig.Count("Boom(Clone)"));

		// Left alone, a barrel is removed within 60.1 seconds and a torpedo outlasts that, but it
		// is gone within 30 seconds more.
		barrel = Barrel(500, -1);
		torpedo = Torpedo(600, 0, water);
		StandIn.Run(60.1f);
		Assert.True(barrel == null && torpedo != null);
		StandIn.Run(30f);
		Assert.True(torpedo == null);
	}

	[Fact]
	public void BarrelOnAnEnemyAndTorpedoOnThePlayerSoundOnAfterThem() {
		BulletBarrel barrel = Barrel(0, -1);
		BulletSubmarine torpedo = Torpedo(100, 0, Rig.Obj("Water"));
		Target("enemy", 0, -1, 0);
		Target("Player", 100, -1, 0);
		StandIn.Step();
		Assert.True(barrel == null && torpedo == null);
		// Each impact starts its own boom clip, so two are playing in that frame.
		Assert.Equal(2, Booming());
	}

	[Fact]
	public void MissileExplodesOnAnyContactOrOnTheWater() {
		Missile[] missiles = new Missile[2];
		for (int i = 0; i < 2; i++) {
			GameObject go = Rig.Ball(Rig.Obj("Missile", i * 100, 2, 0), 0.5f, true, true);
			// Only the second missile falls, so the first stays at height 2 on the target.
			go.rigidbody.useGravity = i == 1;
			missiles[i] = go.AddComponent<Missile>();
			missiles[i].gexplosion = Rig.Prefab("Blast");
			missiles[i].GEWaterExplosion = Rig.Prefab("Splash");
		}
		// The target is untagged, which shows that any contact sets the missile off.
		Target("Untagged", 0, 2, 0);
		StandIn.Step();
		Assert.True(missiles[0] == null);
		Assert.Equal(1, Rig.Count("Blast(Clone)"));
		StandIn.Run(1f);
		Assert.True(missiles[1] == null);
		// The falling missile splashes where it crosses height 0, keeping its x of 100.
		Assert.Equal(new Vector3(100, 0, 0), Rig.Find("Splash(Clone)").transform.position);
	}
}
