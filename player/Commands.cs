// The player's typed commands: what a user's touches, taps and keys do to the running scenes.
using System;
using System.Globalization;
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

public static class Commands
{
	/// <summary>Registers the scene builders, loads the first scene and shows its first frame.</summary>
	public static void Start()
	{
		// Scenes must be registered before Host.Load can build MenuScene, and the Step then runs
		// one frame so the menu exists before the first command is read.
		Scenes.Register();
		Host.Load("MenuScene");
		Host.Step();
	}

	/// <summary>Runs one command line; returns false on quit.</summary>
	public static bool Run(string line, TextWriter output)
	{
		// Null separators split on any whitespace and empty entries are dropped, so "click   Btn
		// Play" gives three words.
		string[] w = line.Split((char[])null, StringSplitOptions.RemoveEmptyEntries);
		// Blank lines and lines starting with # are skipped, and returning true keeps the input
		// loop going.
		if (w.Length == 0 || w[0].StartsWith("#")) return true;
		string cmd = w[0].ToLowerInvariant();
		if (cmd == "quit") return false;
		// Looks up word i, prints a message when it is absent or names no object, and returns null
		// so the caller breaks off without doing anything else.
		GameObject Obj(int i, bool orInactive = false)
		{
			GameObject g = i < w.Length ? Host.Lookup(w[i], orInactive) : null;
			if (g == null) output.WriteLine("No object " + (i < w.Length ? w[i] : "given"));
			return g;
		}
		// A missing or unparsable word reads as 0, so a bare "wait" passes 0 to Host.Run; the
		// invariant culture makes "0.5" parse the same on any machine.
		float Num(int i) => i < w.Length && float.TryParse(w[i], NumberStyles.Float, CultureInfo.InvariantCulture, out float f) ? f : 0;
		GameObject a, b;
		switch (cmd)
		{
			case "wait":
				Host.Run(Num(1));
				break;
			case "click":
				if ((a = Obj(1)) == null) break;
				// The fourth word is sent as an int if it parses, else a float, else the rest of
				// the line joined: "click Btn Buy 2" sends 2, "2.5" sends 2.5f, "red ship" sends
				// "red ship"; fewer than four words sends null.
				object arg = w.Length < 4 ? null : int.TryParse(w[3], out int n) ? n : float.TryParse(w[3], NumberStyles.Float, CultureInfo.InvariantCulture, out float f) ? f : (object)string.Join(" ", w.Skip(3));
				if (w.Length < 3 || !Host.Message(a, w[2], arg)) output.WriteLine("No method " + (w.Length > 2 ? w[2] : "given") + " on " + a.name);
				break;
			case "slider":
				if ((a = Obj(1)) == null) break;
				var slider = a.GetComponent<Slider>();
				if (slider == null) output.WriteLine("No slider on " + a.name);
				else slider.value = Num(2);
				break;
			case "release":
				if ((a = Obj(1)) == null) break;
				foreach (var h in a.GetComponents<IPointerUpHandler>()) h.OnPointerUp(new PointerEventData());
				break;
			case "enter":
			case "stay":
			case "exit":
				if ((a = Obj(1)) == null || (b = Obj(2)) == null) break;
				string message = cmd == "enter" ? "OnTriggerEnter" : cmd == "stay" ? "OnTriggerStay" : "OnTriggerExit";
				if (!Host.Contact(message, a, b)) output.WriteLine("No collider on " + a.name + " or " + b.name);
				break;
			case "axis":
				if (w.Length > 1) Input.SetAxis(w[1], Num(2));
				break;
			case "touch":
				// Phase names match without regard to case; a missing x or y reads as 0.
				if (w.Length > 1 && Enum.TryParse(w[1], true, out TouchPhase phase)) Input.SetTouch(phase, Num(2), Num(3));
				else output.WriteLine("Touch takes began, moved or ended");
				break;
			case "keyboard":
				// Runs of spaces were already collapsed by the split, so "keyboard Bob  Lee" types
				// "Bob Lee".
				Type(string.Join(" ", w.Skip(1)));
				break;
			case "show":
				if ((a = Obj(1, true)) != null) output.WriteLine(Describe(a));
				break;
			default:
				output.WriteLine("Unknown command " + w[0]);
				break;
		}
		return true;
	}

	/// <summary>Types the text into the open keyboard a letter a frame, then confirms it.</summary>
	static void Type(string text)
	{
		var keyboard = TouchScreenKeyboard.current;
		if (keyboard == null) return;
		// Cleared first so text left from an earlier entry does not prefix the new one.
		keyboard.text = string.Empty;
		foreach (char c in text)
		{
			keyboard.text += c;
			// One frame per letter lets scripts that read the text each frame see it grow.
			Host.Step();
		}
		// Done is set before the last Step so the scripts run in that frame see a finished, closed
		// keyboard.
		keyboard.done = true;
		keyboard.active = false;
		Host.Step();
	}

	static string Describe(GameObject g)
	{
		// Position is world space; text, slider value and fill follow only for components the
		// object has, with numbers in invariant culture.
		string s = g.name + (g.activeInHierarchy ? " active " : " inactive ") + g.transform.position;
		var text = g.GetComponent<Text>();
		if (text != null) s += " text \"" + text.text + "\"";
		var slider = g.GetComponent<Slider>();
		if (slider != null) s += " slider " + slider.value.ToString(CultureInfo.InvariantCulture);
		var image = g.GetComponent<Image>();
		if (image != null) s += " fill " + image.fillAmount.ToString(CultureInfo.InvariantCulture);
		return s;
	}
}
