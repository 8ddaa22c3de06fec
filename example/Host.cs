using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text;
using System.Text.Json;
using UnityEngine;

/// <summary>
/// The typed commands of the start, one per line: run S, tap N, click NAME, key escape, show, prefs.
/// None of them pays, grants an item or edits the save: they only feed input and read the screen.
/// </summary>
public static class Host {
	public const string Help = "commands: run S | tap N | click NAME | key escape | show | prefs";

	public static string Execute(string line) {
		string[] words = line.Trim().Split(' ', 2, StringSplitOptions.RemoveEmptyEntries);
		if (words.Length == 0 || words[0].StartsWith("#")) return "";
		string arg = words.Length > 1 ? words[1].Trim() : "";
		switch (words[0]) {
			case "run":
				Engine.Run(float.Parse(arg, CultureInfo.InvariantCulture));
				return "";
			case "tap":
				return Tap(int.Parse(arg)) ? "" : "no play field " + arg;
			case "click":
				return Click(arg);
			case "key":
				if (arg != "escape") return "only: key escape";
				Engine.Key(KeyCode.Escape);
				Engine.Step();
				return "";
			case "show":
				return Show();
			case "prefs":
				return Prefs();
			default:
				return Help;
		}
	}

	static Game[] fields() {
		return Engine.Objects().Where(go => go.activeInHierarchy).Select(go => go.GetComponent<Game>())
			.Where(g => g != null).OrderBy(g => g.transform.position.x).ToArray();
	}

	// A left click in the middle of play field n (1 is the leftmost), for one frame.
	public static bool Tap(int n) {
		Game[] games = fields();
		if (n < 1 || n > games.Length) return false;
		Camera cam = Camera.main;
		Engine.Click(cam.WorldToScreenPoint(new Vector3(games[n - 1].transform.position.x, cam.transform.position.y, 0)));
		Engine.Step();
		return true;
	}

	static string path(Transform t) {
		return t.parent == null ? t.name : path(t.parent) + "/" + t.name;
	}

	// The OnClick message to the active object of that name or path (a hidden window's buttons,
	// whose colliders are off, take none); else a click on the GUI button with that text.
	public static string Click(string name) {
		List<GameObject> found = Engine.Objects().Where(go => go.activeInHierarchy
			&& (go.name == name || path(go.transform).EndsWith("/" + name))).ToList();
		if (found.Count > 1) return "which one? " + string.Join(", ", found.Select(go => path(go.transform)));
		if (found.Count == 1) {
			Collider c = found[0].GetComponent<Collider>();
			if (c != null && !c.enabled) return name + " takes no clicks now";
			found[0].SendMessage("OnClick");
		} else if (!Engine.ClickButton(name)) {
			return "nothing active named " + name;
		}
		Engine.Step();
		return "";
	}

	// What the screen shows: open windows, labels, play fields and the HUD.
	public static string Show() {
		StringBuilder s = new StringBuilder();
		GameObject[] live = Engine.Objects().Where(go => go.activeInHierarchy).ToArray();
		List<string> open = live.Where(go => go.GetComponent<Win_Base>() != null)
			.Select(go => go.name + (go.GetComponent<Win_Gift>() != null ? " (" + Win_Gift.w_payId + ")" : "")).ToList();
		if (live.Any(go => go.GetComponent<Win_Loading>() != null)) open.Add("Win_Loading");
		s.AppendLine("windows: " + string.Join(", ", open));
		foreach (GameObject w in live.Where(go => go.GetComponent<Win_Base>() != null)) {
			List<string> parts = new List<string>();
			foreach (Transform t in w.GetComponentsInChildren<Transform>().Skip(1)) {
				string name = path(t).Substring(path(w.transform).Length + 1);
				UILabel label = t.GetComponent<UILabel>();
				UICenterOnChild centre = t.GetComponent<UICenterOnChild>();
				if (label != null) {
					if (label.text.Length > 0) s.AppendLine("  " + w.name + "/" + name + ": " + label.text);
				} else {
					parts.Add(centre != null && centre.centeredObject != null ? name + " (centred: " + centre.centeredObject.name + ")" : name);
				}
			}
			s.AppendLine("  " + w.name + " shows: " + string.Join(", ", parts));
		}
		GameManager gm = GameManager.Instance;
		s.AppendLine(string.Format("game: {0}, {1}, {2}, top floor {3}", gm.gameState, Vo_GData.gameMode, Vo_GData.gameDifficulty, gm.GetTopLevel()));
		Game[] games = fields();
		for (int i = 0; i < games.Length; i++) s.AppendLine(string.Format("  field {0}: {1}", i + 1, field(games[i])));
		GameObject hud = live.FirstOrDefault(go => go.GetComponent<Win_Game>() != null);
		if (hud != null) {
			Win_Game w = hud.GetComponent<Win_Game>();
			GameObject[] slots = { w.go_Blood_d1, w.go_Blood_d2, w.go_Blood_d3, w.go_Blood_d4 };
			GameObject[] lives = { w.go_Blood1, w.go_Blood2, w.go_Blood3, w.go_Blood4 };
			GameObject[] gems = { w.go_gem1, w.go_gem2, w.go_gem3, w.go_gem4, w.go_gem5 };
			s.AppendLine(string.Format("  HUD: lives {0}/{1}, gems {2}/5", lives.Count(g => g.activeSelf), slots.Count(g => g.activeSelf), gems.Count(g => g.activeSelf)));
		}
		Transform bg = BgManager.Instance.transform;
		s.AppendLine(string.Format("  background: {0} pieces", bg.childCount - 1));
		iTween fade = live.Select(go => go.GetComponent<iTween>()).FirstOrDefault(t => t != null && t.name == "iTween Camera Fade");
		if (fade != null && fade.alpha > 0) s.AppendLine(string.Format("  camera fade {0:0.00}", fade.alpha));
		return s.ToString().TrimEnd();
	}

	// The runner: its state, the floor under its feet, its place; and the floors of its field.
	static string field(Game game) {
		Player p = game.GetComponentsInChildren<Player>().FirstOrDefault();
		Floor[] floors = game.GetComponentsInChildren<Floor>();
		int obstacles = game.obstacleSpawner.transform.childCount;
		string tower = string.Format("{0} floors ({1} .. {2}), {3} obstacles", floors.Length,
			floors.Length > 0 ? floors[0].name : "-", floors.Length > 0 ? floors[floors.Length - 1].name : "-", obstacles);
		if (p == null) return "no runner; " + tower;
		Vector3 pos = p.transform.position;
		float feet = pos.y - p.collider.size.y / 2;
		Floor under = floors.FirstOrDefault(f => Math.Abs(top(f.collider) - feet) < 0.05f);
		string on = under != null ? "on " + under.name + " " + under.GetFloorType() : "in the air";
		return string.Format("runner {0} {1}, {2} at {3}; {4}", p.id, p.GetState(), on, pos, tower);
	}

	static float top(BoxCollider2D c) {
		return c.transform.position.y + (c.offset.y + c.size.y / 2) * c.transform.lossyScale.y;
	}

	// The save, as the PlayerPrefs file holds it.
	public static string Prefs() {
		if (!File.Exists(PlayerPrefs.FilePath)) return "(no save)";
		Dictionary<string, string> all = JsonSerializer.Deserialize<Dictionary<string, string>>(File.ReadAllText(PlayerPrefs.FilePath));
		if (all.Count == 0) return "(empty save)";
		return string.Join("\n", all.OrderBy(p => p.Key, StringComparer.Ordinal).Select(p => "  " + p.Key + " = " + p.Value.Substring(2)));
	}
}
