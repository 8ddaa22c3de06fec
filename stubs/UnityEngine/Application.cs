// Plain stand-ins for Unity's Application, Time, Debug, PlayerPrefs, Resources and SystemInfo.
// Not Unity's code.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text.Json;

namespace UnityEngine {
	public enum RuntimePlatform { LinuxPlayer = 13, IPhonePlayer = 8, Android = 11 }

	public static class Application {
		// Neither Android nor iPhone, so the scripts take their mouse branch.
		public static RuntimePlatform platform { get { return RuntimePlatform.LinuxPlayer; } }

		// The folder of the game's data: its Resources folder ships with the program.
		public static string dataPath { get; set; } = Path.Combine(AppContext.BaseDirectory, "Assets");

		public static string persistentDataPath {
			get {
				string path = Path.Combine(AppContext.BaseDirectory, "persistent");
				Directory.CreateDirectory(path);
				return path;
			}
		}

		// Ends the host's loop.
		public static void Quit() { Engine.quit = true; }

		// Nothing is rendered: the shot is a blank image of the screen's size.
		public static void CaptureScreenshot(string filename) {
			byte[] png = new Texture2D(Screen.width, Screen.height, TextureFormat.RGB24, false).EncodeToPNG();
			File.WriteAllBytes(Path.Combine(persistentDataPath, filename), png);
		}
	}

	public static class Time {
		public static float time { get { return (float)Engine.now; } }
		public static float deltaTime { get { return Engine.frameTime; } }
		public static float fixedTime { get { return (float)Engine.now; } }
		public static float fixedDeltaTime { get { return Engine.frameTime; } }
	}

	public static class Debug {
		public static void Log(object message) { Console.WriteLine(message); }
		public static void LogWarning(object message) { Console.WriteLine("Warning: " + message); }
		public static void LogError(object message) { Console.WriteLine("Error: " + message); }
	}

	public static class SystemInfo {
		public static string deviceUniqueIdentifier { get { return Environment.MachineName; } }
	}

	// Kept in a JSON file: the path comes from PLAYERPREFS_FILE, else it lies next to the program.
	public static class PlayerPrefs {
		static Dictionary<string, string> values;

		public static string FilePath {
			get {
				string path = Environment.GetEnvironmentVariable("PLAYERPREFS_FILE");
				return string.IsNullOrEmpty(path) ? Path.Combine(AppContext.BaseDirectory, "playerprefs.json") : path;
			}
		}

		static Dictionary<string, string> all {
			get {
				if (values == null) {
					values = File.Exists(FilePath)
						? JsonSerializer.Deserialize<Dictionary<string, string>>(File.ReadAllText(FilePath))
						: new Dictionary<string, string>();
				}
				return values;
			}
		}

		internal static void unload() { values = null; }

		static void save() { File.WriteAllText(FilePath, JsonSerializer.Serialize(all, new JsonSerializerOptions { WriteIndented = true })); }

		// Each value is stored with its type: i, f or s before the colon.
		static void set(string key, char type, string value) {
			all[key] = type + ":" + value;
			save();
		}

		static string get(string key, char type) {
			string v;
			return all.TryGetValue(key, out v) && v[0] == type ? v.Substring(2) : null;
		}

		public static void SetInt(string key, int value) { set(key, 'i', value.ToString(CultureInfo.InvariantCulture)); }
		public static void SetFloat(string key, float value) { set(key, 'f', value.ToString("R", CultureInfo.InvariantCulture)); }
		public static void SetString(string key, string value) { set(key, 's', value); }

		public static int GetInt(string key, int defaultValue = 0) {
			string v = get(key, 'i');
			return v == null ? defaultValue : int.Parse(v, CultureInfo.InvariantCulture);
		}

		public static float GetFloat(string key, float defaultValue = 0) {
			string v = get(key, 'f');
			return v == null ? defaultValue : float.Parse(v, CultureInfo.InvariantCulture);
		}

		public static string GetString(string key, string defaultValue = "") {
			return get(key, 's') ?? defaultValue;
		}

		public static bool HasKey(string key) { return all.ContainsKey(key); }

		public static void DeleteAll() {
			all.Clear();
			save();
		}
	}

	public class TextAsset : Object {
		public string text;
	}

	// Reads text files under dataPath/Resources (a missing one is null); missing art or sound is a
	// blank placeholder of the asked type, named after its path.
	public static class Resources {
		public static Object Load(string path) { return Load(path, typeof(Object)); }

		public static Object Load(string path, Type type) {
			string dir = Path.GetDirectoryName(Path.Combine(Application.dataPath, "Resources", path));
			string file = Directory.Exists(dir)
				? Directory.GetFiles(dir, Path.GetFileName(path) + ".*").FirstOrDefault()
				: null;
			if (file != null && type.IsAssignableFrom(typeof(TextAsset))) {
				return new TextAsset { name = Path.GetFileName(path), text = File.ReadAllText(file) };
			}
			if (type == typeof(TextAsset)) return null;
			Object blank = (Object)Activator.CreateInstance(type, true);
			blank.name = path;
			return blank;
		}
	}
}
