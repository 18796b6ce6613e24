using System;
using System.IO;
using System.Linq;
using System.Reflection;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Each test starts in a new world: the engine stand-in reset, the game's singletons and static flags
// cleared, an empty PlayerPrefs file. A script exception logged during the test fails it.
public abstract class World : IDisposable {
	protected readonly string prefs = Path.GetTempFileName();

	protected World() {
		StandIn.PrefsPath = prefs;
		Restart();
	}

	// A new start of the game with the same saved data: the static state of the game is new.
	protected static void Restart() {
		StandIn.Reset();
		foreach (Type type in typeof(GameController).Assembly.GetTypes()) {
			FieldInfo instance = type.GetField("instance", BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic);
			if (instance != null && instance.FieldType == type) instance.SetValue(null, null);
		}
		CallJava.signin_google = false;
		CameraController.weapon = false;
		GameMenuInfo.ShowMenu = false;
		GameMenuInfoMultiplayer.ShowMenu = false;
		MainMenucopia.ScreenShowGameLevels = false;
		Levels.totalenemies = 0;
	}

	protected static string Drawn() {
		return string.Join("|", StandIn.Drawn.Where(d => d.Text != null).Select(d => d.Text));
	}

	public virtual void Dispose() {
		string error = StandIn.Log.FirstOrDefault(l => l.Contains("Exception"));
		File.Delete(prefs);
		Assert.Null(error);
	}
}
