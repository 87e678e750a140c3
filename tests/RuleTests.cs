// The rules the jobs rest on: items, move buttons, comments, hints, taps, code puzzles and the camera.
using UnityEngine;
using Xunit;

public class ItemRuleTests {
	[Fact]
	public void FullBoxesRefuseAnItemAndThePlaceKeepsIt () {
		// Ten items fill all ten boxes, so tap 1 cannot give item 0. Flag 0 stays 0 and the place
		// only shows its diff image.
		Play.StartAt (0, null, new[] { 1, 2, 3, 4, 5, 6, 7, 9, 10, 11 });
		string screen = Play.Do ("tap TapArea_1");
		Assert.DoesNotContain ("(item0)", screen);
		Assert.Contains ("place0Diff0: roomBG/place0/place0diff0", screen);
		Assert.Equal (0, Play.Flag (0));
		Play.StartAt (43, new[] { 43, 1 }, new[] { 1, 2, 3, 4, 5, 6, 7, 9, 10, 11 });
		// With flag 43 already 1, the second tap shows diff2 and the flag is still 1.
		Assert.Contains ("place43Diff2: roomBG/place43/place43diff2", Play.Do ("tap TapArea_1", "tap TapArea_1"));
		Assert.Equal (1, Play.Flag (43));
	}

	[Fact]
	public void EachCombinePairMakesItsResultAndANonPairOnlySelects () {
		// Each triple is the selected item, the clicked item and the result, and 18 with 32
		// combines in either order.
		int[][] pairs = { new[] { 6, 7, 8 }, new[] { 5, 8, 9 }, new[] { 18, 33, 19 }, new[] { 18, 32, 27 }, new[] { 32, 18, 27 } };
		foreach (int[] pair in pairs) {
			Play.StartAt (0, null, new[] { pair [0], pair [1] });
			Assert.Contains ("ItemBox0(item" + pair [2] + ")* ItemBox1 ", Play.Do ("click ItemBox0", "click ItemBox1"));
		}
		Play.StartAt (0, null, new[] { 6, 5 });
		// 6 and 5 are not a pair, so the click only moves the selection to box 1.
		Assert.Contains ("ItemBox0(item6) ItemBox1(item5)* ", Play.Do ("click ItemBox0", "click ItemBox1"));
	}

	[Fact]
	public void DismantleNeedsTheExViewAndRoom () {
		// Item 12 is turned, but no box is empty. The second image click keeps item 12 and brings
		// back the plain dialog view.
		Play.StartAt (0, null, new[] { 12, 1, 2, 3, 4, 5, 6, 7, 9, 10 });
		string screen = Play.Do ("click ItemBox0", "click ItemBox0", "click ItemDlgImg", "click ItemDlgImg");
		Assert.Contains ("ItemBox0(item12)* ", screen);
		Assert.Contains ("ItemDlgImg: items/forDlg/item12", screen);
	}

	[Fact]
	public void BoxesAndExViewsAreRestoredAfterARestart () {
		Play.StartAt (0, null, new[] { 0, 19 });
		// Turns item 0 and item 19, then restarts to check that both turned views are still saved.
		Play.Do ("click ItemBox0", "click ItemBox0", "click ItemDlgImg", "click ItemDlgClose", "click ItemBox1", "click ItemBox1", "click ItemDlgImg");
		string screen = Play.Restart ();
		Assert.Contains ("ItemBox0: items/forItemboxEx/item0", screen);
		Assert.Contains ("ItemBox0(item0) ItemBox1(item19) ", screen);
		screen = Play.Do ("click ItemBox1", "click ItemBox1");
		Assert.Contains ("ItemDlgImg: items/forDlgEx/item19", screen);
	}
}

public class SceneRuleTests {
	[Fact]
	public void AMoveButtonThatAPlaceSetsNoneForStaysHidden () {
		Play.StartAt (0);
		// Place 1 sets no center target, so the button stays hidden and the engine refuses the
		// click.
		string screen = Play.Do ("click CenterBtn");
		Assert.StartsWith ("[game] place 1\n", screen);
		Assert.Contains ("buttons: LeftBtn RightBtn ", screen);
		Assert.Equal ("CenterBtn can't be pressed.\n", Play.Do ("click CenterBtn"));
	}

	[Fact]
	public void Comment14ShowsTheLatestProgressAndClosesBeforeFlag26Is3 () {
		// Each case adds a later progress flag, and the comment text follows the newest one.
		var cases = new[] {
			new { flags = new[] { 26, 3, 21, 1 }, text = "A Bamboo has been growing." },
			new { flags = new[] { 26, 3, 21, 1, 14, 1 }, text = "The bamboo is still growing..." },
			new { flags = new[] { 26, 3, 14, 1, 12, 1 }, text = "I wonder how hight the bamboo grows..." },
			new { flags = new[] { 26, 3, 12, 1, 27, 1 }, text = "It is shining..." },
			new { flags = new[] { 26, 3, 27, 1, 93, 1 }, text = "The Roof blocking the light." },
		};
		foreach (var c in cases) {
			Play.StartAt (1, c.flags);
			Assert.Contains ("ComText: \"" + c.text + "\"", Play.Do ("tap TapArea_2"));
		}
		// With flag 26 only at 2 this tap shows no comment.
		Play.StartAt (1, new[] { 26, 2 });
		Assert.DoesNotContain ("ComText", Play.Do ("tap TapArea_2"));
	}

