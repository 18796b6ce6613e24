// The scenes that the start builds, as the Unity editor holds them: the main menu (SceneMainv2) and the scene of
// levels 1 and 2 (Scene1). Only the objects, components and references that the game's code uses are here; the
// art is blank placeholders.
using System;
using UnityEngine;
using Action = MenuController.ActionButton;

public static class Scenes {
	public static void Register() {
		StandIn.RegisterScene("SceneMainv2", MainMenu);
		StandIn.RegisterScene("Scene1", Level);
	}

	// A scene object with a name, a parent and a tag (null for none) and these components.
	public static GameObject Make(string name, GameObject parent, string tag, params Type[] components) {
		GameObject go = new GameObject(name);
		if (parent != null) go.transform.parent = parent.transform;
		if (tag != null) go.tag = tag;
		foreach (Type type in components) go.AddComponent(type);
		return go;
	}

	static T Make<T>(string name, GameObject parent) where T : Component {
		return Make(name, parent, null, typeof(T)).GetComponent<T>();
	}

	static GameObject At(GameObject go, float x, float y, float z, float yaw = 0) {
		go.transform.localPosition = new Vector3(x, y, z);
		go.transform.localRotation = Quaternion.Euler(0, yaw, 0);
		return go;
	}

	static GameObject Prefab(GameObject go) {
		StandIn.MarkPrefab(go);
		return go;
	}

	static GameObject Inactive(GameObject go) {
		go.SetActive(false);
		return go;
	}

	// Made once and kept across scene loads; null when it is there already.
	static GameObject Kept(string name, Type component) {
		if (GameObject.Find(name) != null) return null;
		GameObject go = Make(name, null, null, component);
		UnityEngine.Object.DontDestroyOnLoad(go);
		return go;
	}

	static Texture2D Blank(string name) {
		Texture2D texture = new Texture2D(64, 64);
		texture.name = name;
		return texture;
	}

	static void Set(object target, string field, object value) {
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
		dfButton button = Button(name, parent, text);
		button.gameObject.AddComponent<MenuControllerButton>().ActualActionButton = action;
		return button;
	}

	// A dfPanel with a dfTweenGroup of that many tweens (its slide in and out animations).
	static GameObject Panel(string name, GameObject parent, int tweens) {
		GameObject go = Make(name, parent, null, typeof(dfPanel));
		dfTweenGroup group = go.AddComponent<dfTweenGroup>();
		for (int i = 0; i < tweens; i++) group.Tweens.Add(go.AddComponent<dfTweenPlayable>());
		return go;
	}

