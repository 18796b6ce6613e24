/*
 * Checks that the tutorial scene advances its instruction label as the player gives the input it
 * asks for. StartTutorial loads the scene and steps one frame. Each test then feeds keys, or
 * joystick and touches, and reads the current instruction with Step. World resets the statics
 * first.
 */
using System.Linq;
using UnityEngine;
using Xunit;

// Job 13: the tutorial in SceneTutorial of examples/Play, with the player's ship and the practice enemy.
public class TutorialTests : World {
	/// <summary>
	/// The instruction is the first drawn label not starting with a space; First throws if there is
	/// none.
	/// </summary>
	static string Step() { return StandIn.Drawn.First(d => d.Kind == "Label" && !d.Text.StartsWith(" ")).Text; }

	static void StartTutorial() {
		Scenes.Register();
		StandIn.LoadScene("SceneTutorial");
		StandIn.Step();
		Assert.Equal("Press W (joystick up) to speed up", Step());
	}

	[Fact]
	public void StepsFollowTheKeysAndEndWhenThePracticeEnemyIsDestroyed() {
		StartTutorial();
		StandIn.Press(KeyCode.W);
		StandIn.Press(KeyCode.S);
		StandIn.Press(KeyCode.A);
		Assert.Equal("Press D (joystick right) to turn right", Step());
		StandIn.Press(KeyCode.D);
		Assert.Equal("Press F (or the fire button) to fire", Step());
		// Three shells of 0.5: two take the enemy's life, the third destroys it.
		for (int shell = 0; shell < 3; shell++) {
			// The Menu button does not react until the tutorial is completed.
			Assert.False(StandIn.ClickButton("Menu"));
			StandIn.Press(KeyCode.F);
			StandIn.Run(2.1f);
		}
		Assert.Equal("Tutorial completed!", Step());
		CameraController.weapon = true;
		Assert.True(StandIn.ClickButton("Menu"));
		Assert.Equal("SceneMainv2", Application.loadedLevelName);
		Assert.False(CameraController.weapon);
	}

	[Fact]
	public void OnAndroidTheShipsJoystickAndFireButtonMarkTheSteps() {
		StandIn.Platform = RuntimePlatform.Android;
		StartTutorial();
		UMJDemo_Joystick stick = GameObject.Find("LeftJoystick").GetComponent<UMJDemo_Joystick>();
		stick.JSK_TouchForce = 100;
		// A diagonal direction counts as no step: the next assert still expects the first
		// instruction.
		stick.JSK_DirectionNormalized = new Vector2(0.3f, 0.3f);
		StandIn.Step();
		Assert.Equal("Press W (joystick up) to speed up", Step());
		// Up, down, left and right, in the same order as W, S, A and D.
		foreach (Vector2 direction in new[] { new Vector2(0, 1), new Vector2(0, -1), new Vector2(-1, 0), new Vector2(1, 0) }) {
			stick.JSK_DirectionNormalized = direction;
			StandIn.Step();
		}
		stick.JSK_TouchForce = 0;
		Assert.Equal("Press F (or the fire button) to fire", Step());
		// A touch at this point acts as the fire button, which moves the tutorial on to destroying
		// the enemy.
		StandIn.SetTouches(new Touch { position = new Vector2(1800, 100) });
		StandIn.Step();
		Assert.Equal("Destroy the enemy ship", Step());
	}
}
