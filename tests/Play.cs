// Test helper: plays the example's game (its scenes and commands) on a saved game of the test's own.
using System;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior (DisableTestParallelization = true)]

/// <summary>
/// Each boot writes a new temp prefs file that the engine reads through the PLAYERPREFS variable,
/// and Pref and Flag read back that same file.
/// </summary>
public static class Play {
	private static string file;

	// 保存済みのゲーム: 場所、フラグ (番号, 値の組)、箱のアイテム、裏返したアイテム
	public static string StartAt (int _place, int[] _flags = null, int[] _items = null, int[] _ex = null) {
		// _flags comes in number/value pairs, so {26, 3} sets flags[26] = 3.
		int[] flags = new int[200];
		for (int i = 0; _flags != null && i < _flags.Length; i += 2) {
			flags [_flags [i]] = _flags [i + 1];
		}
		// Ten boxes, where -1 means empty. _items fills them from box 0 in order.
		int[] boxes = Enumerable.Repeat (-1, 10).ToArray ();
		(_items ?? new int[0]).CopyTo (boxes, 0);
		// Marks each item number in _ex as turned to its Ex view.
		int[] ex = new int[34];
		foreach (int e in _ex ?? new int[0]) {
			ex [e] = 1;
		}
		return Boot ("firstBoot=1", "currentPlace=" + _place, "placeFlag=" + List (flags), "itemBox=" + List (boxes), "itemEx=" + List (ex));
	}

	public static string FirstStart () {
		return Boot ();
	}

	private static string Boot (params string[] _lines) {
		// A new GUID path keeps earlier saves out of each run.
		file = Path.Combine (Path.GetTempPath (), "escape-test-" + Guid.NewGuid () + ".txt");
		File.WriteAllLines (file, _lines);
		Environment.SetEnvironmentVariable ("PLAYERPREFS", file);
		// The language is reset here because some tests switch it.
		Application.systemLanguage = SystemLanguage.English;
		Game.Start ();
		return Do ("click StartBtn");
	}

	public static string Restart () {
		Game.Quit ();
		Game.Start ();
		return Do ("click StartBtn");
	}

	public static string Do (params string[] _commands) {
		string screen = null;
		foreach (string command in _commands) {
			screen = Game.Command (command);
			// Stops at the first command that logs an exception and returns the screen of the last
			// command.
			Assert.DoesNotContain ("log: Exception", screen);
		}
		return screen;
	}

	// 保存されたファイルの値
	public static string Pref (string _key) {
		// Returns null when the key is absent, which is how the tests check deleted progress.
		string line = File.ReadAllLines (file).FirstOrDefault (l => l.StartsWith (_key + "="));
		return line == null ? null : line.Substring (_key.Length + 1);
	}

	public static int Flag (int _no) {
		return int.Parse (Pref ("placeFlag").Split (',') [_no]);
	}

	private static string List (int[] _values) {
		// Puts a comma after every value, so {1, 2} is written as "1,2,".
		return string.Join ("", _values.Select (v => v + ","));
	}
}
