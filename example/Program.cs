// The start: runs the game on the engine stand-in and turns typed commands into a player's actions.
using System;
using System.Collections.Generic;
using System.Globalization;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;

public static class Program
{
	/// <summary>
	/// Name of the level reported last. When Frame sees a different loaded level it prints the new
	/// name and skips that frame's shown/hidden report.
	/// </summary>
	static string scene;
	/// <summary>
	/// The text printed last for each label. Show prints a label again only when its text differs
	/// from this, so a label that is hidden and shown again with the same text stays silent.
	/// </summary>
	static Dictionary<Text, string> texts = new Dictionary<Text, string> ();
	/// <summary>
	/// Visibility of every engine object as of the previous Frame. Frame replaces it whole each
	/// time, so destroyed objects drop out.
	/// </summary>
	static Dictionary<GameObject, bool> shown = new Dictionary<GameObject, bool> ();

	public static void Main ()
	{
		// The stack trace is printed only for exceptions; plain logs are tagged "log" and other
		// types by their enum name.
		Application.logMessageReceived += (message, stackTrace, type) => Console.WriteLine ((type == LogType.Log ? "log" : type.ToString ()) + ": " + message + (type == LogType.Exception ? stackTrace : ""));
		Screen.currentResolution = new Resolution { width = 2340, height = 1080 };
		Scenes.Start ();
		// Two frames run before the first Show, so the "scene:" line for the loaded level comes
		// before any label output.
		Frame ();
		Frame ();
		Show ();
		string line;
		// The loop stops on Engine.quit, at end of input, or on a line that is "quit" after
		// trimming.
		while (!Engine.quit && (line = Console.ReadLine ()) != null && line.Trim () != "quit") {
			Console.WriteLine ("> " + line);
			try {
				// Words are split on single spaces, so two spaces in a row give an empty word. A
				// failing command prints "error:", and Show still runs after it.
				Command (line.Trim ().Split (' '));
			} catch (Exception e) {
				Console.WriteLine ("error: " + e.Message);
			}
			Show ();
		}
	}

	static void Command (string[] words)
	{
		// When the object is missing, Find returns null, and enter, exit and drag then throw into
		// Main's error handler.
		GameObject target = words.Length > 1 ? GameObject.Find (words [1]) : null;
		switch (words [0]) {
		case "wait":
			// Seconds become 0.02 s frames: "wait 1" runs 50 frames. The loop stops early if the
			// game quits, and the return skips the closing Frame.
			for (int i = Mathf.RoundToInt (float.Parse (words [1], CultureInfo.InvariantCulture) / 0.02f); i > 0 && !Engine.quit; i--)
				Frame ();
			return;
		case "key":
			// Key names match without regard to case, so "key space" taps KeyCode.Space. One frame
			// runs here and one more at the end of Command.
			Engine.Tap ((KeyCode)Enum.Parse (typeof(KeyCode), words [1], true));
			Frame ();
			break;
		case "enter":
		case "exit":
			// The user car's collider is passed as the trigger argument. With no game rule it is
			// null.
			Collider car = CarParkGameRule.single ? CarParkGameRule.single.userCar.GetComponent<Collider> () : null;
			target.SendMessage (words [0] == "enter" ? "OnTriggerEnter" : "OnTriggerExit", car, SendMessageOptions.DontRequireReceiver);
			break;
		case "drag":
			// Each of the ten OnDrag calls carries a tenth of the amount: "drag CarButtonDrag 300"
			// moves 30 per call, 300 in all, horizontally.
			PointerEventData pointer = new PointerEventData { dragging = true, delta = new Vector2 (float.Parse (words [2], CultureInfo.InvariantCulture) / 10, 0) };
			target.SendMessage ("OnPointerDown", pointer);
			for (int i = 0; i < 10; i++)
				target.SendMessage ("OnDrag", pointer);
			target.SendMessage ("OnEndDrag", pointer);
			break;
		default:
			// Any other command has the form "Object.Method [arg]", for example
			// "Cover.OnGetReward". A word without a dot makes call[1] throw.
			string[] call = words [0].Split ('.');
			GameObject.Find (call [0]).SendMessage (call [1], words.Length > 1 ? Value (words [1]) : null);
			break;
		}
		Frame ();
	}

	/// <summary>
	/// Int is tried before float, so "5" arrives as int 5, "2.5" as float, "true" as bool, and
	/// anything else as the raw string. Only the float parse uses the invariant culture.
	/// </summary>
	static object Value (string text)
	{
		int i;
		float f;
		bool b;
		if (int.TryParse (text, out i))
			return i;
		if (float.TryParse (text, NumberStyles.Float, CultureInfo.InvariantCulture, out f))
			return f;
		if (bool.TryParse (text, out b))
			return b;
		return text;
	}

	static void Frame ()
	{
		Engine.Frame (0.02f);
		var now = new Dictionary<GameObject, bool> ();
		// ToArray takes a snapshot of the list, so objects added or removed meanwhile don't
		// disturb the loop.
		foreach (GameObject go in Engine.objects.ToArray ())
			now [go] = Visible (go.transform);
		if (Application.loadedLevelName != scene) {
			scene = Application.loadedLevelName;
			Console.WriteLine ("scene: " + scene);
		} else {
			foreach (KeyValuePair<GameObject, bool> o in now) {
				bool was, parentWas;
				Transform p = o.Key.transform.parent;
				// A flip is reported only for objects seen last frame and only when the parent's
				// visibility did not also flip, or when the object has a UITween. Hiding the Pause
				// panel therefore prints "hidden: Pause" and not each child.
				if (shown.TryGetValue (o.Key, out was) && was != o.Value && (p == null || !shown.TryGetValue (p.gameObject, out parentWas) || parentWas == now [p.gameObject] || o.Key.GetComponent<UITween> ()))
					Console.WriteLine ((o.Value ? "shown: " : "hidden: ") + o.Key.name);
			}
		}
		shown = now;
	}

	static bool Visible (Transform t)
	{
		// A zero x scale on the object or on any ancestor counts as hidden. Panels start hidden
		// this way.
		for (Transform p = t; p != null; p = p.parent)
			if (p.localScale.x == 0)
				return false;
		return t.gameObject.activeInHierarchy;
	}

	static void Show ()
	{
		// A label prints as "Parent/Name: text" when it is visible and not empty.
		foreach (Text t in UnityEngine.Object.FindObjectsOfType<Text> ()) {
			string old;
			if (Visible (t.transform) && t.text != "" && (!texts.TryGetValue (t, out old) || old != t.text)) {
				Console.WriteLine ((t.transform.parent ? t.transform.parent.name + "/" : "") + t.name + ": " + t.text);
				texts [t] = t.text;
			}
		}
	}
}
