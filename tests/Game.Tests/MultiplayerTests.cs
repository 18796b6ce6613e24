using UnityEngine;
using Xunit;

// Job 12: the quick match, from the IMGUI main menu (SceneMain, signed in on Android) to SceneGameMultiplayer and back.
public class MultiplayerTests : World {
	readonly CallJava callJava;
	readonly AudioSource music;
	GameObject carrier;

	public MultiplayerTests() {
		StandIn.Platform = RuntimePlatform.Android;
		GameObject gameCenter = new GameObject("GameCenterAndroid");
		callJava = gameCenter.AddComponent<CallJava>();
		Object.DontDestroyOnLoad(gameCenter);
		music = new GameObject("Game Music").AddComponent<AudioSource>();
		Object.DontDestroyOnLoad(music);
		music.Play();
		StandIn.RegisterScene("SceneMain", () => {
			MainMenucopia menu = new GameObject("Main Camera").AddComponent<MainMenucopia>();
			menu.guiskinmain = menu.guiskinmainloadlevel = menu.guiskinmainloadlevelblock = new GUISkin();
			menu.GuiSkinGoogleSignIn = menu.GuiSkinGoogleSignOut = menu.GuiSkinLabelLoad = new GUISkin();
		});
		StandIn.RegisterScene("SceneGameMultiplayer", () => {
			GameObject gui = new GameObject("GUI");
			gui.AddComponent<Levels>();
			GameMenuInfoMultiplayer hud = gui.AddComponent<GameMenuInfoMultiplayer>();
			hud.ScoreStyle = hud.GuiSkinGameMenuButton = hud.GuiSkinGameUserRivalLabel = hud.GuiSkinGameMenuButtonExit = new GUISkin();
			hud.header = new Texture2D(480, 110);
			carrier = new GameObject("GEEnemyCarrier");
			carrier.AddComponent<BoxCollider>();
			EnemyCarrierController enemy = carrier.AddComponent<EnemyCarrierController>();
			enemy.totalenemiesaircraft = 0;
			enemy.Fire1 = enemy.Fire2 = enemy.Fire3 = enemy.Fire4 = enemy.Fire5 = new GameObject("Fire");
		});
		StandIn.RegisterScene("Scene1", () => new GameObject("GUI").AddComponent<Levels>());
		StandIn.LoadScene("SceneMain");
		StandIn.Step();
	}

	static void StartMatch() {
		Assert.True(StandIn.ClickButton("Signin "));
		Assert.True(StandIn.ClickButton("Multijugador"));
		StandIn.Step();
	}

	// A shell of the player's that hits the enemy carrier in the next frame.
	void Hit(float danger) {
		GameObject shell = new GameObject("Bullet");
		shell.tag = "bulletlv1";
		shell.transform.position = carrier.transform.position;
		shell.AddComponent<SphereCollider>();
		shell.AddComponent<Rigidbody>().useGravity = false;
		shell.AddComponent<Bullet>().Danger = danger;
		StandIn.Step();
	}

	[Fact]
	public void AQuickMatchConnectsScoresHitsAndEndsWithTheResult() {
		StartMatch();
		Assert.Equal("SceneGameMultiplayer", Application.loadedLevelName);
		Assert.Contains("Conecting...", Drawn());
		StandIn.Run(CallJava.MatchSearchSeconds);
		Assert.Contains("Score: 0|Timer: 02:00", Drawn());
		Assert.Contains("|Rival|0|", Drawn());
		Assert.DoesNotContain("Conecting...", Drawn());

		// The carrier (life 2) gives 150 for the first 1.5 hit, then only the 50 of life it has left.
		Hit(1.5f);
		Assert.Equal("150", callJava.pointsSentToRival);
		Hit(1.5f);
		Assert.Equal("200", callJava.pointsSentToRival);
		Assert.Contains("Score: 200", Drawn());

		StandIn.Run(CallJava.MatchSeconds);
		Assert.Contains("YOU WIN", Drawn());
		Assert.Equal(200, callJava.leaderboards[CallJava.vkey_leaderboardBestMultiPlayer]);
		Assert.True(StandIn.ClickButton("Back"));
		Assert.Equal("SceneMain", Application.loadedLevelName);
		Assert.False(GameMultiplayer.getInstance().getGCMultiplayer());
	}

	[Fact]
	public void CancelWhileConnectingGoesBackToTheMenuAndItsMusic() {
		StartMatch();
		Assert.False(music.isPlaying);
		Assert.True(StandIn.ClickButton("Cancel"));
		Assert.Equal("SceneMain", Application.loadedLevelName);
		Assert.True(music.isPlaying);
		StandIn.Step();
		Assert.Contains("Multijugador", Drawn());
	}

	// Equal scores are a loss; the pause that the result screen sets must not freeze the next level.
	[Fact]
	public void ADrawnMatchIsLostAndTheNextLevelIsNotPaused() {
		StartMatch();
		StandIn.Run(CallJava.MatchSearchSeconds + CallJava.MatchSeconds + 1);
		Assert.Contains("YOU LOST", Drawn());
		Assert.True(StandIn.ClickButton("Back"));
		Assert.True(StandIn.ClickButton("Jugar"));
		Assert.True(StandIn.ClickButton("Nivel 1"));
		StandIn.Step(2);
		Assert.Equal("Scene1", Application.loadedLevelName);
		Assert.False(GameController.getInstance().getGamePause());
	}

	[Fact]
	public void ExitFromTheMenuMidMatchLeavesAndPostsTheScoreSoFar() {
		StartMatch();
		StandIn.Run(CallJava.MatchSearchSeconds);
		Hit(0.5f);
		Assert.True(StandIn.ClickButton("Menu"));
		Assert.True(StandIn.ClickButton("Exit"));
		Assert.Equal("SceneMain", Application.loadedLevelName);
		Assert.False(GameMultiplayer.getInstance().getGCMultiplayer());
		Assert.Equal(50, callJava.leaderboards[CallJava.vkey_leaderboardBestMultiPlayer]);
	}
}
