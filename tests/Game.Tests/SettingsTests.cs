/*
 * Opens the main menu's settings panel through clicks and checks the sound and graphics toggles:
 * their labels and sprites, the music, what GameDataCloud keeps across Restart, and which water a
 * level loads for each graphics flag. OpenSettings registers the scenes, loads SceneMainv2 and
 * clicks ButtonConfiguration, stepping a frame after the load and after the click.
 */
using System.Linq;
using UnityEngine;
using Xunit;

// Job 9: the settings panel of the main menu (SceneMainv2) and where its values are read.
public class SettingsTests : World {
	static GameObject Go(string name) { return StandIn.Objects.First(g => g.name == name); }
	static dfButton Button(string name) { return Go(name).GetComponent<dfButton>(); }
	/// <summary>
	/// Looks the music object up by name on every call.
	/// </summary>
	static bool MusicPlays() { return GameObject.Find("Game Music").audio.isPlaying; }

	static void OpenSettings() {
		Scenes.Register();
		StandIn.LoadScene("SceneMainv2");
		StandIn.Step();
		StandIn.Click(Go("ButtonConfiguration"));
		StandIn.Step();
	}

	[Fact]
	public void TogglesFlipAreSavedAndCreditsOpenTheAlert() {
		OpenSettings();
		StandIn.Click(Go("ButtonConfigurationSound"));
		// One click flips each toggle: sound from on to off, graphics from off to on.
		StandIn.Click(Go("ButtonConfigurationHightGraphics"));
		Assert.Equal("OFF", Button("ButtonConfigurationSound").Text);
		// The off state uses the red sprite, and the on state uses the green one.
		Assert.Equal("boton menu rojo", Button("ButtonConfigurationSound").BackgroundSprite);
		Assert.False(MusicPlays());
		Assert.Equal("ON", Button("ButtonConfigurationHightGraphics").Text);
		StandIn.Click(Go("ButtonCredits"));
		Assert.True(Go("PanelAlert").GetComponent<dfPanel>().IsVisible);
		Assert.Equal("Credits", Go("LabelAlertTitle").GetComponent<dfLabel>().Text);

		Restart();
		OpenSettings();
		// Sound is saved as 0 and high graphics as 1.
		Assert.Equal(0, GameDataCloud.getInstance().getConfigurationSoundActive());
		Assert.Equal(1, GameDataCloud.getInstance().getConfigurationGraphicsHightActive());
		Assert.Equal("OFF", Button("ButtonConfigurationSound").Text);
		Assert.Equal("boton menu verde", Button("ButtonConfigurationHightGraphics").BackgroundSprite);
		// and back: the music plays again, both saved
		StandIn.Click(Go("ButtonConfigurationSound"));
		StandIn.Click(Go("ButtonConfigurationHightGraphics"));
		Assert.True(MusicPlays());
		Assert.Equal("OFF", Button("ButtonConfigurationHightGraphics").Text);
		Restart();
		Assert.Equal(1, GameDataCloud.getInstance().getConfigurationSoundActive());
		Assert.Equal(0, GameDataCloud.getInstance().getConfigurationGraphicsHightActive());
	}

	// ShowHightGraphic's reading of the flag is walked in PartsTests (job 14).
	[Fact]
	public void HighGraphicsLoadTheOceanInALevel() {
		// A flag of 1 loads the Ocean object and no GEWater clone; a flag of 0 gives the reverse
		// on the next load of the same scene.
		GameDataCloud.getInstance().setConfigurationGraphicsHightActive(1);
		Scenes.Register();
		GameController.getInstance().setGamelevelselected(1);
		StandIn.LoadScene("Scene1");
		StandIn.Step();
		Assert.NotNull(GameObject.Find("Ocean"));
		Assert.Null(GameObject.Find("GEWater(Clone)"));
		GameDataCloud.getInstance().setConfigurationGraphicsHightActive(0);
		StandIn.LoadScene("Scene1");
		StandIn.Step();
		Assert.Null(GameObject.Find("Ocean"));
		Assert.NotNull(GameObject.Find("GEWater(Clone)"));
	}
}
