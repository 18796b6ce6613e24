/*
 * These tests build small rigs with Rig (objects, balls, prefabs and scenes) and run them frame by
 * frame or for set times with StandIn to check single game components. They cover splitting a shot
 * mesh, ship explosions and block colours, the high-graphics ocean effects, the static life bar,
 * turning the menu aircraft by drag, and the translate aircraft controller. Timed checks bracket
 * each event between two run lengths.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class PartsTests : World {
	[Fact]
	public void ShotMeshBreaksIntoTrianglesInSlowMotion() {
		// The player ball sits at z 50. Its collider is checked to be off during the slow motion
		// and on again afterwards.
		GameObject player = Rig.Ball(Rig.Obj("Player", 0, 0, 50, "Player"), 1f, false, false);
		GameObject go = Rig.Obj("Wreck", 1, 2, 3);
		Vector3[] v = { Vector3.zero, Vector3.right, Vector3.up, Vector3.one };
		// Two triangles: 0,1,2 and 1,3,2. Each becomes its own object, "Triangle 0" and "Triangle
		// 1".
		go.AddComponent<MeshFilter>().mesh = new Mesh { vertices = v, normals = v, uv = new Vector2[4], triangles = new[] { 0, 1, 2, 1, 3, 2 } };
		Material steel = new Material();
		MeshRenderer renderer = go.AddComponent<MeshRenderer>();
		renderer.material = steel;
		go.AddComponent<SplitMeshIntoTriangles>();
		StandIn.Step();
		Mesh piece = Rig.Find("Triangle 1").GetComponent<MeshFilter>().mesh;
		// The piece copies its triangle's vertices in order: v1, v3, v2.
		Assert.Equal(new[] { v[1], v[3], v[2] }, piece.vertices);
		// The piece's indices hold the triangle twice, the second time wound the other way
		// (2,1,0).
		Assert.Equal(new[] { 0, 1, 2, 2, 1, 0 }, piece.triangles);
		// Every piece shares the source renderer's material object instead of getting a copy.
		Assert.Same(steel, Rig.Find("Triangle 0").renderer.material);
		Assert.NotNull(Rig.Find("Triangle 0").rigidbody);
		Assert.False(renderer.enabled);
		Assert.False(player.collider.enabled);
		Assert.Equal(0.5f, Time.timeScale);
		// Time.timeScale stays at 0.5 through 3.9 s and is back to 1 by 4.1 s, so the slow motion
		// ends between those times. The wreck object is destroyed by then as well.
		StandIn.Run(3.9f);
		Assert.Equal(0.5f, Time.timeScale);
		StandIn.Run(0.2f);
		Assert.Equal(1f, Time.timeScale);
		Assert.True(player.collider.enabled);
		Assert.True(go == null);
		// After 5.1 s more, 9.2 s after the split, no pieces are left.
		StandIn.Run(5.1f);
		Assert.Equal(0, Rig.Count("Triangle 0") + Rig.Count("Triangle 1"));
	}

	[Fact]
	public void ShipExplodesOnEachContactAndBlocksShowByColour() {
		GameObject ship = Rig.Ball(Rig.Obj("Ship", 5, 0, 0), 1f, true, false);
		ship.transform.rotation = Quaternion.Euler(0, 90, 0);
		ship.AddComponent<ShipShowExplosionEffect>().Explosion = Rig.Prefab("Explosion");
		// Two shells overlap the ship at z 1 and z -1, so there are two contacts and exactly two
		// explosions.
		Rig.Ball(Rig.Obj("Shell", 5, 0, 1), 0.5f, false, true);
		Rig.Ball(Rig.Obj("Shell", 5, 0, -1), 0.5f, false, true);
		StandIn.Step();
		Assert.Equal(2, Rig.Count("Explosion(Clone)"));
		// Each explosion takes the ship's position and its 90° yaw.
		Assert.Equal(ship.transform.position, Rig.Find("Explosion(Clone)").transform.position);
		Assert.Equal(ship.transform.rotation, Rig.Find("Explosion(Clone)").transform.rotation);

		// The block is shown in red and hidden in white.
		GameObject block = Rig.Obj("Block");
		block.AddComponent<MeshRenderer>();
		BlockController blocks = block.AddComponent<BlockController>();
		blocks.ShowBlock();
		Assert.Equal(Color.red, block.renderer.material.color);
		blocks.HideBlock();
		Assert.Equal(Color.white, block.renderer.material.color);
	}

	/// <summary>
	/// Builds the ocean at x 10 with a ship-effect prefab, a rocket prefab and the launcher ball,
	/// from which rockets are fired.
	/// </summary>
	static ShowHightGraphic Ocean() {
		GameObject launcher = Rig.Ball(Rig.Obj("Launcher"), 0.5f, false, false);
		ShowHightGraphic g = Rig.Obj("Ocean", 10, 0, 0).AddComponent<ShowHightGraphic>();
		g.ship = Rig.Prefab("ShipEffect");
		g.Missile = Rig.Ball(Rig.Prefab("Rocket"), 0.2f, false, true);
		g.gInstantiateMissile = launcher;
		return g;
	}

	[Fact]
	public void HighGraphicsAddTheShipEffectAndARocketEveryFiveSeconds() {
		// Setting 1 before the first frame makes the ocean start with high graphics on.
		GameDataCloud.getInstance().setConfigurationGraphicsHightActive(1);
		Ocean();
		StandIn.Step();
		Assert.Equal(new Vector3(10, 0, 0), Rig.Find("ShipEffect(Clone)").transform.position);
		// No rocket exists at 4.9 s and one exists by 5.1 s, so rockets start about every 5 s.
		StandIn.Run(4.9f);
		Assert.Equal(0, Rig.Count("Rocket(Clone)"));
		StandIn.Run(0.2f);
		GameObject rocket = Rig.Find("Rocket(Clone)");
		StandIn.Step();
		Assert.True(rocket.transform.position.z > 1);
		// After 5 s more the first rocket is gone and exactly one newer rocket exists.
		StandIn.Run(5f);
		Assert.True(rocket == null);
		Assert.Equal(1, Rig.Count("Rocket(Clone)"));
	}

	[Fact]
	public void HighGraphicsOffShowNothingUntilTurnedOnAndGoWhenTurnedOff() {
		ShowHightGraphic g = Ocean();
		StandIn.Run(6f);
		Assert.Equal(0, Rig.Count("ShipEffect(Clone)") + Rig.Count("Rocket(Clone)"));
		// Turned on while running, it gives the effect plus one rocket within 5.1 s, two objects
		// in all.
		g.ShowHightGraphics(true);
		StandIn.Run(5.1f);
		Assert.Equal(2, Rig.Count("ShipEffect(Clone)") + Rig.Count("Rocket(Clone)"));
		// Once turned off, no effect or rocket remains after 10.1 s.
		g.ShowHightGraphics(false);
		StandIn.Run(10.1f);
		Assert.Equal(0, Rig.Count("ShipEffect(Clone)") + Rig.Count("Rocket(Clone)"));
	}

	[Fact]
	public void LifebarShowsAtTheTopAndIsFullAgainInANewScene() {
		// Life is clamped to 0–100. Subtracting 150 from a full bar gives 0, adding 30 and then 90
		// gives 100 rather than 120, and subtracting 40 leaves 60.
		LifebarController.SubstractLife(150);
		Assert.Equal(0, LifebarController.GetLife());
		LifebarController.AddLife(30);
		LifebarController.AddLife(90);
		Assert.Equal(100, LifebarController.GetLife());
		LifebarController.SubstractLife(40);
		Assert.Equal(60, LifebarController.GetLife());
		// Starting a new scene with a bar in it refills the life to 100.
		Rig.Scene(() => {
			LifebarController bar = Rig.Obj("HUD").AddComponent<LifebarController>();
			bar.bgImage = new Texture2D(256, 32) { name = "bg" };
			bar.fgImage = new Texture2D(256, 32) { name = "fg" };
		});
		StandIn.Step();
		Assert.Equal(100, LifebarController.GetLife());
		Assert.Equal("bg|fg", Drawn());
		// Both textures are drawn at their own 256×32 size at x 832, on the top edge.
		Assert.All(StandIn.Drawn, d => Assert.Equal(new Rect(832, 0, 256, 32), d.Rect));
	}

	[Fact]
	public void MenuAircraftAwayFromTheOriginTurnsOnlyAsThePointerIsDragged() {
		// The MainCamera tag lets Camera.main find this camera, which maps world points to screen
		// points.
		Rig.Obj("Camera", 0, 0, -20, "MainCamera").AddComponent<Camera>();
		GameObject aircraft = Rig.Obj("Aircraft", 10, 0, 0);
		aircraft.AddComponent<MoveCameraTouch>();
		StandIn.SetMouse(Camera.main.WorldToScreenPoint(aircraft.transform.position));
		StandIn.Click(aircraft);
		// Two drags with the pointer still on the aircraft leave the yaw at 0.
		StandIn.Drag(aircraft);
		StandIn.Drag(aircraft);
		Assert.Equal(0f, aircraft.transform.eulerAngles.y, 3);
		StandIn.SetMouse(Camera.main.WorldToScreenPoint(new Vector3(8, 0, 0)));
		// The pointer moves to world x 8, 2 units left of the aircraft, and one drag turns it to a
		// yaw of 1°.
		StandIn.Drag(aircraft);
		Assert.Equal(1f, aircraft.transform.eulerAngles.y, 3);
	}

	[Fact]
	public void TranslateAircraftFliesAtTheSliderSpeedTurnsShootsAndStopsOnContact() {
		Joystick stick = Rig.Obj("Stick", tag: "JoystickLeft").AddComponent<Joystick>();
		// These two objects at x -2 and x 2 are the rocket launch points.
		Rig.Obj("GEmissilelfet", -2, 0, 0);
		Rig.Obj("GEmissilelright", 2, 0, 0);
		GameObject go = Rig.Ball(Rig.Obj("Aircraft"), 1f, false, true);
		AircraftControllerTranslate a = go.AddComponent<AircraftControllerTranslate>();
		a.gmissile = Rig.Ball(Rig.Prefab("Rocket"), 0.2f, false, true);
		StandIn.Run(1f);
		// After one second the z position is between 19.5 and 20, so the aircraft flies at the
		// slider speed of 20 per second.
		Assert.InRange(go.transform.position.z, 19.5f, 20f);
		Assert.Equal("20", StandIn.Drawn.Single(d => d.Kind == "Slider").Text);
		StandIn.Press(KeyCode.Space);
		Assert.Equal(2f, Rig.Find("Rocket(Clone)").transform.position.x);
		StandIn.Press(KeyCode.Space);
		StandIn.Press(KeyCode.Space);
		// Three shots use both launch points: two leave from x 2 and one from x -2.
		Assert.Equal(new[] { -2f, 2f, 2f }, StandIn.Objects.Where(g => g.name == "Rocket(Clone)").Select(g => g.transform.position.x).OrderBy(x => x));
		StandIn.Hold(KeyCode.A);
		StandIn.Run(1f);
		// Holding A for 1 s leaves the yaw at 355, a turn of 5° per second.
		Assert.InRange(go.transform.eulerAngles.y, 354.9f, 355.1f);

		StandIn.Platform = RuntimePlatform.Android;
		stick.position = new Vector2(-1, 0);
		StandIn.Run(1f);
		Assert.InRange(go.transform.eulerAngles.z, 4.9f, 5.1f);
		// On Android the stick at -1 rolls the aircraft by 5° in 1 s. The yaw stays at 355
		// although A is still held.
		Assert.InRange(go.transform.eulerAngles.y, 354.9f, 355.1f);

		// A box collider at the aircraft's own position stops it where it is.
		GameObject wall = Rig.Obj("Wall", go.transform.position.x, go.transform.position.y, go.transform.position.z);
		wall.AddComponent<BoxCollider>();
		StandIn.Step();
		Vector3 stopped = go.transform.position;
		StandIn.Run(1f);
		Assert.Equal(stopped, go.transform.position);
		wall.transform.position = new Vector3(0, 1000, 0);
		StandIn.Run(1f);
		// With the wall moved away, the aircraft moves more than 15 units in 1 s.
		Assert.True(Vector3.Distance(stopped, go.transform.position) > 15);
	}
}
