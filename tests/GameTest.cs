using System;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Each test builds its scene with example/'s builders on empty PlayerPrefs, sends the host's commands,
/// and reads what a player would see, what is saved or what is printed. No script may throw.
/// </summary>
public abstract class GameTest : IDisposable {
	readonly StringWriter mOut = new StringWriter();

	protected GameTest() {
		Console.SetOut(mOut);
		PlayerPrefs.DeleteAll();
		Time.timeScale = 1;
		Engine.Exceptions = 0;
		Constant.SPLASH_URL = Constant.EXIT_URL = "file:///nonexistent/promo.txt";
		Scenes.Register();
	}

	public void Dispose() { Assert.True(Engine.Exceptions == 0, mOut.ToString()); }

	protected static void Run(params string[] commands) {
		foreach (var command in commands) Host.Run(command);
	}

	// The object of that name, an active one before a hidden one (a prefab).
	protected static GameObject Obj(string name) {
		return Engine.Objects.Where(o => o.name == name).OrderBy(o => !o.activeInHierarchy).First();
	}

	protected static T Get<T>(string name) { return Obj(name).GetComponent<T>(); }
	protected static bool Shown(string name) { return GameObject.Find(name) != null; }
	protected static string Text(string name) { return Get<UnityEngine.UI.Text>(name).text; }
	// How many printed lines begin with the text.
	protected int Printed(string start) { return Regex.Matches(mOut.ToString(), "^" + Regex.Escape(start), RegexOptions.Multiline).Count; }

	// The menu scene on the given screen.
	protected static void Screen(int screen) {
		Engine.Load("Menu");
		Run("wait 0.04");
		Constant.GameScreen = screen;
		Run("wait 0.04");
	}

	// A file the test makes, as a file:// URL.
	protected static string File(string name, string text) {
		var path = Path.Combine(Path.GetTempPath(), name);
		System.IO.File.WriteAllText(path, text);
		return new Uri(path).AbsoluteUri;
	}

	protected static string Promo(string link) { return new Uri(Path.Combine(AppContext.BaseDirectory, "splash.png")).AbsoluteUri + "&" + link; }
}
