/*
 * Exercises the nickname, the ranking list and the end-of-level score over real HTTP. Each test
 * instance starts its own RankingServer and puts its URL in RANKING_URL; Dispose stops the server
 * and clears the variable. Tests click menu objects and advance frames, then use Until to wait for
 * the asynchronous answers. They read the server's rows with Get or seed them with Post, and use
 * Restart to see what GameDataCloud kept.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net.Http;
using System.Threading;
using UnityEngine;
using Xunit;

// Job 10: the online ranking (nickname, ranking list, the score put at a level's end) against the ranking
// service's stand-in, started here on a free loopback port.
public class RankingTests : World {
	/// <summary>
	/// One HttpClient is shared by every test, while xUnit builds a new instance, and so a new
	/// server, for each test method.
	/// </summary>
	static readonly HttpClient client = new HttpClient();
	readonly RankingServer server = new RankingServer();

	public RankingTests() {
		server.Start(0);
		// The variable is set after Start so that the URL carries the port the server actually
		// bound.
		Environment.SetEnvironmentVariable("RANKING_URL", server.Url);
	}

	/// <summary>
	/// The server is stopped and the variable cleared before the base class tears down the scene.
	/// </summary>
	public override void Dispose() {
		server.Stop();
		Environment.SetEnvironmentVariable("RANKING_URL", null);
		base.Dispose();
	}

	static GameObject Go(string name) { return StandIn.Objects.First(g => g.name == name); }
	static dfButton Button(string name) { return Go(name).GetComponent<dfButton>(); }
	static string Text(GameObject go) { return go.GetComponent<dfLabel>().Text; }

	// Runs frames until the answer has come (real HTTP on loopback), with a generous cap.
	static void Until(Func<bool> done) {
		// The cap is up to 3000 frames with a 5 ms sleep each, about 15 seconds of waiting. The
		// final Assert turns a timeout into a failed test rather than a silent pass.
		for (int i = 0; i < 3000 && !done(); i++) {
			StandIn.Step();
			Thread.Sleep(5);
		}
		Assert.True(done());
	}

	static void Menu() {
		Scenes.Register();
		StandIn.LoadScene("SceneMainv2");
		StandIn.Step();
	}

	/// <summary>
	/// Blocks on the request. The body holds one line per row of name, platform and the ordered
	/// value, separated by tabs, for example "Ace\tWindowsPlayer\t0\n".
	/// </summary>
	string Get(string order) {
		return client.GetStringAsync(server.Url + "ranking?order=" + order).Result;
	}

	void Post(string name, string platform, int score, int f18) {
		Dictionary<string, string> form = new Dictionary<string, string> { { "name", name }, { "platform", platform }, { "score", "" + score }, { "f18", "" + f18 } };
		// EnsureSuccessStatusCode throws on an unsuccessful status, so a failed seed fails the
		// test at once.
		client.PostAsync(server.Url + "ranking", new FormUrlEncodedContent(form)).Result.EnsureSuccessStatusCode();
	}

	[Fact]
	public void NicknameIsPostedAndAWonLevelPutsTheScore() {
		Menu();
		GameObject panel = Go("PanelIntroduceNickName");
		Go("TextboxNickName").GetComponent<dfTextbox>().Text = "Ace";
		StandIn.Click(Go("ButtonOkNickName"));
		// While the request is in flight, both nickname buttons hide and the loading object shows.
		Assert.False(Button("ButtonOkNickName").IsVisible);
		Assert.False(Button("ButtonLaterNickName").IsVisible);
		Assert.True(Go("LoadingNickName").activeSelf);
		Until(() => !panel.activeSelf);
		Assert.True(Go("PanelMainGroup").GetComponent<dfPanel>().IsEnabled);
		Assert.False(Go("LoadingNickName").activeSelf);
		// The new player appears with platform WindowsPlayer and a score of 0.
		Assert.Equal("Ace\tWindowsPlayer\t0\n", Get("score"));

		// After Restart the name and a non-empty ranking id are still there, read back from
		// GameDataCloud.
		Restart();
		Assert.Equal("Ace", GameDataCloud.getInstance().getName());
		Assert.NotEqual("", GameDataCloud.getInstance().getUuidplayerranking());
		// the win screen of a level (GameMenuInfo) puts the new score and kills
		Scenes.Register();
		GameController.getInstance().setGamelevelselected(1);
		StandIn.LoadScene("Scene1");
		StandIn.Step();
		GameController.getInstance().setScore(700);
		GameController.getInstance().setTotalenemy1deathaircraft(3);
		// Setting the win flag after the score and kill count has the level's win screen send both
		// values; the score row reaches 700 and the f18 order shows 3.
		GameController.getInstance().setisWin(true);
		Until(() => Get("score") == "Ace\tWindowsPlayer\t700\n");
		Assert.Equal("Ace\tWindowsPlayer\t3\n", Get("f18"));
	}

	[Fact]
	public void NicknameEmptyOrServiceDownShowsTheAlert() {
		Menu();
		// An empty nickname raises the alert without any request, since the loading object never
		// shows.
		StandIn.Click(Go("ButtonOkNickName"));
		Assert.True(Go("PanelAlert").GetComponent<dfPanel>().IsVisible);
		Assert.Equal("Enter your NickName", Text(Go("LabelAlertText")));
		Assert.False(Go("LoadingNickName").activeSelf);

		// The alert is hidden again after the server stops, so that seeing it again proves it came
		// from the failed request.
		server.Stop();
		Go("TextboxNickName").GetComponent<dfTextbox>().Text = "Ace";
		Go("PanelAlert").GetComponent<dfPanel>().IsVisible = false;
		StandIn.Click(Go("ButtonOkNickName"));
		Assert.False(Button("ButtonOkNickName").IsVisible);
		Until(() => Button("ButtonOkNickName").IsVisible);
		Assert.True(Button("ButtonLaterNickName").IsVisible);
		Assert.Equal("Please, Check the internet connection, and Try again!", Text(Go("LabelAlertText")));
		Assert.True(Go("PanelAlert").GetComponent<dfPanel>().IsVisible);
		Assert.True(Go("PanelIntroduceNickName").activeSelf);
		Assert.False(Go("PanelMainGroup").GetComponent<dfPanel>().IsEnabled);
		// A failed attempt leaves the panel open, the main group disabled and the ranking id
		// empty.
		Assert.Equal("", GameDataCloud.getInstance().getUuidplayerranking());
	}

	[Fact]
	public void RankingListShowsTheChosenCategoryAndKeepsItsRowsOnFailure() {
		// The rows are seeded in falling score order, 500 down to 100, with f18 values 1, 9, 8, 7
		// and 6.
		Post("Ann", "Android", 500, 1);
		Post("Bob", "WP8Player", 400, 9);
		Post("Cid", "WindowsPlayer", 300, 8);
		Post("Dan", "Android", 200, 7);
		Post("Eve", "OSXWebPlayer", 100, 6);
		GameDataCloud.getInstance().setName("Me");
		GameDataCloud.getInstance().setTotalenemy1deathaircraft(4);
		Menu();
		GameObject search = Go("ButtonSearchRanking");
		Transform rows = Go("ScrollPanelRanking").transform;
		// Joins the text of the named label from each row child, in the rows' own order.
		string Column(string label) {
			return string.Join(",", rows.Cast<Transform>().Select(r => Text(r.Find(label).gameObject)));
		}
		StandIn.Click(Go("ButtonRanking"));
		StandIn.Step();
		Until(() => search.GetComponent<dfButton>().IsVisible);
		Assert.Equal("Ann,Bob,Cid,Dan,Eve", Column("LabelRankingRowName"));

		// Choosing the f18 category and searching hides the search button and shows the player's
		// own name and f18 count, 4, before any answer arrives.
		Go("DropdownRanking").GetComponent<dfDropdown>().SelectedIndex = (int)MenuRankingController.ActionButton.searchdestroyf18;
		StandIn.Click(search);
		Assert.False(search.GetComponent<dfButton>().IsVisible);
		Assert.True(Go("SpriteLoadingRanking").activeSelf);
		Assert.Equal("Me", Text(Go("LabelNameRanking")));
		Assert.Equal("4", Text(Go("LabelScoreRanking")));
		Until(() => search.GetComponent<dfButton>().IsVisible);
		Assert.False(Go("SpriteLoadingRanking").activeSelf);
		// The f18 order puts Bob's 9 first and Ann's 1 last.
		Assert.Equal("Bob,Cid,Dan,Eve,Ann", Column("LabelRankingRowName"));
		Assert.Equal("9,8,7,6,1", Column("LabelRankingRowScore"));
		// The first three rows carry medals instead of a number, so only positions 4 and 5 are
		// written.
		Assert.Equal(",,,4,5", Column("LabelRankingPosition"));
		// The platforms are shown by display name: WP8Player becomes Windows Phone, and both
		// WindowsPlayer and OSXWebPlayer become Web.
		Assert.Equal("Windows Phone,Web,Android,Web,Android", Column("LabelRankingRowPlatform"));
		// Medal sprite tsN is visible on row N only.
		for (int medal = 1; medal <= 3; medal++)
			Assert.Equal(Enumerable.Range(0, 5).Select(i => i == medal - 1), rows.Cast<Transform>().Select(r => r.Find("ts" + medal).GetComponent<dfTextureSprite>().IsVisible));

		// When the search fails with the server down, the loading sprite clears and the earlier
		// rows stay in place.
		server.Stop();
		StandIn.Click(search);
		Until(() => search.GetComponent<dfButton>().IsVisible);
		Assert.False(Go("SpriteLoadingRanking").activeSelf);
		Assert.Equal("Bob,Cid,Dan,Eve,Ann", Column("LabelRankingRowName"));
	}
}
