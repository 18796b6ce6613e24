// The scenes that the start builds, as the Unity editor holds them: the two main menus (SceneMainv2 with dfGUI,
// SceneMain with IMGUI), the scenes of levels 1-6 (Scene1, Scene2, Scene3), the tutorial (SceneTutorial) and the
// quick match (SceneGameMultiplayer). Only the objects, components and references that the game's code uses are
// here; the art is blank placeholders. Scene4 (levels 7-8, the full game's) and SceneShipyard are not built.
using System;
using UnityEngine;
using Action = MenuController.ActionButton;

public static class Scenes {
	/// <summary>
	/// Maps each scene name to the method that builds it. StandIn.LoadScene, called by Program with
	/// --scene (SceneMainv2 by default), needs the name registered here first, so Register runs
	/// before the first load. Scene1, Scene2 and Scene3 share Level and differ only in the enemy
	/// types they pass: Scene2 fills the prefabs of types 1, 4 and 5, and Scene3 those of types 1
	/// and 6.
	/// </summary>
	public static void Register() {
		StandIn.RegisterScene("SceneMainv2", MainMenu);
		StandIn.RegisterScene("SceneMain", IMGUIMainMenu);
		StandIn.RegisterScene("Scene1", () => Level(1));
		StandIn.RegisterScene("Scene2", () => Level(1, 4, 5));
		StandIn.RegisterScene("Scene3", () => Level(1, 6));
		StandIn.RegisterScene("SceneTutorial", Tutorial);
		StandIn.RegisterScene("SceneGameMultiplayer", Multiplayer);
	}

	// A scene object with a name, a parent and a tag (null for none) and these components.
	public static GameObject Make(string name, GameObject parent, string tag, params Type[] components) {
		GameObject go = new GameObject(name);
		// With no parent the object stays at the scene root, so the local values that At sets
		// later are world values.
		if (parent != null) go.transform.parent = parent.transform;
		if (tag != null) go.tag = tag;
		// Components are added in the order listed. Callers fetch them afterwards with
		// GetComponent, which returns the first one of a type.
		foreach (Type type in components) go.AddComponent(type);
		return go;
	}

	/// <summary>
	/// A shortcut for an object that carries a single component T; it hands back that component
	/// rather than the object.
	/// </summary>
	static T Make<T>(string name, GameObject parent) where T : Component {
		return Make(name, parent, null, typeof(T)).GetComponent<T>();
	}

	/// <summary>
	/// Sets the local position and a turn about the vertical axis only. A yaw of 180 faces the
	/// object down the negative z axis. It returns the same object so that a Make call can be
	/// wrapped.
	/// </summary>
	static GameObject At(GameObject go, float x, float y, float z, float yaw = 0) {
		go.transform.localPosition = new Vector3(x, y, z);
		go.transform.localRotation = Quaternion.Euler(0, yaw, 0);
		return go;
	}

	/// <summary>
	/// Passes the object to StandIn.MarkPrefab and returns it, so a new object can be marked and
	/// assigned to a field in one expression.
	/// </summary>
	static GameObject Prefab(GameObject go) {
		StandIn.MarkPrefab(go);
		return go;
	}

	/// <summary>
	/// Deactivates the object and returns it. Program's click, type, select and stick commands, and
	/// its screen listing, skip objects that are not active in the hierarchy, so these panels and
	/// effects stay out of reach until the game's code activates them.
	/// </summary>
	static GameObject Inactive(GameObject go) {
		go.SetActive(false);
		return go;
	}

	// Made once and kept across scene loads; null when it is there already.
	static GameObject Kept(string name, Type component) {
		// GameObject.Find only sees active objects by name. A second load of either main menu
		// therefore finds the kept object and makes no copy, and KeptObjects relies on the null
		// answer.
		if (GameObject.Find(name) != null) return null;
		GameObject go = Make(name, null, null, component);
		UnityEngine.Object.DontDestroyOnLoad(go);
		return go;
	}

	static Texture2D Blank(string name) {
		// A 64 by 64 texture that has only a name, for the fields the game draws from.
		Texture2D texture = new Texture2D(64, 64);
		texture.name = name;
		return texture;
	}

	static void Set(object target, string field, object value) {
		// Writes a public field, chosen by name, through reflection; used for fields whose names
		// are numbered or built in loops. Type.GetField returns null for a name it does not find,
		// so a misspelled field name ends in a NullReferenceException here rather than at compile
		// time.
		target.GetType().GetField(field).SetValue(target, value);
	}

	static dfLabel Label(string name, GameObject parent, string text) {
		dfLabel label = Make<dfLabel>(name, parent);
		label.Text = text;
		return label;
	}

	static dfButton Button(string name, GameObject parent, string text) {
		dfButton button = Make<dfButton>(name, parent);
		button.Text = text;
		return button;
	}

	// A main menu button: its action goes to MenuController on the main camera.
	static dfButton MenuButton(string name, GameObject parent, string text, Action action) {
		// ActualActionButton holds the action that MenuControllerButton passes on. The text only
		// labels the button, so two buttons can share a text such as Back and still run different
		// actions.
		dfButton button = Button(name, parent, text);
		button.gameObject.AddComponent<MenuControllerButton>().ActualActionButton = action;
		return button;
	}

