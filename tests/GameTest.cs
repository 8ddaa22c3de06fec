using System;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

// Statics live on in one process, so the tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Each test starts the game as the program does, from a fresh scene and a fresh save, and reads
/// what it prints.
/// </summary>
public abstract class GameTest : IDisposable {
	readonly TextWriter console = Console.Out;
	readonly StringWriter printed = new StringWriter();

	protected GameTest() {
		Environment.SetEnvironmentVariable("PLAYERPREFS_FILE", Path.Combine(Path.GetTempPath(), "game-tests-prefs.json"));
		Console.SetOut(printed);
		UnityEngine.Random.InitState(7);
		Scene.Start(true);
	}

	public void Dispose() { Console.SetOut(console); }

	protected string Printed { get { return printed.ToString(); } }

	protected static string Do(params string[] commands) {
		string shown = "";
		foreach (string c in commands) shown += Host.Execute(c);
		return shown;
	}

	protected static Service Service { get { return Service.getInstance(); } }

	protected static int Count(string itemId) { return Service.p_getItemCount(itemId); }

	protected static T Find<T>() where T : Component {
		return Engine.Objects().Where(go => go.activeInHierarchy).Select(go => go.GetComponent<T>()).FirstOrDefault(c => c != null);
	}

	protected static GameObject Named(string name) {
		return Engine.Objects().FirstOrDefault(go => go.activeInHierarchy && go.name == name);
	}

	protected static T[] FindAll<T>() where T : Component {
		return Engine.Objects().Where(go => go.activeInHierarchy).Select(go => go.GetComponent<T>()).Where(c => c != null).ToArray();
	}

	// Keeps a two-field round going for the time given or until it ends: the runners can't run out
	// of lives, and climb as fast as they land.
	protected static void KeepClimbing(float seconds) {
		Service.game_getDataGaming().blood = 99;
		for (float t = 0; t < seconds && GameManager.Instance.gameState == GameManager.GameState.Playing; t += 0.2f) {
			Do("tap 1", "tap 2", "run 0.2");
		}
	}

	// Takes the free P_101 pack (five lives) and opens the mode panel.
	protected static void TakeGiftAndOpenModes() { Do("click btn_GetGift", "click btn_Start", "run 0.1"); }

	// Taps each field's runner up the guide floors (four jumps) until the round starts on Guide_F_Go.
	protected static void ClimbGuideFloors(int fields, int jumps = 4) {
		for (int i = 0; i < jumps; i++) {
			for (int f = 1; f <= fields; f++) Do("tap " + f, "run 0.3");
		}
	}
}
