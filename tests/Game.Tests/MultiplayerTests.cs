using UnityEngine;
using Xunit;

// Job 12: the quick match, from the IMGUI main menu (SceneMain of examples/Play, signed in on Android) to
// SceneGameMultiplayer and back.
public class MultiplayerTests : World {
	readonly CallJava callJava;

	public MultiplayerTests() {
		StandIn.Platform = RuntimePlatform.Android;
		Scenes.Register();
		StandIn.LoadScene("SceneMain");
		StandIn.Step();
		callJava = GameObject.Find("GameCenterAndroid").GetComponent<CallJava>();
	}

	static void StartMatch() {
		Assert.True(StandIn.ClickButton("Signin "));
		Assert.True(StandIn.ClickButton("Multijugador"));
		StandIn.Step();
	}

	// The player's aircraft starts heading for the carrier: a minigun shell (Space, 0.5) or the fire button (the
	// aircraft's danger, 10) reaches it within a second.
	static void Fire(bool button) {
		if (button) StandIn.SetTouches(new Touch { position = new Vector2(1800, 100) });
		else StandIn.Hold(KeyCode.Space);
		StandIn.Step();
		StandIn.SetTouches();
		StandIn.Release(KeyCode.Space);
		StandIn.Run(1.2f);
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

		// The carrier (life 2) gives 50 for a 0.5 shell, then only the 150 of life it has left.
		Fire(false);
		Assert.Equal("50", callJava.pointsSentToRival);
		Fire(true);
		Assert.Equal("200", callJava.pointsSentToRival);
		Assert.Contains("Score: 200", Drawn());
		// Enemy fighters join the match 5 s after it starts, beside the carrier.
		StandIn.Run(3);
		Assert.Equal(3, GameObject.FindGameObjectsWithTag("enemy").Length);

		StandIn.Run(CallJava.MatchSeconds);
		Assert.Contains("YOU WIN", Drawn());
		Assert.Equal(200, callJava.leaderboards[CallJava.vkey_leaderboardBestMultiPlayer]);
		Assert.True(StandIn.ClickButton("Back"));
		Assert.Equal("SceneMain", Application.loadedLevelName);
		Assert.False(GameMultiplayer.getInstance().getGCMultiplayer());
	}

	[Fact]
	public void CancelWhileConnectingGoesBackToTheMenuAndItsMusic() {
		AudioSource music = GameObject.Find("Game Music").audio;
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

	// Started where there is no Android side, the match never connects; Cancel still leaves.
	[Fact]
	public void WithoutTheAndroidSideCancelStillLeaves() {
		Restart();
		Scenes.Register();
		StandIn.LoadScene("SceneGameMultiplayer");
		StandIn.Step();
		Assert.True(StandIn.ClickButton("Cancel"));
		Assert.Equal("SceneMain", Application.loadedLevelName);
	}

	[Fact]
	public void ExitFromTheMenuMidMatchLeavesAndPostsTheScoreSoFar() {
		StartMatch();
		StandIn.Run(CallJava.MatchSearchSeconds);
		Fire(false);
		Assert.True(StandIn.ClickButton("Menu"));
		Assert.True(StandIn.ClickButton("Exit"));
		Assert.Equal("SceneMain", Application.loadedLevelName);
		Assert.False(GameMultiplayer.getInstance().getGCMultiplayer());
		Assert.Equal(50, callJava.leaderboards[CallJava.vkey_leaderboardBestMultiPlayer]);
	}
}