	// A dfPanel with a dfTweenGroup of that many tweens (its slide in and out animations).
	static GameObject Panel(string name, GameObject parent, int tweens) {
		// Each tween is a separate dfTweenPlayable on the panel's own object, and the group lists
		// them in the order they were added: 4 for the top panels here and 2 for the lower ones.
		GameObject go = Make(name, parent, null, typeof(dfPanel));
		dfTweenGroup group = go.AddComponent<dfTweenGroup>();
		for (int i = 0; i < tweens; i++) group.Tweens.Add(go.AddComponent<dfTweenPlayable>());
		return go;
	}

	// What the first menu makes and the later scenes keep: the menu music, the Android side and the analytics.
	static void KeptObjects() {
		// Kept returns null when the object already exists, so Play runs only when the music
		// object is first made, not on each return to a menu.
		GameObject music = Kept("Game Music", typeof(AudioSource));
		if (music != null) music.audio.Play();
		Kept("GameCenterAndroid", typeof(CallJava));
		Kept("GoogleAnalytics", typeof(GoogleAnalytics));
	}

	static void MainMenu() {
		KeptObjects();
		// An empty spot, made first so that it can be handed to MenuShipyardAircraftController
		// below as the place where the aircraft is instantiated.
		GameObject aircraftSpot = Make("GEInstantiateAircraft", null, null);

		// Placed 3 up and 12 back from the origin. MenuController is added afterwards so that its
		// references block can be filled through r.
		GameObject camera = At(Make("Main Camera", null, "MainCamera", typeof(Camera), typeof(AudioListener), typeof(ShipyardCamera)), 0, 3, -12);
		MenuController menu = camera.AddComponent<MenuController>();
		// r is an alias for the references object, so each assignment through r below lands on
		// menu.referencesDaikonMenu.
		MenuController.PaqueteReferencesDaikonMenu r = menu.referencesDaikonMenu = new MenuController.PaqueteReferencesDaikonMenu();
		GameObject ui = Make("UI Root", null, null);

		// The alert, shared by the menus through the AlertController on its close button.
		dfPanel alert = Make<dfPanel>("PanelAlert", ui);
		alert.IsVisible = false;
		AlertController alertClose = Button("ButtonCloseAlert", alert.gameObject, "OK").gameObject.AddComponent<AlertController>();
		// The same panel is stored both on the close button's AlertController and on
		// MenuController.
		alertClose.PanelAlert = menu.dfscreenReferencesAlertBack = alert;
		alertClose.LabelTitle = Label("LabelAlertTitle", alert.gameObject, "");
		alertClose.LabelText = Label("LabelAlertText", alert.gameObject, "");
		// This OK button is also given to the nickname prompt and, as a dfButton, to the settings
		// panel, so all three refer to one alert button.
		r.xPanelCreditsButtonClose = alertClose.gameObject;

		// The main panels; the main group waits behind the nickname prompt.
		dfPanel main = Make<dfPanel>("PanelMainGroup", ui);
		// The group is disabled rather than hidden. Program.Shown treats any control under a
		// disabled dfControl as off screen, so none of the main buttons below can be clicked or
		// listed until something enables this group.
		main.IsEnabled = false;
		r.PanelMainGroup = main.gameObject;
		r.PanelMenuMainUp = Panel("PanelMenuMainUp", main.gameObject, 4);
		// An array of one label. LabelCredits below holds two: one under the main top panel and
		// one under the shipyard top panel.
		r.LabelScore = new GameObject[] { Label("LabelScore", r.PanelMenuMainUp, "0").gameObject };
		r.dfButtonSigninGoogle = MenuButton("ButtonSigninGoogle", r.PanelMenuMainUp, "Sign in", Action.signin);
		r.PanelMenuMainDown = Panel("PanelMenuMainDown", main.gameObject, 2);
		MenuButton("ButtonSinglePlayer", r.PanelMenuMainDown, "Play", Action.singleplayer);
		r.dfButtonMultiplayerGoogle = MenuButton("ButtonMultiplayer", r.PanelMenuMainDown, "Multiplayer", Action.multiplayer);
		MenuButton("ButtonShipyard", r.PanelMenuMainDown, "Shipyard", Action.entershipyardaircraft);
		MenuButton("ButtonConfiguration", r.PanelMenuMainDown, "Settings", Action.configuration);
		MenuButton("ButtonRanking", r.PanelMenuMainDown, "Ranking", Action.ranking);
		r.dfButtonRankingGoogle = MenuButton("ButtonRankingGoogle", r.PanelMenuMainDown, "Leaderboards", Action.rankinggoogle);
		r.dfButtonAchievementsGoogle = MenuButton("ButtonAchievements", r.PanelMenuMainDown, "Achievements", Action.achievements);
		r.PanelBackGroundUpPubli = Make("PanelBackGroundUpPubli", main.gameObject, null, typeof(dfPanel));

		// The shipyard: the aircraft view and the ship view, enabled while the shipyard is shown.
		dfPanel shipyard = Make<dfPanel>("PanelShipyardGroup", ui);
		// Disabled for the same reason as the main group, so its buttons cannot be reached at the
		// start.
		shipyard.IsEnabled = false;
		r.PanelShipyardGroup = shipyard.gameObject;
		r.PanelMenuMainShipyardUp = Panel("PanelMenuMainShipyardUp", r.PanelShipyardGroup, 4);
		r.dfButtonBackShipyard = MenuButton("ButtonBackShipyard", r.PanelMenuMainShipyardUp, "Back", Action.exitshipyard);
		r.dfButtonBackAircraft = MenuButton("ButtonBackAircraft", r.PanelMenuMainShipyardUp, "Back", Action.exitshipyardaircraft);
		// Of the two Back buttons in the same top panel, ButtonBackAircraft starts hidden.
		r.dfButtonBackAircraft.IsVisible = false;
		r.dfButtonViewAircraft = MenuButton("ButtonViewAircraft", r.PanelMenuMainShipyardUp, "Aircraft", Action.entershipyardaircraft);
		// Made here, after the shipyard top panel exists, because its second label is parented to
		// that panel.
		r.LabelCredits = new GameObject[] { Label("LabelCredits", r.PanelMenuMainUp, "0").gameObject, Label("LabelCreditsShipyard", r.PanelMenuMainShipyardUp, "0").gameObject };
		r.PanelShipyardInfo = Panel("PanelShipyardInfo", r.PanelShipyardGroup, 2);
		GameObject aircraftView = r.PanelMenuMainShipyardAircraftDown = Panel("PanelMenuMainShipyardAircraftDown", r.PanelShipyardGroup, 2);
		MenuShipyardAircraftController aircraft = aircraftView.AddComponent<MenuShipyardAircraftController>();
		aircraft.referencesDaikonMenuShipyard = new MenuShipyardAircraftController.PaqueteReferencesDaikonMenuShipyard();
		aircraft.myAircraftPositionInstantiate = aircraftSpot;
		// For i from 1 to 6, this pairs the button ButtonAircraftTypeN, stored by reflection in
		// the references field of that name, with a root-level prefab GEAircraftMenuTypeN stored
		// in myAircraftTypeN. For i = 3 that is ButtonAircraftType3 and myAircraftType3. Each
		// button's text is empty, and its MenuShipyard points back at the view.
		for (int i = 1; i <= 6; i++) {
			MenuShipyardAircraftControllerButton button = Button("ButtonAircraftType" + i, aircraftView, "").gameObject.AddComponent<MenuShipyardAircraftControllerButton>();
			button.MenuShipyard = aircraftView;
			Set(aircraft.referencesDaikonMenuShipyard, "ButtonAircraftType" + i, button.gameObject);
			Set(aircraft, "myAircraftType" + i, Prefab(Make("GEAircraftMenuType" + i, null, null, typeof(BoxCollider), typeof(MoveCameraTouch))));
		}
		// The prefix Aircraft names these objects AircraftButtonBuyShip, AircraftProgressBarLife
		// and so on, while the ship view's call below makes ShipButtonBuyShip. The prefix keeps
		// the object names apart, while the reference fields have the same names in both views.
		Stats(aircraft.referencesDaikonMenuShipyard, aircraftView, "Aircraft", aircraftView);
		// The ship view is wired but not shown: nothing in the menu opens it.
		GameObject shipView = Make("PanelShipyardShip", r.PanelShipyardGroup, null, typeof(dfPanel));
		shipView.GetComponent<dfPanel>().IsVisible = false;
		MenuShipyardController ships = shipView.AddComponent<MenuShipyardController>();
		// The ship view's controller gets the aircraft controller directly, and its ship buttons
		// also point at the aircraft view.
		ships.menuShipyardAircraftController = aircraft;
		foreach (string ship in new string[] { "Corvette", "Battleship", "Destroyer", "Carrier" }) {
			MenuShipyardControllerButton button = Button("Button" + ship, shipView, ship).gameObject.AddComponent<MenuShipyardControllerButton>();
			button.MenuAircraftShipyard = aircraftView;
			Set(ships.referencesDaikonMenuShipyard, "Button" + ship, button.gameObject);
		}
		Stats(ships.referencesDaikonMenuShipyard, shipView, "Ship", aircraftView);

		// The level list: eight levels and the tutorial (-1).
		r.PanelPlayLevel = Make("PanelPlayLevel", ui, null, typeof(dfPanel));
		// -1 marks the tutorial: its button is named ButtonLevelTutorial and reads Tutorial, while
		// level 3 gives ButtonLevel3 reading Level 3. Each button is tagged buttonplaylevel and
		// carries its number in MenuPlayLevelControllerButton.Level.
		foreach (int level in new int[] { 1, 2, 3, 4, 5, 6, 7, 8, -1 }) {
			dfButton button = Button(level == -1 ? "ButtonLevelTutorial" : "ButtonLevel" + level, r.PanelPlayLevel, level == -1 ? "Tutorial" : "Level " + level);
			button.tag = "buttonplaylevel";
			button.gameObject.AddComponent<MenuPlayLevelControllerButton>().Level = level;
		}
		MenuButton("ButtonBackLevels", r.PanelPlayLevel, "Back", Action.exitsingleplayer);
		// The panel is deactivated only now, with its buttons already in place; they become
		// inactive in the hierarchy together with it.
		Inactive(r.PanelPlayLevel);

		// Settings: sound on and high graphics off as the panel is drawn; Start shows the saved values.
		r.PanelConfiguration = Make("PanelConfiguration", ui, null, typeof(dfPanel));
		MenuConfigurationController settings = r.PanelConfiguration.AddComponent<MenuConfigurationController>();
		MenuConfigurationController.PaqueteReferencesDaikonMenuConfiguration c = settings.referencesDaikonMenuConfiguration = new MenuConfigurationController.PaqueteReferencesDaikonMenuConfiguration();
		// Each settings button carries its starting text, a background sprite name and its own
		// action. Program's screen listing prints the sprite name in braces after the text.
		c.ButtonConfigurationSound = SettingsButton("ButtonConfigurationSound", r.PanelConfiguration, "ON", "boton menu verde", MenuConfigurationController.ActionButton.changeconfigurationsound);
		c.ButtonConfigurationHightGraphics = SettingsButton("ButtonConfigurationHightGraphics", r.PanelConfiguration, "OFF", "boton menu rojo", MenuConfigurationController.ActionButton.changeconfigurationhightgraphics);
		c.ButtonCredits = SettingsButton("ButtonCredits", r.PanelConfiguration, "Credits", "boton menu marron", MenuConfigurationController.ActionButton.credits);
		// The credits close button is the alert's OK button, not a button of its own.
		c.PanelCreditsButtonClose = alertClose.GetComponent<dfButton>();
		MenuButton("ButtonCloseConfiguration", r.PanelConfiguration, "Back", Action.closeconfiguration);
		Inactive(r.PanelConfiguration);

		// The online ranking: MenuRankingController sits on its search button.
		r.PanelRanking = Make("PanelRanking", ui, null, typeof(dfPanel));
		// MenuRankingController sits on the search button, so the references block k is filled on
		// the controller of that button.
		MenuRankingController ranking = Button("ButtonSearchRanking", r.PanelRanking, "Search").gameObject.AddComponent<MenuRankingController>();
		MenuRankingController.PaqueteReferencesDaikonMenuRanking k = ranking.referencesDaikonMenuRanking = new MenuRankingController.PaqueteReferencesDaikonMenuRanking();
		k.geTextureSpriteLoading = Make("SpriteLoadingRanking", r.PanelRanking, null, typeof(dfTextureSprite), typeof(dfTweenRotation));
		k.dfdropdownRanking = Make<dfDropdown>("DropdownRanking", r.PanelRanking);
		k._scrollPanelRanking = Make<dfScrollPanel>("ScrollPanelRanking", r.PanelRanking);
		k.dfNameRanking = Label("LabelNameRanking", r.PanelRanking, "");
		k.dfScoreRanking = Label("LabelScoreRanking", r.PanelRanking, "");
		// The row template has no parent and is kept as a prefab. It holds the four row labels and
		// three medal sprites, ts1, ts2 and ts3, each hidden.
		GameObject row = Make("PanelRowRanking", null, null, typeof(dfPanel));
		foreach (string label in new string[] { "LabelRankingPosition", "LabelRankingRowName", "LabelRankingRowPlatform", "LabelRankingRowScore" }) Label(label, row, "");
		foreach (string medal in new string[] { "ts1", "ts2", "ts3" }) Make<dfTextureSprite>(medal, row).IsVisible = false;
		ranking.geItemRowRanking = Prefab(row);
		MenuButton("ButtonCloseRanking", r.PanelRanking, "Back", Action.exitranking);
		Inactive(r.PanelRanking);

		// The nickname prompt, shown at the start.
		GameObject nick = r.PanelIntroduceNickName = Make("PanelIntroduceNickName", ui, null, typeof(dfPanel));
		// The prompt's controller sits on the prompt panel itself. It is given the main group and
		// the shared alert button.
		MenuNickNameController nickname = nick.AddComponent<MenuNickNameController>();
		nickname.gePanelNickName = nick;
		nickname.dfPanelMain = main;
		nickname.xPanelCreditsButtonClose = alertClose.gameObject;
		nickname.textbox = Make<dfTextbox>("TextboxNickName", nick);
		// The loading sprite starts inactive.
		nickname.geLoading = Inactive(Make("LoadingNickName", nick, null, typeof(dfTextureSprite)));
		// NickButton parents both buttons to the prompt panel and links each one back to this
		// controller with its own action.
		nickname.dfButtonOk = NickButton("ButtonOkNickName", nickname, "OK", MenuNickNameController.ActionButton.buttonOkNewUser);
		nickname.dfButtonLater = NickButton("ButtonLaterNickName", nickname, "Later", MenuNickNameController.ActionButton.buttonLaterNewUser);

		// A loading panel with one label, deactivated like the Facebook alert below.
		r.PanelLoading = Make("PanelLoading", ui, null, typeof(dfPanel));
		Label("LabelLoading", r.PanelLoading, "Loading...");
		Inactive(r.PanelLoading);
		r.PanelaAlertFacebook = Make("PanelaAlertFacebook", ui, null, typeof(dfPanel));
		MenuButton("ButtonCloseAlertFacebook", r.PanelaAlertFacebook, "OK", Action.closeAlertFacebook);
		Inactive(r.PanelaAlertFacebook);
	}