	static void MainMenu() {
		GameObject music = Kept("Game Music", typeof(AudioSource));
		if (music != null) music.audio.Play();
		Kept("GameCenterAndroid", typeof(CallJava));
		Kept("GoogleAnalytics", typeof(GoogleAnalytics));
		GameObject aircraftSpot = Make("GEInstantiateAircraft", null, null);

		GameObject camera = At(Make("Main Camera", null, "MainCamera", typeof(Camera), typeof(AudioListener), typeof(ShipyardCamera)), 0, 3, -12);
		MenuController menu = camera.AddComponent<MenuController>();
		MenuController.PaqueteReferencesDaikonMenu r = menu.referencesDaikonMenu = new MenuController.PaqueteReferencesDaikonMenu();
		GameObject ui = Make("UI Root", null, null);

		// The alert, shared by the menus through the AlertController on its close button.
		dfPanel alert = Make<dfPanel>("PanelAlert", ui);
		alert.IsVisible = false;
		AlertController alertClose = Button("ButtonCloseAlert", alert.gameObject, "OK").gameObject.AddComponent<AlertController>();
		alertClose.PanelAlert = menu.dfscreenReferencesAlertBack = alert;
		alertClose.LabelTitle = Label("LabelAlertTitle", alert.gameObject, "");
		alertClose.LabelText = Label("LabelAlertText", alert.gameObject, "");
		r.xPanelCreditsButtonClose = alertClose.gameObject;

		// The main panels; the main group waits behind the nickname prompt.
		dfPanel main = Make<dfPanel>("PanelMainGroup", ui);
		main.IsEnabled = false;
		r.PanelMainGroup = main.gameObject;
		r.PanelMenuMainUp = Panel("PanelMenuMainUp", main.gameObject, 4);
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
		shipyard.IsEnabled = false;
		r.PanelShipyardGroup = shipyard.gameObject;
		r.PanelMenuMainShipyardUp = Panel("PanelMenuMainShipyardUp", r.PanelShipyardGroup, 4);
		r.dfButtonBackShipyard = MenuButton("ButtonBackShipyard", r.PanelMenuMainShipyardUp, "Back", Action.exitshipyard);
		r.dfButtonBackAircraft = MenuButton("ButtonBackAircraft", r.PanelMenuMainShipyardUp, "Back", Action.exitshipyardaircraft);
		r.dfButtonBackAircraft.IsVisible = false;
		r.dfButtonViewAircraft = MenuButton("ButtonViewAircraft", r.PanelMenuMainShipyardUp, "Aircraft", Action.entershipyardaircraft);
		r.LabelCredits = new GameObject[] { Label("LabelCredits", r.PanelMenuMainUp, "0").gameObject, Label("LabelCreditsShipyard", r.PanelMenuMainShipyardUp, "0").gameObject };
		r.PanelShipyardInfo = Panel("PanelShipyardInfo", r.PanelShipyardGroup, 2);
		GameObject aircraftView = r.PanelMenuMainShipyardAircraftDown = Panel("PanelMenuMainShipyardAircraftDown", r.PanelShipyardGroup, 2);
		MenuShipyardAircraftController aircraft = aircraftView.AddComponent<MenuShipyardAircraftController>();
		aircraft.referencesDaikonMenuShipyard = new MenuShipyardAircraftController.PaqueteReferencesDaikonMenuShipyard();
		aircraft.myAircraftPositionInstantiate = aircraftSpot;
		for (int i = 1; i <= 6; i++) {
			MenuShipyardAircraftControllerButton button = Button("ButtonAircraftType" + i, aircraftView, "").gameObject.AddComponent<MenuShipyardAircraftControllerButton>();
			button.MenuShipyard = aircraftView;
			Set(aircraft.referencesDaikonMenuShipyard, "ButtonAircraftType" + i, button.gameObject);
			Set(aircraft, "myAircraftType" + i, Prefab(Make("GEAircraftMenuType" + i, null, null, typeof(BoxCollider), typeof(MoveCameraTouch))));
		}
		Stats(aircraft.referencesDaikonMenuShipyard, aircraftView, "Aircraft", aircraftView);
		// The ship view is wired but not shown: nothing in the menu opens it.
		GameObject shipView = Make("PanelShipyardShip", r.PanelShipyardGroup, null, typeof(dfPanel));
		shipView.GetComponent<dfPanel>().IsVisible = false;
		MenuShipyardController ships = shipView.AddComponent<MenuShipyardController>();
		ships.menuShipyardAircraftController = aircraft;
		foreach (string ship in new string[] { "Corvette", "Battleship", "Destroyer", "Carrier" }) {
			MenuShipyardControllerButton button = Button("Button" + ship, shipView, ship).gameObject.AddComponent<MenuShipyardControllerButton>();
			button.MenuAircraftShipyard = aircraftView;
			Set(ships.referencesDaikonMenuShipyard, "Button" + ship, button.gameObject);
		}
		Stats(ships.referencesDaikonMenuShipyard, shipView, "Ship", aircraftView);

		// The level list: eight levels and the tutorial (-1).
		r.PanelPlayLevel = Make("PanelPlayLevel", ui, null, typeof(dfPanel));
		foreach (int level in new int[] { 1, 2, 3, 4, 5, 6, 7, 8, -1 }) {
			dfButton button = Button(level == -1 ? "ButtonLevelTutorial" : "ButtonLevel" + level, r.PanelPlayLevel, level == -1 ? "Tutorial" : "Level " + level);
			button.tag = "buttonplaylevel";
			button.gameObject.AddComponent<MenuPlayLevelControllerButton>().Level = level;
		}
		MenuButton("ButtonBackLevels", r.PanelPlayLevel, "Back", Action.exitsingleplayer);
		Inactive(r.PanelPlayLevel);

		// Settings: sound on and high graphics off as the panel is drawn; Start shows the saved values.
		r.PanelConfiguration = Make("PanelConfiguration", ui, null, typeof(dfPanel));
		MenuConfigurationController settings = r.PanelConfiguration.AddComponent<MenuConfigurationController>();
		MenuConfigurationController.PaqueteReferencesDaikonMenuConfiguration c = settings.referencesDaikonMenuConfiguration = new MenuConfigurationController.PaqueteReferencesDaikonMenuConfiguration();
		c.ButtonConfigurationSound = SettingsButton("ButtonConfigurationSound", r.PanelConfiguration, "ON", "boton menu verde", MenuConfigurationController.ActionButton.changeconfigurationsound);
		c.ButtonConfigurationHightGraphics = SettingsButton("ButtonConfigurationHightGraphics", r.PanelConfiguration, "OFF", "boton menu rojo", MenuConfigurationController.ActionButton.changeconfigurationhightgraphics);
		c.ButtonCredits = SettingsButton("ButtonCredits", r.PanelConfiguration, "Credits", "boton menu marron", MenuConfigurationController.ActionButton.credits);
		c.PanelCreditsButtonClose = alertClose.GetComponent<dfButton>();
		MenuButton("ButtonCloseConfiguration", r.PanelConfiguration, "Back", Action.closeconfiguration);
		Inactive(r.PanelConfiguration);

		// The online ranking: MenuRankingController sits on its search button.
		r.PanelRanking = Make("PanelRanking", ui, null, typeof(dfPanel));
		MenuRankingController ranking = Button("ButtonSearchRanking", r.PanelRanking, "Search").gameObject.AddComponent<MenuRankingController>();
		MenuRankingController.PaqueteReferencesDaikonMenuRanking k = ranking.referencesDaikonMenuRanking = new MenuRankingController.PaqueteReferencesDaikonMenuRanking();
		k.geTextureSpriteLoading = Make("SpriteLoadingRanking", r.PanelRanking, null, typeof(dfTextureSprite), typeof(dfTweenRotation));
		k.dfdropdownRanking = Make<dfDropdown>("DropdownRanking", r.PanelRanking);
		k._scrollPanelRanking = Make<dfScrollPanel>("ScrollPanelRanking", r.PanelRanking);
		k.dfNameRanking = Label("LabelNameRanking", r.PanelRanking, "");
		k.dfScoreRanking = Label("LabelScoreRanking", r.PanelRanking, "");
		GameObject row = Make("PanelRowRanking", null, null, typeof(dfPanel));
		foreach (string label in new string[] { "LabelRankingPosition", "LabelRankingRowName", "LabelRankingRowPlatform", "LabelRankingRowScore" }) Label(label, row, "");
		foreach (string medal in new string[] { "ts1", "ts2", "ts3" }) Make<dfTextureSprite>(medal, row).IsVisible = false;
		ranking.geItemRowRanking = Prefab(row);
		MenuButton("ButtonCloseRanking", r.PanelRanking, "Back", Action.exitranking);
		Inactive(r.PanelRanking);

		// The nickname prompt, shown at the start.
		GameObject nick = r.PanelIntroduceNickName = Make("PanelIntroduceNickName", ui, null, typeof(dfPanel));
		MenuNickNameController nickname = nick.AddComponent<MenuNickNameController>();
		nickname.gePanelNickName = nick;
		nickname.dfPanelMain = main;
		nickname.xPanelCreditsButtonClose = alertClose.gameObject;
		nickname.textbox = Make<dfTextbox>("TextboxNickName", nick);
		nickname.geLoading = Inactive(Make("LoadingNickName", nick, null, typeof(dfTextureSprite)));
		nickname.dfButtonOk = NickButton("ButtonOkNickName", nickname, "OK", MenuNickNameController.ActionButton.buttonOkNewUser);
		nickname.dfButtonLater = NickButton("ButtonLaterNickName", nickname, "Later", MenuNickNameController.ActionButton.buttonLaterNewUser);

		r.PanelLoading = Make("PanelLoading", ui, null, typeof(dfPanel));
		Label("LabelLoading", r.PanelLoading, "Loading...");
		Inactive(r.PanelLoading);
		r.PanelaAlertFacebook = Make("PanelaAlertFacebook", ui, null, typeof(dfPanel));
		MenuButton("ButtonCloseAlertFacebook", r.PanelaAlertFacebook, "OK", Action.closeAlertFacebook);
		Inactive(r.PanelaAlertFacebook);
	}

