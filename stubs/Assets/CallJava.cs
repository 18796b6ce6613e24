// Stand-in for the Android side of the game: the Java plugin for Google Play Games sign-in, leaderboards, achievements
// and quick-match multiplayer. Sign-in always succeeds; a quick match finds a rival after MatchSearchSeconds once the
// multiplayer scene's Levels is there, and lasts MatchSeconds; the rival scores nothing.
using System.Collections.Generic;
using UnityEngine;

public class CallJava : MonoBehaviour {
	public static bool signin_google;

	public const string vkey_leaderboardBestMultiPlayer = "leaderboardBestMultiPlayer";
	public const string vkey_achievementenemylv1CorvetteBronze = "achievementenemylv1CorvetteBronze";
	public const string vkey_achievementenemylv1CorvetteGold = "achievementenemylv1CorvetteGold";
	public const string vkey_achievementenemylv1BattleshipBronze = "achievementenemylv1BattleshipBronze";
	public const string vkey_achievementenemylv1BattleshipGold = "achievementenemylv1BattleshipGold";
	public const string vkey_achievementenemylv1DestroyerBronze = "achievementenemylv1DestroyerBronze";
	public const string vkey_achievementenemylv1DestroyerGold = "achievementenemylv1DestroyerGold";

	public const int MatchSearchSeconds = 2;
	public const int MatchSeconds = 120;

	public Dictionary<string, long> leaderboards = new Dictionary<string, long>();
	public Dictionary<string, int> achievementSteps = new Dictionary<string, int>();
	public string pointsSentToRival;

	private bool matchRequested;
	private float matchStart;

	public void SendSignin() {
		signin_google = true;
		GameDataCloud.getInstance().setSigninGoogle(1);
	}

	public void SendSignout() {
		signin_google = false;
	}

	public void SendShowLeaderboards() {
		List<string> rows = new List<string>();
		foreach (KeyValuePair<string, long> board in leaderboards) {
			rows.Add(board.Key + " " + board.Value);
		}
		Debug.Log("Google Play Games leaderboards: " + string.Join(", ", rows));
	}

	public void SendShowArchivement() {
		List<string> rows = new List<string>();
		foreach (KeyValuePair<string, int> achievement in achievementSteps) {
			rows.Add(achievement.Key + " " + achievement.Value + " steps");
		}
		Debug.Log("Google Play Games achievements: " + string.Join(", ", rows));
	}

	public void SendDataLeaderboards(string key, string value) {
		long score = long.Parse(value);
		if (!leaderboards.ContainsKey(key) || leaderboards[key] < score) {
			leaderboards[key] = score;
		}
	}

	public void SendDataIncrementArchivement(string key, string steps) {
		achievementSteps[key] = (achievementSteps.ContainsKey(key) ? achievementSteps[key] : 0) + int.Parse(steps);
	}

	public void SendMultiplayerQuickGameStart() {
		ClearMatch();
		pointsSentToRival = null;
		GameMultiplayer.getInstance().getPlayerOwnerUser().setPlayer_score(0);
		matchRequested = true;
		matchStart = Time.time;
	}

	public void SendMultiplayerQuickGameDataUserPoint(string points) {
		pointsSentToRival = points;
	}

	public void SendMultiplayerQuickGameCancel() {
		ClearMatch();
	}

	private void ClearMatch() {
		matchRequested = false;
		GameMultiplayer match = GameMultiplayer.getInstance();
		match.setGCMultiplayer(false);
		match.setGCMultiplayerFinish(false);
		match.setGCMultiplayerTime(0);
		match.setPlayerRival(new ObjectPlayer(null, null, 0));
	}

	void Update() {
		GameMultiplayer match = GameMultiplayer.getInstance();
		// Whole seconds since the request or the connection (a little slack for the frames' rounding).
		int seconds = (int)(Time.time - matchStart + 0.001f);
		if (matchRequested) {
			GameObject gui = GameObject.Find("GUI");
			Levels levels = gui != null ? gui.GetComponent<Levels>() : null;
			if (seconds >= MatchSearchSeconds && Application.loadedLevelName == "SceneGameMultiplayer" && levels != null) {
				matchRequested = false;
				matchStart = Time.time;
				match.setPlayerRival(new ObjectPlayer("rival", "Rival", 0));
				match.setGCMultiplayerTime(MatchSeconds);
				match.setGCMultiplayer(true);
				levels.StartMultiplayerEnemies();
			}
		} else if (match.getGCMultiplayer() && !match.getGCMultiplayerFinish()) {
			match.setGCMultiplayerTime(Mathf.Max(MatchSeconds - seconds, 0));
			if (match.getGCMultiplayerTime() == 0) {
				match.setGCMultiplayerFinish(true);
			}
		}
	}
}
