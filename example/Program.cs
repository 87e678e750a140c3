// The example: does Unity's part for the game. It registers the scenes, starts "title", turns the
// typed commands into taps and clicks, runs the frames and prints the screen as text.
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;
using UnityEngine;
using UnityEngine.UI;

public static class Game {
	/// <summary>
	/// Cap, in engine seconds, on how long Settle keeps running frames; the engine clock moves 1/60
	/// s per frame, so this allows up to 3600 frames.
	/// </summary>
	private const double MAX_WAIT = 60;

	// 起動: 最初のシーンまで
	public static string Start () {
		// Registration comes first because Boot loads "title" by looking up its build action, and
		// a name that was never registered would throw.
		Scenes.Register ();
		Engine.Boot ("title");
		return Settle ();
	}

	public static void Quit () {
		Engine.Quit ();
	}

	public static string Command (string _line) {
		// The line splits into at most two parts, so a name keeps its spaces: "click ItemBox3"
		// gives verb click and name ItemBox3, while a bare "tap" leaves name null.
		string[] words = _line.Trim ().Split (new[] { ' ' }, 2, StringSplitOptions.RemoveEmptyEntries);
		string verb = words.Length > 0 ? words [0] : "";
		string name = words.Length > 1 ? words [1].Trim () : null;

		if (verb == "tap") {
			// A bare tap lands at EmptySpace, away from the grid where Scenes lays out tap areas.
			Vector3 point = Scenes.EmptySpace;
			if (name != null) {
				Collider2D area = Find<Collider2D> (name);
				if (!area) {
					return "There is no tap area " + name + " here.\n";
				}
				point = area.transform.position;
			}
			// The press lasts one frame, so scripts that read Input in Update see it before the
			// release; Settle runs the frames that follow.
			Input.Press (point);
			Engine.Frame ();
			Input.Release (point);
		} else if (verb == "click" && name != null) {
			Button button = Find<Button> (name);
			if (!button) {
				return name + " can't be pressed.\n";
			}
			// A click calls the button's listeners directly, with no frame in between.
			button.onClick.Invoke ();
		} else {
			return "Unknown command: " + _line + " (tap NAME, tap, click NAME, quit)\n";
		}
		return Settle ();
	}

	// コルーチンが待たなくなるまでフレームを回して画面を返す
	private static string Settle () {
		double until = Engine.time + MAX_WAIT;
		// At least one frame runs, so pending Start calls and a scene load asked for by the
		// command are handled before waiting is judged.
		do {
			Engine.Frame ();
		} while (Engine.Waiting && Engine.time < until);
		return ScreenText ();
	}

	/// <summary>
	/// Returns the first scene object with this name that is active in the hierarchy and has an
	/// enabled T, so areas of inactive places are not found.
	/// </summary>
	private static T Find<T> (string _name) where T : Behaviour {
		foreach (GameObject obj in Engine.SceneObjects) {
			T comp = obj.GetComponent<T> ();
			if (obj.name == _name && obj.activeInHierarchy && comp && comp.enabled) {
				return comp;
			}
		}
		return null;
	}

	/// <summary>
	/// Lists each active object's sprite and text, then the tappable areas and enabled buttons. A
	/// selected box holding item 3 shows as ItemBox0(item3)*. The engine log is emptied afterwards,
	/// so each entry is printed once.
	/// </summary>
	public static string ScreenText () {
		StringBuilder sb = new StringBuilder ();
		sb.Append ("[" + Engine.SceneName + "]");
		if (Engine.SceneName == "game") {
			sb.Append (" place " + PlayerPrefs.GetInt ("currentPlace", 0));
		}
		sb.Append ('\n');
		List<string> taps = new List<string> ();
		List<string> buttons = new List<string> ();
		foreach (GameObject obj in Engine.SceneObjects) {
			if (!obj.activeInHierarchy) {
				continue;
			}
			SpriteRenderer sr = obj.GetComponent<SpriteRenderer> ();
			Image img = obj.GetComponent<Image> ();
			Text text = obj.GetComponent<Text> ();
			Collider2D col = obj.GetComponent<Collider2D> ();
			Button btn = obj.GetComponent<Button> ();
			ItemBoxController box = obj.GetComponent<ItemBoxController> ();
			if (sr && sr.sprite) {
				sb.Append ("  " + obj.name + ": " + sr.sprite.name + "\n");
			}
			if (img && img.sprite) {
				sb.Append ("  " + obj.name + ": " + img.sprite.name + "\n");
			}
			if (text && !string.IsNullOrEmpty (text.text)) {
				sb.Append ("  " + obj.name + ": \"" + text.text + "\"\n");
			}
			if (col && col.enabled) {
				taps.Add (obj.name);
			}
			if (btn && btn.enabled) {
				string label = obj.name;
				if (box && box.i_box.isPossess) {
					label += "(item" + box.i_box.itemNo + ")" + (box.i_box.isSelected ? "*" : "");
				}
				buttons.Add (label);
			}
		}
		sb.Append ("tap: " + string.Join (" ", taps) + "\n");
		sb.Append ("buttons: " + string.Join (" ", buttons) + "\n");
		foreach (string line in Engine.Log) {
			sb.Append ("log: " + line + "\n");
		}
		Engine.Log.Clear ();
		return sb.ToString ();
	}

	public static void Run (TextReader _input, TextWriter _output, bool _prompt) {
		_output.Write (Start ());
		while (true) {
			if (_prompt) {
				_output.Write ("> ");
			}
			string line = _input.ReadLine ();
			// End of input or quit ends the loop. Blank lines are skipped without redrawing the
			// screen.
			if (line == null || line.Trim () == "quit") {
				break;
			}
			if (line.Trim ().Length > 0) {
				_output.Write (Command (line));
			}
		}
		Quit ();
	}
}

public static class Program {
	public static int Main () {
		// The prompt appears only when the console is interactive, not when commands are piped in.
		Game.Run (Console.In, Console.Out, !Console.IsInputRedirected);
		return 0;
	}
}