	static dfButton SettingsButton(string name, GameObject parent, string text, string sprite, MenuConfigurationController.ActionButton action) {
		dfButton button = Button(name, parent, text);
		button.BackgroundSprite = sprite;
		button.gameObject.AddComponent<MenuConfigurationControllerButton>().ActualActionButton = action;
		return button;
	}

	static dfButton NickButton(string name, MenuNickNameController nickname, string text, MenuNickNameController.ActionButton action) {
		dfButton button = Button(name, nickname.gameObject, text);
		MenuNickNameControllerButton b = button.gameObject.AddComponent<MenuNickNameControllerButton>();
		b.ActualActionButton = action;
		b.menuNickNameController = nickname;
		return button;
	}

	// The bars, labels and the buy and upgrade buttons that both shipyard views hold under the same field names;
	// each object is named prefix + field, and its buttons act through the aircraft view's controller.
	static void Stats(object references, GameObject parent, string prefix, GameObject aircraftView) {
		string[] buttons = { "ButtonBuyShip", "ButtonAddExtraHullShip", "ButtonAddExtraDamageShip", "ButtonAddExtraSpeedMaxShip", "ButtonAddExtraAcelerationShip" };
		for (int i = 0; i < buttons.Length; i++) {
			MenuShipyardControllerButton button = Button(prefix + buttons[i], parent, i == 0 ? "Buy" : "+").gameObject.AddComponent<MenuShipyardControllerButton>();
			button.MenuAircraftShipyard = aircraftView;
			button.ActualActionButton = (MenuShipyardController.ActionButton)(i + 2);
			button.ActualActionButtonAircraft = (MenuShipyardAircraftController.ActionButton)(i + 2);
			Set(references, buttons[i], button.gameObject);
		}
		foreach (string stat in new string[] { "Life", "Damage", "Speedmax", "Aceleration" }) {
			Set(references, "ProgressBar" + stat, Make<dfProgressBar>(prefix + "ProgressBar" + stat, parent));
			Set(references, "Label" + stat, Label(prefix + "Label" + stat, parent, ""));
		}
		foreach (string label in new string[] { "LabelShip", "LabelCredits" }) Set(references, label, Label(prefix + label, parent, ""));
		Set(references, "LabelOnlyAvailableFull", Label(prefix + "LabelOnlyAvailableFull", parent, "Only in the full version"));
	}

