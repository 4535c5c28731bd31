// Stand-in for the native popup plug-in (TheNextFlow.UnityPlugins.MobileNativePopups): no phone dialog here,
// so it prints the dialog and keeps its two actions until the host presses a button.
using System;
using UnityEngine;

namespace TheNextFlow.UnityPlugins {

	public static class MobileNativePopups {
		static Action[] sActions;

		public static void OpenAlertDialog(string title, string message, string accept, string cancel, Action onAccept, Action onCancel) {
			Console.WriteLine("dialog: " + title + " | " + message + " | [1] " + accept + " [2] " + cancel);
			sActions = new[] { onAccept, onCancel };
		}

		// The host's press of button 1 or 2: runs its action and closes the dialog; false when none is open.
		public static bool Press(int button) {
			if (sActions == null || button < 1 || button > 2) return false;
			var action = sActions[button - 1];
			sActions = null;
			Engine.Run(action);
			return true;
		}
	}
}
