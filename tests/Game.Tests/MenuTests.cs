/*
 * These tests drive the dfGUI main menu and level select of SceneMainv2, and the IMGUI menu of
 * SceneMain, by clicking objects and buttons found by name. StartMenu writes progress into
 * GameDataCloud, saves it through ManagerPlayerPrefs and restarts, so the menu reads those values
 * back from saved data. It then sets the platform, loads the menu and dismisses the nickname
 * prompt. The checks read label texts, panel state, sprites, the loaded scene's name and the level
 * stored in GameController.
 */
using System.Linq;
using UnityEngine;
using Xunit;

// Jobs 1 and 2: the main menu (SceneMainv2 of examples/Play) and the level select, dfGUI and IMGUI.
public class MenuTests : World {
	/// <summary>
	/// Searches StandIn.Objects instead of calling GameObject.Find, so inactive panels can be found
	/// and checked for being closed. First throws when no object has that name.
	/// </summary>
	static GameObject Get(string name) {
		return StandIn.Objects.First(g => g.name == name);
	}
	/// <summary>
	/// One frame runs after each click so that its effects show before the assertions.
	/// </summary>
	static void Click(string name) {
		StandIn.Click(Get(name));
		StandIn.Step();
	}
	static string Text(string name) {
		return Get(name).GetComponent<dfLabel>().Text;
	}
	/// <summary>
	/// activeInHierarchy is false when the object or any parent is inactive. Other checks use a
	/// dfPanel's IsEnabled or IsVisible instead.
	/// </summary>
	static bool Open(string name) {
		return Get(name).activeInHierarchy;
	}

	// Saves that progress, starts the game anew on that platform and shows the main menu past the nickname prompt.
	internal static void StartMenu(int level = 1, int score = 0, int credits = 0, RuntimePlatform platform = RuntimePlatform.WindowsPlayer) {
		GameDataCloud data = GameDataCloud.getInstance();
		data.setLevel(level);
		data.setScore(score);
		data.setCredits(credits);
		ManagerPlayerPrefs.getInstance().SaveData();
		// Restart follows the save so that the menu gets these values from saved data rather than
		// from memory.
		Restart();
		Scenes.Register();
		// The platform is set before the scene loads, so the menu's first frame sees it.
		StandIn.Platform = platform;
		StandIn.LoadScene("SceneMainv2");
		StandIn.Step();
		Click("ButtonLaterNickName");
	}

	[Fact]
	public void MainMenuShowsTheSavedDataAndOpensAndClosesItsPanels() {
		// Worked example: credits of 2500 appear in both the main label and the shipyard label.
		StartMenu(score: 700, credits: 2500);
		Assert.Equal("700", Text("LabelScore"));
		Assert.Equal("2500", Text("LabelCredits"));
		Assert.Equal("2500", Text("LabelCreditsShipyard"));
		Assert.False(Open("PanelIntroduceNickName"));
		Assert.True(Get("PanelMainGroup").GetComponent<dfPanel>().IsEnabled);

		Click("ButtonSinglePlayer");
		Assert.True(Open("ButtonLevel1"));
		Assert.False(Get("PanelMenuMainDown").GetComponent<dfPanel>().IsEnabled);
		Click("ButtonBackLevels");
		Assert.False(Open("PanelPlayLevel"));
		Assert.True(Get("PanelMenuMainDown").GetComponent<dfPanel>().IsEnabled);
		// The loop relies on the naming pattern "Button" + X, "Panel" + X and "ButtonClose" + X,
		// so a panel added here needs all three names.
		foreach (string panel in new string[] { "Configuration", "Ranking" }) {
			Click("Button" + panel);
			Assert.True(Open("Panel" + panel));
			Click("ButtonClose" + panel);
			Assert.False(Open("Panel" + panel));
		}
		Click("ButtonShipyard");
		Assert.True(Get("PanelShipyardGroup").GetComponent<dfPanel>().IsEnabled);
		Assert.False(Get("PanelMainGroup").GetComponent<dfPanel>().IsEnabled);
		Assert.Equal("F18", Text("AircraftLabelShip"));
		Click("ButtonBackAircraft");
		Assert.False(Get("PanelShipyardGroup").GetComponent<dfPanel>().IsEnabled);
		Assert.True(Get("PanelMainGroup").GetComponent<dfPanel>().IsEnabled);
	}

	// The back key closes an alert first, then the level list, the settings and the shipyard; then it quits.
	[Fact]
	public void BackKeyClosesInOrderThenQuits() {
		// Four layers open in order: the shipyard, the settings, the level list, then the credits
		// alert. Each Escape below closes one layer, newest first.
		StartMenu();
		Click("ButtonShipyard");
		Click("ButtonConfiguration");
		Click("ButtonSinglePlayer");
		Click("ButtonCredits");
		dfPanel alert = Get("PanelAlert").GetComponent<dfPanel>();
		Assert.True(alert.IsVisible);
		StandIn.Press(KeyCode.Escape);
		Assert.False(alert.IsVisible);
		Assert.True(Open("PanelPlayLevel"));
		StandIn.Press(KeyCode.Escape);
		Assert.False(Open("PanelPlayLevel"));
		Assert.True(Open("PanelConfiguration"));
		StandIn.Press(KeyCode.Escape);
		Assert.False(Open("PanelConfiguration"));
		Assert.True(Get("PanelShipyardGroup").GetComponent<dfPanel>().IsEnabled);
		StandIn.Press(KeyCode.Escape);
		Assert.False(Get("PanelShipyardGroup").GetComponent<dfPanel>().IsEnabled);
		// Closing the shipyard also clears the MenuController flag that shows its aircraft.
		Assert.False(Camera.main.GetComponent<MenuController>().screenShowShipYardAircraft);
		Assert.False(StandIn.QuitCalled);
		StandIn.Press(KeyCode.Escape);
		// Only the fifth Escape, with nothing left open, quits.
		Assert.True(StandIn.QuitCalled);
	}