	// The IMGUI main menu: MainMenucopia with its skins (on Android it offers Google Play and the quick match).
	static void IMGUIMainMenu() {
		// Makes the same kept objects as the dfGUI menu, so either main menu can be the first
		// scene loaded.
		KeptObjects();
		// This menu needs no UI objects: the camera carries MainMenucopia, whose six skins are new
		// empty GUISkin objects and whose background is a blank texture.
		MainMenucopia menu = Make("Main Camera", null, "MainCamera", typeof(Camera), typeof(AudioListener), typeof(MainMenucopia)).GetComponent<MainMenucopia>();
		menu.guiskinmain = new GUISkin();
		menu.guiskinmainloadlevel = new GUISkin();
		menu.guiskinmainloadlevelblock = new GUISkin();
		menu.GuiSkinGoogleSignIn = new GUISkin();
		menu.GuiSkinGoogleSignOut = new GUISkin();
		menu.GuiSkinLabelLoad = new GUISkin();
		menu.TextureGameMenuBackground = Blank("GameMenuBackground");
	}

	static dfButton SettingsButton(string name, GameObject parent, string text, string sprite, MenuConfigurationController.ActionButton action) {
		dfButton button = Button(name, parent, text);
		// BackgroundSprite holds only a sprite name.
		button.BackgroundSprite = sprite;
		button.gameObject.AddComponent<MenuConfigurationControllerButton>().ActualActionButton = action;
		return button;
	}

