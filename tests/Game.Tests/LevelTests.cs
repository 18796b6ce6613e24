using System.Linq;
using UnityEngine;
using Xunit;

// Job 3: level 1 in Scene1 of examples/Play: Levels, the HUD, the pause menu and the end screens of GameMenuInfo.
public class LevelTests : World {
	static GameController game { get { return GameController.getInstance(); } }
	static GameObject Player { get { return GameObject.FindWithTag("PlayerAircraft"); } }
	static GameObject[] Enemies { get { return GameObject.FindGameObjectsWithTag("enemy"); } }

	static void StartLevel() {
		Scenes.Register();
		StandIn.LoadScene("Scene1");
		StandIn.Step();
	}

	// Puts the enemy 40 m ahead of the player, flying away, and fires the minigun three times: two hits take its
	// life, the third sends it down; it counts as dead when it has fallen for 10 s.
	static void ShootDown(GameObject enemy) {
		Transform player = Player.transform;
		enemy.transform.position = player.position + player.forward * 40;
		enemy.transform.rotation = player.rotation;
		for (int i = 0; i < 3; i++) {
			StandIn.Press(KeyCode.Space);
			StandIn.Run(0.1f);
		}
		StandIn.Run(0.2f);
		Assert.NotNull(enemy.GetComponent<Rigidbody>());
	}

	// The aircraft crashes into the sea.
	static void Crash() {
		Player.transform.position = new Vector3(0, -1, 0);
		StandIn.Step(2);
	}

	[Fact]
	public void PlayerShootsDownEveryEnemyAndWins() {
		StartLevel();
		Assert.True(Vector3.Distance(new Vector3(0, 100, 0), Player.transform.position) < 0.1f);
		Assert.Contains("Score: 0|Enemies: 3", Drawn());
		Assert.Equal(100f, game.getPlayerlife());
		StandIn.Run(4.8f);
		Assert.Empty(Enemies);
		StandIn.Run(0.2f);
		Assert.Equal(2, Enemies.Length);
		// An enemy shot hits the player: the life bar shortens.
		Texture bar = GameObject.Find("GUI").GetComponent<GameMenuInfo>().fgImage;
		Assert.Equal(1152f, StandIn.Drawn.First(d => d.Text == bar.name).Rect.width);
		Object.Instantiate(Enemies[0].GetComponent<EnemyAiAircraft>().gmissile, Player.transform.position, Quaternion.identity);
		StandIn.Step(2);
		Assert.Equal(95f, game.getPlayerlife());
		Assert.Equal(1094.4f, StandIn.Drawn.First(d => d.Text == bar.name).Rect.width, 1);

		ShootDown(Enemies[0]);
		Assert.Contains("Score: 100|Enemies: 3", Drawn());
		StandIn.Run(10);
		Assert.Equal(1, game.getEnemytotaldeath());
		Assert.Contains("Enemies: 2", Drawn());
		// The freed slot gets the third enemy.
		Assert.Equal(2, Enemies.Length);
		foreach (GameObject enemy in Enemies) ShootDown(enemy);
		StandIn.Run(10);
		Assert.True(game.getisWin());
		Assert.Contains("YOU WIN!\nCredits earned: 1000", Drawn());
		StandIn.MouseDown(new Vector2(900, 800));
		Assert.Equal("SceneMainv2", Application.loadedLevelName);
		StartsClean();

		Restart();
		GameDataCloud data = GameDataCloud.getInstance();
		Assert.Equal(1000, data.getCredits());
		Assert.Equal(2, data.getLevel());
		Assert.Equal(300, data.getScore());
		Assert.Equal(3, data.getTotalenemy1deathaircraft());
	}

	// Escape or the HUD's Menu button pause the game; Back goes on, Exit (or Escape again) leaves for the main menu,
	// and the game runs again there.
	[Fact]
	public void PauseMenuStopsTimeAndLeaves() {
		StartLevel();
		StandIn.Press(KeyCode.Escape);
		Assert.Equal(0f, Time.timeScale);
		Assert.Contains("Menu|Exit|Back", Drawn());
		Vector3 position = Player.transform.position;
		StandIn.Run(1);
		Assert.Equal(position, Player.transform.position);
		Assert.True(StandIn.ClickButton("Back"));
		Assert.Equal(1f, Time.timeScale);
		StandIn.Step();
		Assert.DoesNotContain("Exit", Drawn());
		Assert.True(StandIn.ClickButton("Menu"));
		Assert.Equal(0f, Time.timeScale);
		Assert.True(StandIn.ClickButton("Exit"));
		Assert.Equal("SceneMainv2", Application.loadedLevelName);
		Assert.Equal(1f, Time.timeScale);

		StandIn.LoadScene("Scene1");
		StandIn.Press(KeyCode.Escape);
		StandIn.Press(KeyCode.Escape);
		Assert.Equal("SceneMainv2", Application.loadedLevelName);
		Assert.Equal(1f, Time.timeScale);
		Assert.False(GameMenuInfo.ShowMenu);
	}

	// Game over: no pause any more; Try Again reloads the level anew, Menu goes back to the main menu.
	[Fact]
	public void GameOverTriesAgainOrGoesBackToTheMenu() {
		StartLevel();
		game.setScore(150);
		Crash();
		Assert.True(game.getGameOver());
		Assert.Contains("Game Over|Menu|Try Again!", Drawn());
		StandIn.ClickButton("Menu");
		Assert.Equal(1f, Time.timeScale);
		Assert.Equal(150, GameDataCloud.getInstance().getScore());
		Assert.Equal(0, GameDataCloud.getInstance().getCredits());

		GameObject level = GameObject.Find("GUI");
		StandIn.MouseDown(new Vector2(100, 800));
		StandIn.Step();
		Assert.Equal("Scene1", Application.loadedLevelName);
		Assert.True(level == null);
		Assert.False(game.getGameOver());
		Assert.Contains("Score: 0|Enemies: 3", Drawn());

		Crash();
		StandIn.MouseDown(new Vector2(1700, 800));
		Assert.Equal("SceneMainv2", Application.loadedLevelName);
		Assert.Equal(150, GameDataCloud.getInstance().getScore());
	}

	// Winning a level played before unlocks no other; Escape opens no pause menu over the end screen.
	[Fact]
	public void AReplayedLevelUnlocksNothingAndTheEndScreenDoesNotPause() {
		GameDataCloud.getInstance().setLevel(3);
		StartLevel();
		game.setisWin(true);
		StandIn.Press(KeyCode.Escape);
		Assert.Equal(1f, Time.timeScale);
		Assert.DoesNotContain("Exit", Drawn());
		Assert.Equal(1000, GameDataCloud.getInstance().getCredits());
		Assert.Equal(3, GameDataCloud.getInstance().getLevel());
	}

	// Leaving a level, lost (its Menu) or by the pause menu's Exit, leaves the next start with its controls and no score.
	[Fact]
	public void LeavingALevelLeavesTheNextStartClean() {
		StartLevel();
		game.setScore(150);
		Crash();
		StandIn.MouseDown(new Vector2(1700, 800));
		Assert.Equal("SceneMainv2", Application.loadedLevelName);
		StartsClean();
		game.setScore(100);
		StandIn.Press(KeyCode.Escape);
		Assert.True(StandIn.ClickButton("Exit"));
		StartsClean();
		Assert.Equal(150, GameDataCloud.getInstance().getScore());
	}

	static void StartsClean() {
		StandIn.LoadScene("Scene1");
		StandIn.Step(2);
		Assert.Contains("Score: 0|", Drawn());
		Assert.Contains("ButtonShoot", Drawn());
	}
}