	// The free edition: the ad panel, and past level 4 (level 6 on Android) the buy alert instead of the level.
	[Fact]
	public void FreeEditionShowsTheBuyAlertPastItsLastLevel() {
		// Saved level 8 unlocks every level, so the alert for level 5 comes from the free
		// edition's limit and not from a lock.
		StartMenu(level: 8);
		Assert.True(Get("PanelBackGroundUpPubli").GetComponent<dfPanel>().IsVisible);
		Assert.Equal(-70f, Get("PanelMenuMainUp").GetComponent<dfPanel>().Position.y);
		Click("ButtonSinglePlayer");
		Click("ButtonLevel5");
		Assert.Contains("buy the full game", Text("LabelAlertText"));
		Assert.True(Get("PanelAlert").GetComponent<dfPanel>().IsVisible);
		// The blocked level does not open the loading panel.
		Assert.False(Open("PanelLoading"));
		Click("ButtonCloseAlert");
		Assert.False(Get("PanelAlert").GetComponent<dfPanel>().IsVisible);
		Click("ButtonLevel4");
		Assert.Equal("Scene2", Application.loadedLevelName);

		// On Android the limit is 6. Level 7 leaves the menu loaded, while level 6 loads Scene3
		// and stores 6 as the selected level.
		StartMenu(level: 8, platform: RuntimePlatform.Android);
		Click("ButtonSinglePlayer");
		Click("ButtonLevel7");
		Assert.Contains("buy the full game", Text("LabelAlertText"));
		Assert.Equal("SceneMainv2", Application.loadedLevelName);
		Click("ButtonLevel6");
		Assert.Equal("Scene3", Application.loadedLevelName);
		Assert.Equal(6, GameController.getInstance().getGamelevelselected());
	}

	[Fact]
	public void LevelSelectIgnoresLockedLevelsAndLoadsTheLevelsScene() {
		// With saved level 3, level 4 is locked. The locked button's sprite name has "candado"
		// appended.
		StartMenu(level: 3, platform: RuntimePlatform.Android);
		Click("ButtonSinglePlayer");
		Assert.Equal("boton menu marron", Get("ButtonLevel3").GetComponent<dfButton>().BackgroundSprite);
		Assert.Equal("boton menu marron candado", Get("ButtonLevel4").GetComponent<dfButton>().BackgroundSprite);
		// A click on the locked level loads nothing and does not open the loading panel.
		Click("ButtonLevel4");
		Assert.Equal("SceneMainv2", Application.loadedLevelName);
		Assert.False(Open("PanelLoading"));
		Click("ButtonLevel3");
		// Level 3 loads Scene2, the same scene as level 4 in the free-edition test.
		Assert.Equal("Scene2", Application.loadedLevelName);
		Assert.Equal(3, GameController.getInstance().getGamelevelselected());

		// The menu is loaded again because level 3 left it.
		StandIn.LoadScene("SceneMainv2");
		StandIn.Step();
		Click("ButtonSinglePlayer");
		Click("ButtonLevelTutorial");
		Assert.Equal("SceneTutorial", Application.loadedLevelName);
	}

	// The IMGUI main menu (MainMenucopia, SceneMain of examples/Play).
	static void StartIMGUIMenu(int level, RuntimePlatform platform) {
		// StartMenu runs first so the progress is saved, then the IMGUI scene replaces
		// SceneMainv2.
		StartMenu(level: level, platform: platform);
		StandIn.LoadScene("SceneMain");
		StandIn.Step();
	}

	[Fact]
	public void IMGUIMenuPlaysLevelOne() {
		StartIMGUIMenu(1, RuntimePlatform.WindowsPlayer);
		Assert.Contains("Jugar", Drawn());
		Assert.True(StandIn.ClickButton("Jugar"));
		Assert.Contains("Nivel 1", Drawn());
		Assert.True(StandIn.ClickButton("Nivel 1"));
		StandIn.Step();
		// "Loading..." is drawn after one frame, and by then Scene1 is the loaded level.
		Assert.Contains("Loading...", Drawn());
		Assert.Equal("Scene1", Application.loadedLevelName);
		Assert.Equal(1, GameController.getInstance().getGamelevelselected());
	}

	// Levels 7 and 8 share Scene4, as in the dfGUI menu and the game-over screen (the full game's scene, not built here).
	[Fact]
	public void IMGUIMenuLoadsScene4ForLevelsSevenAndEight() {
		StartIMGUIMenu(8, RuntimePlatform.Android);
		StandIn.ClickButton("Jugar");
		Assert.True(StandIn.ClickButton("Nivel 8"));
		StandIn.Step();
		// The load of the missing scene shows only as this log line.
		Assert.Contains("Level 'Scene4' couldn't be loaded", StandIn.Log);
	}
}