	static dfButton NickButton(string name, MenuNickNameController nickname, string text, MenuNickNameController.ActionButton action) {
		// The parent is the controller's own object, which is the prompt panel.
		dfButton button = Button(name, nickname.gameObject, text);
		MenuNickNameControllerButton b = button.gameObject.AddComponent<MenuNickNameControllerButton>();
		b.ActualActionButton = action;
		b.menuNickNameController = nickname;
		return button;
	}

	// The bars, labels and the buy and upgrade buttons that both shipyard views hold under the same field names;
	// each object is named prefix + field, and its buttons act through the aircraft view's controller.
	static void Stats(object references, GameObject parent, string prefix, GameObject aircraftView) {
		// The position in this array decides each button's action. Index i maps to value i + 2 of
		// both ActionButton enums, so ButtonBuyShip gets 2 and ButtonAddExtraAcelerationShip gets
		// 6. Reordering the array, or either enum, changes which action a button runs.
		string[] buttons = { "ButtonBuyShip", "ButtonAddExtraHullShip", "ButtonAddExtraDamageShip", "ButtonAddExtraSpeedMaxShip", "ButtonAddExtraAcelerationShip" };
		for (int i = 0; i < buttons.Length; i++) {
			// The first button reads Buy, and the four upgrade buttons read +.
			MenuShipyardControllerButton button = Button(prefix + buttons[i], parent, i == 0 ? "Buy" : "+").gameObject.AddComponent<MenuShipyardControllerButton>();
			button.MenuAircraftShipyard = aircraftView;
			// Both action fields are set, one for each controller. The aircraft view handles the
			// ship view's buttons as well.
			button.ActualActionButton = (MenuShipyardController.ActionButton)(i + 2);
			button.ActualActionButtonAircraft = (MenuShipyardAircraftController.ActionButton)(i + 2);
			Set(references, buttons[i], button.gameObject);
		}
		// Each of the four stats gets a progress bar and a label. For example, Life fills the
		// fields ProgressBarLife and LabelLife, with objects named by the prefix plus those names.
		foreach (string stat in new string[] { "Life", "Damage", "Speedmax", "Aceleration" }) {
			Set(references, "ProgressBar" + stat, Make<dfProgressBar>(prefix + "ProgressBar" + stat, parent));
			Set(references, "Label" + stat, Label(prefix + "Label" + stat, parent, ""));
		}
		foreach (string label in new string[] { "LabelShip", "LabelCredits" }) Set(references, label, Label(prefix + label, parent, ""));
		// This label's text is fixed, while the other labels start empty.
		Set(references, "LabelOnlyAvailableFull", Label(prefix + "LabelOnlyAvailableFull", parent, "Only in the full version"));
	}

