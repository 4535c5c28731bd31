// Stand-in for Unity's UnityEngine.UI: the Text, Image and Button components that src/ uses.
namespace UnityEngine.UI {

	public class Text : Component {
		public string text = "";
	}

	public class Image : Component {
		float mFill = 1;
		public Sprite sprite;
		// Held within 0 and 1.
		public float fillAmount { get { return mFill; } set { mFill = Mathf.Clamp(value, 0, 1); } }
	}

	// Its clicks come from the host (example/), which calls the handler a Unity button would.
	public class Button : Component { }
}
