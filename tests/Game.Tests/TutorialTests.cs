using System.Linq;
using UnityEngine;
using Xunit;

// Job 13: the tutorial on "GUITutorial", with the player's ship and the practice enemy.
public class TutorialTests : World {
	static string Step() { return StandIn.Drawn.First(d => d.Kind == "Label" && !d.Text.StartsWith(" ")).Text; }

	[Fact]
	public void StepsFollowTheKeysAndEndWhenThePracticeEnemyIsDestroyed() {
		AudioSource music = null;
		SailTests.Vessel<ShipController>(v => {
			SailTests.Make("GUITutorial", null, typeof(Tutorial));
			v.GetComponent<WeaponControllerCustom>().projectile.GetComponent<Bullet>().Danger = 1;
			GameObject enemy = SailTests.Make("Enemy", null, typeof(BoxCollider), typeof(NavMeshAgent), typeof(EnemyControllerStandby));
			enemy.tag = "enemy";
			enemy.transform.position = new Vector3(0, 1, 40);
			enemy.GetComponent<BoxCollider>().size = new Vector3(20, 20, 20);
			EnemyControllerStandby standby = enemy.GetComponent<EnemyControllerStandby>();
			standby.Fire1 = SailTests.Make("Fire1", enemy);
			standby.Fire2 = SailTests.Make("Fire2", enemy);
			standby.Fire3 = SailTests.Make("Fire3", enemy);
			music = SailTests.Make("Game Music", null, typeof(AudioSource)).audio;
			Object.DontDestroyOnLoad(music);
		});
		StandIn.RegisterScene("SceneMainv2", () => { });
		StandIn.Step();
		Assert.Equal("Press W (joystick up) to speed up", Step());
		StandIn.Press(KeyCode.W);
		StandIn.Press(KeyCode.S);
		StandIn.Press(KeyCode.A);
		Assert.Equal("Press D (joystick right) to turn right", Step());
		StandIn.Press(KeyCode.D);
		Assert.Equal("Press F (or the fire button) to fire", Step());
		StandIn.Press(KeyCode.F);
		StandIn.Run(2.1f);
		Assert.Equal("Destroy the enemy ship", Step());
		Assert.False(StandIn.ClickButton("Menu"));
		StandIn.Press(KeyCode.F);
		StandIn.Run(0.5f);
		Assert.Equal("Tutorial completed!", Step());
		CameraController.weapon = true;
		Assert.True(StandIn.ClickButton("Menu"));
		Assert.Equal("SceneMainv2", Application.loadedLevelName);
		Assert.True(music.isPlaying);
		Assert.False(CameraController.weapon);
	}

	[Fact]
	public void OnAndroidTheShipsJoystickAndFireButtonMarkTheSteps() {
		StandIn.Platform = RuntimePlatform.Android;
		SailTests.Vessel<ShipController>(v => SailTests.Make("GUITutorial", null, typeof(Tutorial)));
		UMJDemo_Joystick stick = GameObject.Find("LeftJoystick").GetComponent<UMJDemo_Joystick>();
		stick.JSK_TouchForce = 100;
		stick.JSK_DirectionNormalized = new Vector2(0.3f, 0.3f);
		StandIn.Step();
		Assert.Equal("Press W (joystick up) to speed up", Step());
		foreach (Vector2 direction in new[] { new Vector2(0, 1), new Vector2(0, -1), new Vector2(-1, 0), new Vector2(1, 0) }) {
			stick.JSK_DirectionNormalized = direction;
			StandIn.Step();
		}
		stick.JSK_TouchForce = 0;
		Assert.Equal("Press F (or the fire button) to fire", Step());
		StandIn.SetTouches(new Touch { position = new Vector2(1800, 100) });
		StandIn.Step();
		Assert.Equal("Destroy the enemy ship", Step());
	}
}