	// A level of the single player game with the prefabs of these enemy types (Levels' geEnemyNAircraft).
	static void Level(params int[] enemyTypes) {
		// Flight(false) builds the shared flying setup with trigger minigun shells. It also runs
		// Effects, whose prefabs Enemies reads below.
		Levels levels = Flight(false);
		// GameMenuInfo goes on the GUI object and gets empty skins, a 512 by 128 header and blank
		// bar textures.
		GameMenuInfo info = levels.gameObject.AddComponent<GameMenuInfo>();
		info.ScoreStyle = new GUISkin();
		info.GuiSkinGameMenuButton = new GUISkin();
		info.GuiSkinGameMenuLabel = new GUISkin();
		info.GuiSkinGameMenuButtonExit = new GUISkin();
		info.header = new Texture2D(512, 128);
		info.bgImage = Blank("LifeBarBack");
		info.fgImage = Blank("LifeBar");
		info.TextureGameMenuBackground = Blank("GameMenuBackground");
		// The joystick's panel has no parent. Program's stick command only finds LeftJoystick
		// while both it and this panel are shown.
		info.PanelJoystick = Make<dfPanel>("PanelJoystick", null);
		Make("LeftJoystick", info.PanelJoystick.gameObject, null, typeof(UMJDemo_Joystick));

		// Where the player starts and the enemies appear: a for the odd levels, b for the even ones, enemies ahead facing the player.
		At(Make("playerstartpositiona", null, "playerstartpositiona"), 0, 100, 0);
		// Position a is 100 up and position b is 120 up; both sit at the origin's x and z.
		At(Make("playerstartpositionb", null, "playerstartpositionb"), 0, 120, 0);
		// Two enemy spots for a, at z 800 and 1200, and three for b, at 800, 1100 and 1400. Each
		// is yawed 180, so it faces back toward z 0.
		foreach (float z in new float[] { 800, 1200 }) At(Make("enemy1positiona", null, "enemy1positiona"), 0, 100, z, 180);
		foreach (float z in new float[] { 800, 1100, 1400 }) At(Make("enemy1positionb", null, "enemy1positionb"), 0, 120, z, 180);
		At(Make("GECenterMap", null, null), 0, 100, 450);
		Make("Sun", null, null);
		// The sea floor, far below the water (y 0) where the aircraft die, so that a shot-down enemy falls for its
		// ten seconds before it reaches it.
		BoxCollider terrain = At(Make("Terrain", null, null, typeof(BoxCollider)), 0, -1000, 0).GetComponent<BoxCollider>();
		// 20000 wide in x and in z, so the floor reaches 10000 in each direction from the origin.
		terrain.size = new Vector3(20000, 1000, 20000);
		// One prefab serves both waters, and another serves all four oceans.
		levels.GEWaterDay = levels.GEWaterNight = Prefab(Make("GEWater", null, null));
		levels.GEOceanEasy = levels.GEOceanMedium = levels.GEOceanHard = levels.GEOceanStorm = Prefab(Make("GEOcean", null, null));
		Enemies(levels, enemyTypes);
	}

