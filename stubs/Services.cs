// Stand-in for the Unity engine's services that src/ calls: Time, Input, Application, PlayerPrefs, WWW,
// textures and sprites, Debug, Gizmos, AudioSource, Animator and Renderer. What a player would see or hear
// prints one line.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Net.Http;
using System.Text;

namespace UnityEngine {

	public static class Time {
		public static float timeScale = 1;
		public static float deltaTime { get; internal set; }
		public static float time { get; internal set; }
	}

	public enum TouchPhase { Began, Moved, Stationary, Ended }

	public enum KeyCode { None, Escape }

	public struct Touch {
		public TouchPhase phase;
		public Vector2 position;
	}

	// One finger and one key, as the host set them for this frame.
	public static class Input {
		internal static KeyCode sKey;
		internal static Touch? sTouch;

		public static int touchCount { get { return sTouch == null ? 0 : 1; } }
		/// <summary>
		/// The index is ignored and the one touch comes back, whereas Unity returns the touch at
		/// that index.
		/// </summary>
		public static Touch GetTouch(int index) { return sTouch.Value; }
		public static bool GetKeyDown(KeyCode key) { return key != KeyCode.None && key == sKey; }

		// A finger that has not ended stays down where it is.
		internal static void EndFrame() {
			sKey = KeyCode.None;
			if (sTouch != null) sTouch = sTouch.Value.phase == TouchPhase.Ended ? (Touch?)null : new Touch { phase = TouchPhase.Stationary, position = sTouch.Value.position };
		}
	}

	public static class Application {
		public static bool isPlaying = true;
		public static void LoadLevel(string name) { Engine.sLoad = name; }
		public static void OpenURL(string url) { Console.WriteLine("OpenURL: " + url); }
	}

	// Kept in a text file: PLAYERPREFS names it, else playerprefs.txt in the working directory.
	public static class PlayerPrefs {
		static Dictionary<string, string> sValues;

		static string FilePath { get { return Environment.GetEnvironmentVariable("PLAYERPREFS") ?? "playerprefs.txt"; } }

		static Dictionary<string, string> Values {
			get {
				if (sValues == null) {
					sValues = new Dictionary<string, string>();
					if (File.Exists(FilePath))
						foreach (var line in File.ReadAllLines(FilePath)) {
							int i = line.IndexOf('=');
							if (i > 0) sValues[line.Substring(0, i)] = line.Substring(i + 1);
						}
				}
				return sValues;
			}
		}

		static void Set(string key, string value) {
			Values[key] = value;
			// Every set rewrites the whole file at once, whereas Unity writes PlayerPrefs to disk
			// on PlayerPrefs.Save or on quit.
			File.WriteAllLines(FilePath, Values.Select(p => p.Key + "=" + p.Value));
		}

		public static int GetInt(string key) { return Values.TryGetValue(key, out var v) && int.TryParse(v, out var i) ? i : 0; }
		public static void SetInt(string key, int value) { Set(key, value.ToString(CultureInfo.InvariantCulture)); }
		public static float GetFloat(string key) { return Values.TryGetValue(key, out var v) && float.TryParse(v, NumberStyles.Float, CultureInfo.InvariantCulture, out var f) ? f : 0; }
		public static void SetFloat(string key, float value) { Set(key, value.ToString("R", CultureInfo.InvariantCulture)); }

		public static void DeleteAll() {
			Values.Clear();
			File.WriteAllText(FilePath, "");
		}
	}

	// Fetches http(s) and file:// at once; error is null on success, the reason otherwise.
	public class WWW : IDisposable {
		static readonly HttpClient sClient = new HttpClient { Timeout = TimeSpan.FromSeconds(10) };

		public byte[] bytes = new byte[0];
		public string error;

		/// <summary>
		/// The fetch blocks the constructor until it is done, unlike Unity's WWW, which downloads
		/// in the background and reports isDone.
		/// </summary>
		public WWW(string url) {
			try {
				if (url.StartsWith("file://")) {
					bytes = File.ReadAllBytes(new Uri(url).LocalPath);
					return;
				}
				var response = sClient.GetAsync(url).Result;
				bytes = response.Content.ReadAsByteArrayAsync().Result;
				if (!response.IsSuccessStatusCode) error = (int)response.StatusCode + " " + response.ReasonPhrase;
			}
			catch (Exception e) {
				error = (e.InnerException ?? e).Message;
			}
		}

		public string text { get { return Encoding.UTF8.GetString(bytes); } }

		// Width and height from a PNG's header; 0 by 0 for anything else.
		public Texture2D texture {
			get {
				bool png = bytes.Length >= 24 && bytes[1] == 'P' && bytes[2] == 'N' && bytes[3] == 'G';
				return png ? new Texture2D(BigEndian(16), BigEndian(20)) : new Texture2D(0, 0);
			}
		}

		int BigEndian(int at) { return bytes[at] << 24 | bytes[at + 1] << 16 | bytes[at + 2] << 8 | bytes[at + 3]; }

		public void Dispose() { }
	}

	public class Texture2D : Object {
		public int width, height;
		public Texture2D(int width, int height) { this.width = width; this.height = height; }
	}

	public class Sprite : Object {
		public Texture2D texture;

		/// <summary>
		/// The rect and pivot are ignored here, whereas Unity cuts the sprite from that rectangle
		/// of the texture around that pivot.
		/// </summary>
		public static Sprite Create(Texture2D texture, Rect rect, Vector2 pivot) {
			return new Sprite { texture = texture, name = texture.width + "x" + texture.height };
		}
	}

	public static class Debug {
		// One line: control characters print as dots.
		public static void Log(object message) { Console.WriteLine("log: " + new string((message + "").Select(c => char.IsControl(c) ? '.' : c).ToArray())); }
	}

	public static class Gizmos {
		public static Color color;
		public static void DrawSphere(Vector3 center, float radius) { Console.WriteLine("gizmo: sphere " + center + " " + radius + " " + color); }
		public static void DrawLine(Vector3 from, Vector3 to) { Console.WriteLine("gizmo: line " + from + " " + to + " " + color); }
	}

	public class AudioSource : Component {
		public bool isPlaying { get; private set; }
		public void Play() { Console.WriteLine("sound: " + name); isPlaying = true; }
		public void Stop() { isPlaying = false; }
	}

	public class Animator : Component {
		public void SetTrigger(string trigger) { Console.WriteLine("animation: " + name + " " + trigger); }
		public void SetBool(string parameter, bool value) { Console.WriteLine("animation: " + name + " " + parameter + " " + value); }
	}

	public class Renderer : Component { }
}