	[Fact]
	public void HintFollowsProgressAndAWatchedHintGoesStraightToItsImages () {
		// hint k starts with the first steps[k] entries of progress plus flag 107+k = 1 (watched).
		// For hint 2, the first 8 entries set flags 26, 33, 24 and 31, and flag 109 = 1 opens its
		// images straight away.
		int[] progress = { 26, 3, 33, 1, 24, 1, 31, 1, 21, 1, 17, 1, 14, 1, 12, 1, 27, 1 };
		int[] steps = { 0, 2, 8, 10, 12, 14, 16, 18 };
		for (int hint = 0; hint < steps.Length; hint++) {
			int[] flags = new int[steps [hint] + 2];
			System.Array.Copy (progress, flags, steps [hint]);
			flags [steps [hint]] = 107 + hint;
			flags [steps [hint] + 1] = 1;
			Play.StartAt (0, flags);
			Assert.Contains ("MainImg: dialogImg/hintImg/hint" + hint + "\n", Play.Do ("click HintBtn"));
		}
	}

	[Fact]
	public void HintNoThanksClosesUnsavedAndAllDoneShowsNothing () {
		// With only flag 26 = 3, hint 1 is offered, and its watched flag 108 stays 0 after
		// declining.
		Play.StartAt (0, new[] { 26, 3 });
		Assert.Contains ("WatchBtn", Play.Do ("click HintBtn"));
		string screen = Play.Do ("click DontWatchBtn");
		Assert.DoesNotContain ("Dlg1Text", screen);
		Assert.Contains ("CenterBtn", screen);
		Assert.Equal (0, Play.Flag (108));

		// With every progress flag plus flag 39 set, HintBtn shows nothing at all.
		Play.StartAt (0, new[] { 26, 3, 33, 1, 24, 1, 31, 1, 21, 1, 17, 1, 14, 1, 12, 1, 27, 1, 39, 1 });
		screen = Play.Do ("click HintBtn");
		Assert.DoesNotContain ("Dlg1Text", screen);
		Assert.DoesNotContain ("MainImg", screen);
		Assert.Contains ("CenterBtn", screen);
	}

	[Fact]
	public void ATapEndingOnAnotherObjectOrUnderADialogRunsNoGimmick () {
		Play.StartAt (0);
		Play.Do ("tap TapArea_2");
		// The press on area 1 and release on area 3 run no gimmick, and flag 0 stays 0.
		Input.Press (GameObject.Find ("TapArea_1").transform.position);
		Engine.Frame ();
		Input.Release (GameObject.Find ("TapArea_3").transform.position);
		Engine.Frame ();
		Assert.DoesNotContain ("ComText", Game.ScreenText ());
		Assert.Equal (0, Play.Flag (0));

		// Taps under the hint dialog are ignored, and after it closes the same tap sets flag 0.
		Play.Do ("click HintBtn", "tap TapArea_1");
		Assert.Equal (0, Play.Flag (0));
		Play.Do ("click DontWatchBtn", "tap TapArea_1");
		Assert.Equal (1, Play.Flag (0));
	}

	[Fact]
	public void CameraGetsBarsOnATallerOrAWiderScreen () {
		Play.StartAt (0);
		Game.Start ();
		// In both cases the camera shows a 640×1136 area. For 640×1420, 1136/1420 = 0.8 tall with
		// a 0.1 bar; for 1280×1136, 640/1280 = 0.5 wide with a 0.25 bar.
		Screen.SetResolution (640, 1420, true);
		Game.Command ("click StartBtn");
		AssertRect (0, 0.1f, 1, 0.8f, Camera.main.rect);

		Game.Start ();
		Screen.SetResolution (1280, 1136, true);
		Game.Command ("click StartBtn");
		AssertRect (0.25f, 0, 0.5f, 1, Camera.main.rect);
	}

	private static void AssertRect (float _x, float _y, float _width, float _height, Rect _rect) {
		// Compared to 4 decimal places.
		Assert.Equal (_x, _rect.x, 4);
		Assert.Equal (_y, _rect.y, 4);
		Assert.Equal (_width, _rect.width, 4);
		Assert.Equal (_height, _rect.height, 4);
	}
}