	// The enemy's shot, and the enemies of these types: fighters that fly at the player and shoot when they have the
	// player ahead.
	static void Enemies(Levels levels, params int[] enemyTypes) {
		// One shot prefab serves every enemy type: a trigger tagged Bullet whose Bullet danger is
		// 0, with a separate Damage component carrying 5.
		GameObject enemyShot = Shot("GEBulletEnemy", "Bullet", true);
		Shell(enemyShot, 0f);
		enemyShot.AddComponent<Damage>().Damage = 5f;
		foreach (int type in enemyTypes) {
			// Each listed type gets its own prefab named by its number, tagged enemy, with a
			// sphere of radius 8. The speeds, fire rate and shot are the same for every type.
			GameObject enemy = Make("GEEnemyAircraftAIType" + type, null, "enemy", typeof(SphereCollider), typeof(AudioSource));
			enemy.GetComponent<SphereCollider>().radius = 8f;
			EnemyAiAircraft ai = enemy.AddComponent<EnemyAiAircraft>();
			// The same string as the tag given to the player's aircraft in Flight.
			ai.enemy = "PlayerAircraft";
			ai.speed = 20f;
			// The speed of 20 lies between the minimum of 15 and the maximum of 30.
			ai.minimumSpeed = 15f;
			ai.maximumSpeed = 30f;
			ai.rotateDamp = 0.5f;
			ai.fireRate = 0.5f;
			ai.speedMissile = 150f;
			ai.gmissile = enemyShot;
			// upward is the static field that Effects fills, so every builder that calls Enemies
			// runs Effects first.
			ai.GEUpwardExplosion = upward;
			// The missile spots are 3 to each side and 6 ahead of the enemy's center. They are
			// parented to the enemy, so they move with it.
			ai.GEmissileleft = At(Make("GEmissileleft", enemy, null), -3, 0, 6).transform;
			ai.GEmissileright = At(Make("GEmissileright", enemy, null), 3, 0, 6).transform;
			ai.Fire1 = Inactive(Make("Fire1", enemy, null, typeof(ParticleSystem)));
			// Reflection writes geEnemy1Aircraft for type 1 and geEnemy4Aircraft for type 4. A
			// type with no such field on Levels fails inside Set.
			Set(levels, "geEnemy" + type + "Aircraft", Prefab(enemy));
		}
	}

	// The quick match: the player's aircraft and its target, the enemy carrier (EnemyCarrierController scores the
	// minigun's bulletlv1 shells that meet it as solid bodies); the match HUD is GameMenuInfoMultiplayer.
	static void Multiplayer() {
		// Flight(true) makes the minigun shells solid, so they meet the carrier as collisions
		// rather than passing through it as triggers.
		Levels levels = Flight(true);
		GameMenuInfoMultiplayer hud = levels.gameObject.AddComponent<GameMenuInfoMultiplayer>();
		hud.ScoreStyle = new GUISkin();
		hud.GuiSkinGameMenuButton = new GUISkin();
		hud.GuiSkinGameUserRivalLabel = new GUISkin();
		hud.GuiSkinGameMenuButtonExit = new GUISkin();
		hud.header = new Texture2D(512, 128);
		hud.bgImage = Blank("LifeBarBack");
		hud.fgImage = Blank("LifeBar");
		hud.TextureGameMenuBackground = Blank("GameMenuBackground");
		// Here the stick has no panel around it, so nothing above it can hide it.
		Make("LeftJoystick", null, null, typeof(UMJDemo_Joystick));
		// The player starts low over the sea, heading for the carrier, whose stern is 275 m ahead; the enemies of all
		// six types appear far beyond it.
		At(Make("playerstartpositiona", null, "playerstartpositiona"), 0, 20, 0);
		// Two enemy spots, 400 to each side, 100 up and 1500 ahead, facing back. All six enemy
		// prefabs are filled.
		foreach (float x in new float[] { -400, 400 }) At(Make("enemy1positiona", null, "enemy1positiona"), x, 100, 1500, 180);
		At(Make("GECenterMap", null, null), 0, 100, 450);
		Enemies(levels, 1, 2, 3, 4, 5, 6);
		// The box is centered at z 400 with a length of 250, so it spans z 275 to 525. Its height
		// of 50 about y 0 reaches y 25, above the player's start height of 20.
		GameObject carrier = At(Make("GEEnemyCarrier", null, "enemy", typeof(BoxCollider)), 0, 0, 400);
		carrier.GetComponent<BoxCollider>().size = new Vector3(40, 50, 250);
		EnemyCarrierController target = carrier.AddComponent<EnemyCarrierController>();
		target.totalenemiesaircraft = 0;
		target.Fire1 = Inactive(Make("Fire1", carrier, null, typeof(ParticleSystem)));
		target.Fire2 = Inactive(Make("Fire2", carrier, null, typeof(ParticleSystem)));
		target.Fire3 = Inactive(Make("Fire3", carrier, null, typeof(ParticleSystem)));
		target.Fire4 = Inactive(Make("Fire4", carrier, null, typeof(ParticleSystem)));
		target.Fire5 = Inactive(Make("Fire5", carrier, null, typeof(ParticleSystem)));
	}

