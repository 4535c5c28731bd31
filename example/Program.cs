using System;
using System.Collections;
using System.Globalization;
using System.Linq;
using System.Reflection;
using TheNextFlow.UnityPlugins;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The host's part: loads "Logo", then runs the frames on commands read one a line from standard input.
/// </summary>
public static class Host {
	const float FrameTime = 0.02f;

	public static void Main() {
		Scenes.Register();
		Engine.Load("Logo");
		string line;
		while ((line = Console.ReadLine()) != null) {
			Console.WriteLine("> " + line);
			try {
				Run(line);
			}
			catch (Exception e) {
				Console.WriteLine("error: " + e.Message);
			}
		}
	}

	// One command; a wrong one throws with the reason.
	public static void Run(string line) {
		var a = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
		if (a.Length == 0) return;
		switch (a[0]) {
			case "wait":
				for (int i = (int)Math.Round(Number(a, 1) / FrameTime); i > 0; i--) Engine.Frame(FrameTime);
				return;
			case "click":
				Click(a[1], a[2], a.Length > 3 ? new object[] { int.Parse(a[3]) } : new object[0]);
				break;
			case "key":
				Engine.Press(Enum.Parse<KeyCode>(a[1]));
				break;
			case "touch":
				Engine.Touch(Enum.Parse<TouchPhase>(a[1]), Number(a, 2), Number(a, 3));
				break;
			case "move":
				var moved = GameObject.Find(a[1]) ?? throw new ArgumentException("no active object " + a[1]);
				moved.transform.position = new Vector3(Number(a, 2), Number(a, 3), Number(a, 4));
				break;
			case "dialog":
				if (!MobileNativePopups.Press(int.Parse(a[1]))) throw new ArgumentException("no dialog button " + a[1]);
				break;
			case "edit":
				Engine.EditFrame();
				return;
			case "show":
				if (a.Length > 1) Inspect(Named(a[1]));
				else foreach (var root in Engine.Objects.Where(o => o.transform.parent == null).ToList()) Show(root, "");
				return;
			default:
				throw new ArgumentException("unknown command " + a[0]);
		}
		Engine.Frame(FrameTime);
	}

	static float Number(string[] a, int i) { return float.Parse(a[i], CultureInfo.InvariantCulture); }

	// The objects of that name, active ones before hidden ones.
	static IOrderedEnumerable<GameObject> AllNamed(string name) {
		return Engine.Objects.Where(o => o.name == name).OrderBy(o => !o.activeInHierarchy);
	}

	static GameObject Named(string name) {
		return AllNamed(name).FirstOrDefault() ?? throw new ArgumentException("no object " + name);
	}

	// A button's or an animation's event: the public method on the first component of that name's objects that has it.
	static void Click(string name, string method, object[] args) {
		Named(name);
		var target = AllNamed(name).SelectMany(o => o.GetComponents<MonoBehaviour>())
			.Select(b => (behaviour: b, method: b.GetType().GetMethod(method, BindingFlags.Public | BindingFlags.Instance)))
			.FirstOrDefault(t => t.method != null && t.method.GetParameters().Length == args.Length);
		if (target.behaviour == null) throw new ArgumentException("no " + method + " on " + name);
		Engine.Run(() => target.method.Invoke(target.behaviour, args));
	}

	// The screen: each active object under its parent, with its text and its fill.
	static void Show(GameObject o, string indent) {
		if (!o.activeSelf) return;
		var text = o.GetComponent<Text>();
		var image = o.GetComponent<Image>();
		Console.WriteLine(indent + o.name + (text != null ? " \"" + text.text + "\"" : "") + (image != null ? " fill " + image.fillAmount.ToString("0.00", CultureInfo.InvariantCulture) : ""));
		for (int i = 0; i < o.transform.childCount; i++) Show(o.transform.GetChild(i).gameObject, indent + "  ");
	}

	// The inspector: each component with its public fields, static ones too.
	static void Inspect(GameObject o) {
		Console.WriteLine(o.name + (o.activeInHierarchy ? "" : " (hidden)") + ", tag " + o.tag + ", at " + o.transform.position);
		foreach (var c in o.GetComponents<Component>()) {
			Console.WriteLine("  " + c.GetType().Name);
			foreach (var f in c.GetType().GetFields(BindingFlags.Public | BindingFlags.Instance | BindingFlags.Static))
				Console.WriteLine("    " + f.Name + " = " + Format(f.GetValue(f.IsStatic ? null : c)));
		}
	}

	static string Format(object value) {
		if (value is IEnumerable list && !(value is string)) return "[" + string.Join(", ", list.Cast<object>().Select(Format)) + "]";
		return value == null ? "null" : value.ToString();
	}
}