public class PuzzleTests {
	[Fact]
	public void Place12NeedsItem0TurnedAndTakes1323 () {
		// Without item 0 turned, the tap leaves flag 115 at 0.
		Play.StartAt (12, new[] { 13, 1 }, new[] { 0 });
		Play.Do ("click ItemBox0", "tap TapArea_2");
		Assert.Equal (0, Play.Flag (115));

		Play.StartAt (12, new[] { 13, 1 }, new[] { 0 }, new[] { 0 });
		Play.Do ("click ItemBox0", "tap TapArea_2", "tap TapArea_2");
		Assert.Equal (2, Play.Flag (115));
		// The rest of the tap sequence sets flag 12 only on its last taps, consuming item 0.
		Play.Do ("tap TapArea_2", "tap TapArea_2", "tap TapArea_2", "tap TapArea_2");
		Play.Do ("tap TapArea_3", "tap TapArea_3", "tap TapArea_3", "tap TapArea_4", "tap TapArea_4");
		Assert.Equal (0, Play.Flag (12));
		string screen = Play.Do ("tap TapArea_5", "tap TapArea_5", "tap TapArea_5");
		Assert.Equal (1, Play.Flag (12));
		Assert.DoesNotContain ("(item0)", screen);
		Assert.Contains ("log: Sound: sounds/drum-japanese2", screen);
	}

	[Fact]
	public void Place14TogglesStonesAndTakes100111 () {
		Play.StartAt (14, new[] { 23, 1 });
		// Five taps leave flag 14 at 0, and the sixth sets it and moves to place 51.
		Play.Do ("tap TapArea_2", "tap TapArea_1", "tap TapArea_4", "tap TapArea_5", "tap TapArea_6");
		Assert.Equal (0, Play.Flag (14));
		string screen = Play.Do ("tap TapArea_2");
		Assert.Equal (1, Play.Flag (14));
		Assert.StartsWith ("[game] place 51\n", screen);

		// a second tap within the 0.2 s delay is not taken
		Play.StartAt (14, new[] { 23, 1 });
		Vector3 stone = GameObject.Find ("TapArea_1").transform.position;
		for (int i = 0; i < 2; i++) {
			Input.Press (stone);
			Engine.Frame ();
			Input.Release (stone);
			Engine.Frame ();
		}
		Play.Do ("tap", "tap TapArea_4", "tap TapArea_5", "tap TapArea_6");
		Assert.Equal (1, Play.Flag (14));
	}

	[Fact]
	public void Place26ResetsAfterFiveWrongAndTakes12212 () {
		Play.StartAt (26, new[] { 26, 2 });
		// After five wrong taps the entry resets and flag 26 stays 2, so a correct sequence of
		// five entered right after raises it to 3.
		Play.Do ("tap TapArea_1", "tap TapArea_1", "tap TapArea_1", "tap TapArea_1", "tap TapArea_1");
		Assert.Equal (2, Play.Flag (26));
		string screen = Play.Do ("tap TapArea_1", "tap TapArea_2", "tap TapArea_2", "tap TapArea_1", "tap TapArea_2");
		Assert.Equal (3, Play.Flag (26));
		Assert.Contains ("log: Sound: sounds/drum-japanese2", screen);
	}

	[Fact]
	public void Places29And30WaitForBothHalves () {
		Play.StartAt (29, new[] { 28, 1 });
		// Solving place 29's half alone does not set flag 27. Only when place 30's half is also
		// done is flag 27 set and the player moved to 27.
		Play.Do ("tap TapArea_1", "tap TapArea_3", "tap TapArea_3", "tap TapArea_3");
		Assert.Equal (0, Play.Flag (27));
		Assert.StartsWith ("[game] place 30\n", Play.Do ("click CenterBtn", "tap TapArea_3"));
		Play.Do ("tap TapArea_1", "tap TapArea_3", "tap TapArea_3");
		Assert.Equal (0, Play.Flag (27));
		string screen = Play.Do ("tap TapArea_3");
		Assert.Equal (1, Play.Flag (27));
		Assert.StartsWith ("[game] place 27\n", screen);
	}

	[Fact]
	public void Place39ResetsAWrongCodeAndTakes42312 () {
		Play.StartAt (39, new[] { 48, 1 });
		// A wrong five-tap code logs "ng" and sets neither flag 39 nor flag 87.
		string screen = Play.Do ("tap TapArea_1", "tap TapArea_5", "tap TapArea_9", "tap TapArea_13", "tap TapArea_17");
		Assert.Equal (0, Play.Flag (39));
		Assert.Equal (0, Play.Flag (87));
		Assert.Contains ("log: ng", screen);
		screen = Play.Do ("tap TapArea_4", "tap TapArea_6", "tap TapArea_11", "tap TapArea_13", "tap TapArea_18");
		Assert.Equal (1, Play.Flag (39));
		Assert.Contains ("ItemBox0(item32) ", Play.Do ("tap TapArea_21"));
		// Code entry begun before a restart can be finished after it, because the progress is
		// saved.
		Play.StartAt (39, new[] { 48, 1 });
		Play.Do ("tap TapArea_4", "tap TapArea_6");
		Play.Restart ();
		Play.Do ("tap TapArea_11", "tap TapArea_13", "tap TapArea_18");
		Assert.Equal (1, Play.Flag (39));
	}
}