	// The effects that the shots leave (prefabs) and their explosion's sound.
	static GameObject upward, chunk, splash, sound;
	static AudioClip boom;
	static void Effects() {
		// These are static fields: each builder that calls Effects replaces them with new prefabs,
		// and Shell and Enemies read whatever the last call left.
		boom = new AudioClip { name = "Explosion" };
		upward = Prefab(Make("GEUpwardExplosion", null, null, typeof(ParticleSystem)));
		chunk = Prefab(Make("GEExplosionChuck", null, null, typeof(ParticleSystem)));
		splash = Prefab(Make("GEWaterExplosion", null, null, typeof(ParticleSystem)));
		sound = Prefab(Make("GESoundEffectTemporal", null, null, typeof(AudioSource), typeof(SoundEffectTemporal)));
	}

	// What a scene where the player flies holds: "GUI" with Levels, the sky, the effects, the player's three weapons
	// (the minigun's shells solid or triggers) and the player's aircraft, used for every aircraft id (their stats come
	// from the saved vehicle).
	static Levels Flight(bool solidShells) {
		// The object named GUI carries Levels; the level and match builders add their HUD
		// component to it.
		Levels levels = Make("GUI", null, null, typeof(Levels)).GetComponent<Levels>();
		// One Material serves all three skies.
		levels.daySkybox = levels.nightSkybox = levels.dawnDuskSkybox = new Material();
		Effects();
		// Tagged bulletlv1. The shells are triggers when solidShells is false, so Level gets
		// trigger shells and Multiplayer gets solid ones.
		GameObject minigun = Shot("GEBulletMinigun", "bulletlv1", !solidShells);
		Shell(minigun, 0.5f);
		// The missile homes in on objects tagged enemy, which is the tag of the enemy prefabs and
		// of the carrier.
		GameObject missile = Shot("GEMissile", "missile", true);
		Bullet homing = Shell(missile, 1f);
		homing.typeMissile = true;
		homing.tagTargetMissile = "enemy";
		// Napalm uses BulletAircraft rather than Bullet, with a danger of 0.5 and the upward
		// explosion.
		GameObject napalm = Shot("GENapalm", "bulletaircraftlv1", true);
		BulletAircraft fire = napalm.AddComponent<BulletAircraft>();
		fire.Danger = 0.5f;
		fire.explosionupward = upward;

		// Tagged PlayerAircraft, the string the enemies are given as their target; its sphere has
		// a radius of 3.
		GameObject aircraft = Make("GEAircraftType1", null, "PlayerAircraft", typeof(Rigidbody), typeof(SphereCollider), typeof(AudioSource));
		aircraft.GetComponent<SphereCollider>().radius = 3f;
		WeaponControllerAirCraftCustom weapons = aircraft.AddComponent<WeaponControllerAirCraftCustom>();
		weapons.projectileMinigun = minigun;
		weapons.projectileMissile = missile;
		weapons.projectileNapalm = napalm;
		AircraftCameraControllerCustom cameras = aircraft.AddComponent<AircraftCameraControllerCustom>();
		// The third-person camera is 6 up and 25 behind, and the cockpit camera is 1 up and 2
		// ahead, in that order in the list.
		cameras.myListCameras = new GameObject[] {
			At(Make("CameraThird", aircraft, null, typeof(Camera), typeof(AudioListener)), 0, 6, -25),
			At(Make("CameraCockpit", aircraft, null, typeof(Camera), typeof(AudioListener)), 0, 1, 2) };
		ModernIndicatorAirCraftCustom indicator = aircraft.AddComponent<ModernIndicatorAirCraftCustom>();
		indicator.geAircraftPlayer = aircraft;
		indicator.Crosshair_in = Blank("Crosshair");
		indicator.NavEnemyTexture = Blank("NavEnemy");
		indicator.HlineTexture = Blank("Hline");
		indicator.HlineStepTexture = Blank("HlineStep");
		Radar radar = aircraft.AddComponent<Radar>();
		radar.RadarBackground = Blank("Radar");
		radar.RadarEnemy = Blank("RadarEnemy");
		AircraftControllerFixUpdate controller = aircraft.AddComponent<AircraftControllerFixUpdate>();
		controller.aircraftCameraControllerCustom = cameras;
		controller.weaponControllerAirCraftCustom = weapons;
		controller.GEWaterExplosion = splash;
		controller.GEUpwardExplosion = upward;
		// Fire1 starts inactive, as on the enemies.
		controller.Fire1 = Inactive(Make("Fire1", aircraft, null, typeof(ParticleSystem)));
		controller.thisGUISkin = new GUISkin();
		controller.aTextureCamera = Blank("ButtonCamera");
		controller.aTextureShootoff = Blank("ButtonShoot");
		controller.aTextureShooton = Blank("ButtonShootOn");
		controller.aTextureCWminigunoff = Blank("WeaponMinigun");
		controller.aTextureCWmisilleoff = Blank("WeaponMissile");
		controller.aTextureCWnapalmoff = Blank("WeaponNapalm");
		controller.aTextureVelocityBackGround = Blank("Speed");
		// Marked as a prefab only after all its parts and fields are set.
		Prefab(aircraft);
		// All six player aircraft fields point at this one prefab.
		levels.PlayerGEAircraftType1 = levels.PlayerGEAircraftType2 = levels.PlayerGEAircraftType3 = aircraft;
		levels.PlayerGEAircraftType4 = levels.PlayerGEAircraftType5 = levels.PlayerGEAircraftType6 = aircraft;
		return levels;
	}

