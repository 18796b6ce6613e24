/*
 * These tests drive the Google Play Games features on Android through the main menu's buttons and
 * the first level, with no real device behind them. Each test starts on Android with a persistent
 * "GameCenterAndroid" object that carries a CallJava component. The tests sign in and out through
 * that component and read back the achievement steps it records. The checks use button sprites,
 * the alert panel, StandIn.Log, StandIn.ExternalCalls and data saved in GameDataCloud across a
 * Restart.
 */
using UnityEngine;
using Xunit;

// Job 11: Google Play Games on Android: sign-in, leaderboards, achievements, and the achievement steps sent at a level's end.
public class GooglePlayTests : World {
	/// <summary>
	/// The tests call SendSignin and SendSignout on this component and read its achievementSteps.
	/// </summary>
	readonly CallJava callJava;

	public GooglePlayTests() {
		StandIn.Platform = RuntimePlatform.Android;
		GameObject gameCenter = new GameObject("GameCenterAndroid");
		callJava = gameCenter.AddComponent<CallJava>();
		// Keeps the object across each test's LoadScene calls, so callJava still refers to a live
		// component after SceneMainv2 or Scene1 loads.
		Object.DontDestroyOnLoad(gameCenter);
		Scenes.Register();
	}

	/// <summary>
	/// GameObject.Find returns only active objects, so the named button must be active in the
	/// loaded scene.
	/// </summary>
	static void Click(string name) {
		StandIn.Click(GameObject.Find(name));
	}

	static void LoadMainMenu() {
		StandIn.LoadScene("SceneMainv2");
		StandIn.Step();
	}

	[Fact]
	public void SignedOutAlertsSignInShowsLeaderboardsAndAchievementsAndSignOutIsSaved() {
		LoadMainMenu();
		dfButton signin = GameObject.Find("ButtonSigninGoogle").GetComponent<dfButton>();
		dfPanel alert = GameObject.Find("PanelAlert").GetComponent<dfPanel>();
		// The red sprite marks the signed-out state and the white one the signed-in state.
		Assert.Equal("Red-signin-Medium-base-44dp", signin.BackgroundSprite);
		foreach (string button in new[] { "ButtonRankingGoogle", "ButtonAchievements" }) {
			Click(button);
			Assert.True(alert.IsVisible);
			Assert.Contains("please Sign In", GameObject.Find("LabelAlertText").GetComponent<dfLabel>().Text);
			Click("ButtonCloseAlert");
		}
		// While signed out, the clicks only raise the alert, and nothing starting with "Google
		// Play Games" is logged.
		Assert.DoesNotContain(StandIn.Log, line => line.StartsWith("Google Play Games"));

		Click("ButtonSigninGoogle");
		// One frame runs before the sprite is checked.
		StandIn.Step();
		Assert.Equal("White-signin-Medium-base-44dp", signin.BackgroundSprite);
		Click("ButtonRankingGoogle");
		Click("ButtonAchievements");
		Assert.False(alert.IsVisible);
		Assert.Contains(StandIn.Log, line => line.StartsWith("Google Play Games leaderboards"));
		Assert.Contains(StandIn.Log, line => line.StartsWith("Google Play Games achievements"));

		// Saved while signed in; signing out saves the flag off.
		ManagerPlayerPrefs.getInstance().SaveData();
		Click("ButtonSigninGoogle");
		Assert.Equal("Red-signin-Medium-base-44dp", signin.BackgroundSprite);
		// After the restart the saved flag reads 0 because the last save followed the sign-out.
		Restart();
		Assert.Equal(0, GameDataCloud.getInstance().getSigninGoogle());
	}

	// Off Android the buttons call the web page's scripts (web player only) and there is no sign-in.
	[Fact]
	public void OffAndroidTheWebPlayerCallsThePageAndOthersDoNothing() {
		StandIn.Platform = RuntimePlatform.WindowsWebPlayer;
		LoadMainMenu();
		Click("ButtonRankingGoogle");
		Click("ButtonAchievements");
		Click("ButtonSigninGoogle");
		StandIn.Step();
		// On the web player the two show buttons make exactly these calls, in this order, and the
		// sign-in button adds none.
		Assert.Equal(new[] { "showLeaderboards", "showAchievements" }, StandIn.ExternalCalls);
		Assert.False(CallJava.signin_google);

		// The platform changes without reloading the scene; the count stays at 2 and no alert
		// appears.
		StandIn.Platform = RuntimePlatform.WindowsPlayer;
		Click("ButtonRankingGoogle");
		Click("ButtonAchievements");
		Assert.Equal(2, StandIn.ExternalCalls.Count);
		Assert.False(GameObject.Find("PanelAlert").GetComponent<dfPanel>().IsVisible);
	}

	// The kills that the level's enemies counted as they died, all of them (level 1 has three): Levels sees the win.
	static void KillAll(int corvettes, int destroyers) {
		GameController level = GameController.getInstance();
		level.setTotalenemy1deathaircraft(corvettes);
		level.setTotalenemy3deathaircraft(destroyers);
		// The total must equal the sum. KillAll(2, 1) gives 3, which is every enemy of level 1.
		level.setEnemytotaldeath(corvettes + destroyers);
		StandIn.Step(2);
	}

	[Fact]
	public void ALevelsEndSendsTheKillsAsAchievementStepsOnceAndOnlyWhenSignedIn() {
		// Signing in before Scene1 loads means the level ends while signed in.
		callJava.SendSignin();
		StandIn.LoadScene("Scene1");
		StandIn.Step();
		KillAll(2, 1);
		Assert.True(GameController.getInstance().getisWin());
		// Worked example: 2 corvettes give 2 steps to both the Bronze and the Gold corvette
		// achievements, and 1 destroyer gives 1 step to Destroyer Gold. No battleship died, so
		// that key is never added.
		Assert.Equal(2, callJava.achievementSteps[CallJava.vkey_achievementenemylv1CorvetteBronze]);
		Assert.Equal(2, callJava.achievementSteps[CallJava.vkey_achievementenemylv1CorvetteGold]);
		Assert.Equal(1, callJava.achievementSteps[CallJava.vkey_achievementenemylv1DestroyerGold]);
		Assert.False(callJava.achievementSteps.ContainsKey(CallJava.vkey_achievementenemylv1BattleshipBronze));
		// After ten more frames the count is still 2, so the steps are sent once per level end and
		// not on every frame.
		StandIn.Step(10);
		Assert.Equal(2, callJava.achievementSteps[CallJava.vkey_achievementenemylv1CorvetteBronze]);

		callJava.SendSignout();
		StandIn.LoadScene("Scene1");
		StandIn.Step();
		KillAll(3, 0);
		Assert.True(GameController.getInstance().getisWin());
		// The second win, with 3 corvettes, happens while signed out and leaves the recorded count
		// at 2.
		Assert.Equal(2, callJava.achievementSteps[CallJava.vkey_achievementenemylv1CorvetteBronze]);
	}
}