	static void Level() {
		GameObject gui = Make("GUI", null, null);
		Levels levels = gui.AddComponent<Levels>();
		GameMenuInfo info = gui.AddComponent<GameMenuInfo>();
		info.ScoreStyle = new GUISkin();
		info.GuiSkinGameMenuButton = new GUISkin();
		info.GuiSkinGameMenuLabel = new GUISkin();
		info.GuiSkinGameMenuButtonExit = new GUISkin();
		info.header = new Texture2D(512, 128);
		info.bgImage = Blank("LifeBarBack");
		info.fgImage = Blank("LifeBar");
		info.TextureGameMenuBackground = Blank("GameMenuBackground");
		info.PanelJoystick = Make<dfPanel>("PanelJoystick", null);
		Make("LeftJoystick", info.PanelJoystick.gameObject, null, typeof(UMJDemo_Joystick));

		// Where the player starts and the enemies appear: a for levels 1, b for level 2, enemies ahead facing the player.
		At(Make("playerstartpositiona", null, "playerstartpositiona"), 0, 100, 0);
		At(Make("playerstartpositionb", null, "playerstartpositionb"), 0, 120, 0);
		foreach (float z in new float[] { 800, 1200 }) At(Make("enemy1positiona", null, "enemy1positiona"), 0, 100, z, 180);
		foreach (float z in new float[] { 800, 1100, 1400 }) At(Make("enemy1positionb", null, "enemy1positionb"), 0, 120, z, 180);
		At(Make("GECenterMap", null, null), 0, 100, 450);
		Make("Sun", null, null);
		// The sea floor, far below the water (y 0) where the aircraft die, so that a shot-down enemy falls for its
		// ten seconds before it reaches it.
		BoxCollider terrain = At(Make("Terrain", null, null, typeof(BoxCollider)), 0, -1000, 0).GetComponent<BoxCollider>();
		terrain.size = new Vector3(20000, 1000, 20000);

		levels.daySkybox = levels.nightSkybox = levels.dawnDuskSkybox = new Material();
		levels.GEWaterDay = levels.GEWaterNight = Prefab(Make("GEWater", null, null));
		levels.GEOceanEasy = levels.GEOceanMedium = levels.GEOceanHard = levels.GEOceanStorm = Prefab(Make("GEOcean", null, null));
		GameObject upward = Prefab(Make("GEUpwardExplosion", null, null, typeof(ParticleSystem)));
		GameObject chunk = Prefab(Make("GEExplosionChuck", null, null, typeof(ParticleSystem)));
		GameObject splash = Prefab(Make("GEWaterExplosion", null, null, typeof(ParticleSystem)));
		GameObject sound = Prefab(Make("GESoundEffectTemporal", null, null, typeof(AudioSource), typeof(SoundEffectTemporal)));

		// The projectiles: the player's three weapons and the enemy's shot.
		GameObject minigun = Shot("GEBulletMinigun", "bulletlv1");
		Shell(minigun, 0.5f, upward, chunk, splash, sound);
		GameObject missile = Shot("GEMissile", "missile");
		Bullet homing = Shell(missile, 1f, upward, chunk, splash, sound);
		homing.typeMissile = true;
		homing.tagTargetMissile = "enemy";
		GameObject napalm = Shot("GENapalm", "bulletaircraftlv1");
		BulletAircraft fire = napalm.AddComponent<BulletAircraft>();
		fire.Danger = 0.5f;
		fire.explosionupward = upward;
		GameObject enemyShot = Shot("GEBulletEnemy", "Bullet");
		Shell(enemyShot, 0f, upward, chunk, splash, sound);
		enemyShot.AddComponent<Damage>().Damage = 5f;

		// The player's aircraft 1, used for every aircraft id (their stats come from the saved vehicle).
		GameObject aircraft = Make("GEAircraftType1", null, "PlayerAircraft", typeof(Rigidbody), typeof(SphereCollider), typeof(AudioSource));
		aircraft.GetComponent<SphereCollider>().radius = 3f;
		WeaponControllerAirCraftCustom weapons = aircraft.AddComponent<WeaponControllerAirCraftCustom>();
		weapons.projectileMinigun = minigun;
		weapons.projectileMissile = missile;
		weapons.projectileNapalm = napalm;
		AircraftCameraControllerCustom cameras = aircraft.AddComponent<AircraftCameraControllerCustom>();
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
		controller.Fire1 = Inactive(Make("Fire1", aircraft, null, typeof(ParticleSystem)));
		controller.thisGUISkin = new GUISkin();
		controller.aTextureCamera = Blank("ButtonCamera");
		controller.aTextureShootoff = Blank("ButtonShoot");
		controller.aTextureShooton = Blank("ButtonShootOn");
		controller.aTextureCWminigunoff = Blank("WeaponMinigun");
		controller.aTextureCWmisilleoff = Blank("WeaponMissile");
		controller.aTextureCWnapalmoff = Blank("WeaponNapalm");
		controller.aTextureVelocityBackGround = Blank("Speed");
		Prefab(aircraft);
		levels.PlayerGEAircraftType1 = levels.PlayerGEAircraftType2 = levels.PlayerGEAircraftType3 = aircraft;
		levels.PlayerGEAircraftType4 = levels.PlayerGEAircraftType5 = levels.PlayerGEAircraftType6 = aircraft;

		// Enemy type 1: a fighter that flies at the player and shoots when it has the player ahead.
		GameObject enemy = Make("GEEnemyAircraftAIType1", null, "enemy", typeof(SphereCollider), typeof(AudioSource));
		enemy.GetComponent<SphereCollider>().radius = 8f;
		EnemyAiAircraft ai = enemy.AddComponent<EnemyAiAircraft>();
		ai.enemy = "PlayerAircraft";
		ai.speed = 20f;
		ai.minimumSpeed = 15f;
		ai.maximumSpeed = 30f;
		ai.rotateDamp = 0.5f;
		ai.fireRate = 0.5f;
		ai.speedMissile = 150f;
		ai.gmissile = enemyShot;
		ai.GEUpwardExplosion = upward;
		ai.GEmissileleft = At(Make("GEmissileleft", enemy, null), -3, 0, 6).transform;
		ai.GEmissileright = At(Make("GEmissileright", enemy, null), 3, 0, 6).transform;
		ai.Fire1 = Inactive(Make("Fire1", enemy, null, typeof(ParticleSystem)));
		levels.geEnemy1Aircraft = Prefab(enemy);
	}

	// A projectile: a trigger sphere on a rigidbody that falls.
	static GameObject Shot(string name, string tag) {
		GameObject go = Make(name, null, tag, typeof(Rigidbody), typeof(SphereCollider), typeof(AudioSource));
		go.GetComponent<SphereCollider>().isTrigger = true;
		go.GetComponent<SphereCollider>().radius = 1f;
		return Prefab(go);
	}

	static Bullet Shell(GameObject shot, float danger, GameObject upward, GameObject chunk, GameObject splash, GameObject sound) {
		Bullet bullet = shot.AddComponent<Bullet>();
		bullet.Danger = danger;
		bullet.explosionupward = upward;
		bullet.explosionchuck = chunk;
		bullet.ParticleWaterExplosion = splash;
		bullet.GESoundEffectTemporal = sound;
		return bullet;
	}
}