	// The tutorial: the player's ship with its guns and cameras (GameMenu switches them), the joystick, "GUITutorial"
	// and the practice enemy ahead.
	static void Tutorial() {
		// Effects runs first because Shell and the barrel's sound below read the static fields it
		// fills.
		Effects();
		Make("LeftJoystick", null, null, typeof(UMJDemo_Joystick));
		GameObject ship = Make("GEShip", null, "Player", typeof(Rigidbody), typeof(BoxCollider), typeof(AudioSource));
		// Gravity is off on the ship's rigidbody, which is tagged Player.
		ship.rigidbody.useGravity = false;
		WeaponControllerCustom weapons = ship.AddComponent<WeaponControllerCustom>();
		// Shells are solid, while the anti-aircraft and barrel shots are triggers.
		weapons.projectile = Shot("GEShell", "bulletlv1", false);
		Shell(weapons.projectile, 0.5f);
		weapons.projectileAircraft = Shot("GEBulletAntiAircraft", "bulletaircraftlv1", true);
		weapons.projectileAircraft.AddComponent<BulletAircraft>();
		weapons.projectileSubmarine = Shot("GEBarrel", "bulletbarrellv1", true);
		weapons.projectileSubmarine.AddComponent<BulletBarrel>().AudioExplosionShip = boom;
		weapons.canon = At(Make("Canon", ship, null, typeof(ParticleSystem)), 0, 1, 1);
		// The canon's own ParticleSystem also serves as the first turret's fire particles, and
		// each barrel likewise supplies its own system.
		weapons.FireParticleTurret1 = weapons.canon.GetComponent<ParticleSystem>();
		weapons.turretweapon1 = Make("Turret", ship, null);
		weapons.GeWeaponAircraft = At(Make("AntiAircraft", ship, null), 0, 2, 0);
		weapons.CanonSubmarine1 = Make("BarrelRight", ship, null, typeof(ParticleSystem));
		weapons.CanonSubmarine2 = Make("BarrelLeft", ship, null, typeof(ParticleSystem));
		weapons.CanonFireSubmarine1 = weapons.CanonSubmarine1.GetComponent<ParticleSystem>();
		weapons.CanonFireSubmarine2 = weapons.CanonSubmarine2.GetComponent<ParticleSystem>();
		weapons.aTextureShoot = Blank("ButtonShoot");
		weapons.aTextureShootSubmarineEnable = Blank("BarrelReady");
		weapons.aTextureShootSubmarineDisabled = Blank("BarrelLoading");
		ShipController controller = ship.AddComponent<ShipController>();
		controller.GUISkinGameShipYardLabel = new GUISkin();
		controller.GUISkinGameShipYardBarLabel = new GUISkin();
		controller.velocity_bgImage = Blank("SpeedBack");
		controller.velocity_fgImage = Blank("Speed");
		controller.Fire1 = Make("Fire1", ship, null, typeof(ParticleSystem));
		controller.Fire2 = Make("Fire2", ship, null, typeof(ParticleSystem));
		controller.Fire3 = Make("Fire3", ship, null, typeof(ParticleSystem));
		// Two cameras on the ship, told apart by tag: playercameramain sits behind and above, and
		// playercameraweapon sits near the guns.
		At(Make("MainCamera", ship, "playercameramain", typeof(Camera), typeof(AudioListener)), 0, 10, -30);
		At(Make("WeaponCamera", ship, "playercameraweapon", typeof(Camera), typeof(AudioListener)), 0, 3, 1);
		Make("JoystickCustom", null, null);
		Make("JoystickCustomWeapon", null, null);
		// One object carries both Tutorial and GameMenu.
		Make("GUITutorial", null, null, typeof(Tutorial), typeof(GameMenu));

		// A standby enemy 40 ahead: a 20-unit box with a NavMeshAgent and NavMeshFollow.
		GameObject enemy = At(Make("GEEnemyStandby", null, "enemy", typeof(BoxCollider), typeof(NavMeshAgent), typeof(EnemyControllerStandby), typeof(NavMeshFollow)), 0, 1, 40);
		enemy.GetComponent<BoxCollider>().size = new Vector3(20, 20, 20);
		EnemyControllerStandby standby = enemy.GetComponent<EnemyControllerStandby>();
		standby.Fire1 = Make("Fire1", enemy, null, typeof(ParticleSystem));
		standby.Fire2 = Make("Fire2", enemy, null, typeof(ParticleSystem));
		standby.Fire3 = Make("Fire3", enemy, null, typeof(ParticleSystem));
	}

	// A projectile: a sphere on a rigidbody that falls, a trigger or solid.
	static GameObject Shot(string name, string tag, bool trigger) {
		// The trigger flag decides whether this shot's hits arrive as trigger events or as
		// collisions.
		GameObject go = Make(name, null, tag, typeof(Rigidbody), typeof(SphereCollider), typeof(AudioSource));
		go.GetComponent<SphereCollider>().isTrigger = trigger;
		go.GetComponent<SphereCollider>().radius = 1f;
		return Prefab(go);
	}

	static Bullet Shell(GameObject shot, float danger) {
		// Fills Bullet's effect fields from the static fields that Effects set. It returns the
		// Bullet so a caller can set more on it, as Flight does for the missile.
		Bullet bullet = shot.AddComponent<Bullet>();
		bullet.Danger = danger;
		bullet.explosionupward = upward;
		bullet.explosionchuck = chunk;
		bullet.ParticleWaterExplosion = splash;
		bullet.GESoundEffectTemporal = sound;
		bullet.AudioExplosionShip = boom;
		return bullet;
	}
}
