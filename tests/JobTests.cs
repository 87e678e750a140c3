// One short test a job, through the example's scenes and commands.
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

/// <summary>
/// Each test starts from a fresh saved game via Play and checks the screen text that a command
/// returns, or the values saved to the prefs file.
/// </summary>
public class JobTests {
	private static string Buttons (string _screen) {
		// The trailing space lets checks such as " TutNext " also match the last name on the line.
		// First throws if the screen has no buttons line.
		return _screen.Split ('\n').First (l => l.StartsWith ("buttons:")) + " ";
	}

	[Fact]
	public void FirstStartShowsTutorialPlaysDrumAndSetsFlag60 () {
		string screen = Play.FirstStart ();
		Assert.StartsWith ("[game] place 0\n", screen);
		Assert.Contains ("TutImg: dialogImg/tutDlg/tutImg0_en", screen);
		Assert.Contains ("log: Sound: sounds/drum-japanese2", screen);
		Assert.Equal (2, Play.Flag (60));
		Assert.Equal ("1", Play.Pref ("firstBoot"));
		Assert.Equal (new Rect (0, 0, 1, 1), Camera.main.rect);
	}

	[Fact]
	public void LaterStartResumesSavedPlaceFlagsAndItems () {
		// The saved game is place 0, flag 26 = 3 and item 5 in box 0. Because firstBoot is already
		// 1, there is no tutorial and no drum, and the flag picks background variant place0a.
		string screen = Play.StartAt (0, new[] { 26, 3 }, new[] { 5 });
		Assert.StartsWith ("[game] place 0\n", screen);
		Assert.DoesNotContain ("TutImg", screen);
		Assert.DoesNotContain ("drum", screen);
		Assert.Contains ("Background: roomBG/place0/place0a", screen);
		Assert.Contains ("ItemBox0(item5)", screen);
	}

	[Fact]
	public void TapRunsTheGimmickAndAnEmptyTapClosesTheComment () {
		Play.StartAt (0);
		Assert.Contains ("ComText: \"A bowl mark.\"", Play.Do ("tap TapArea_2"));
		// A bare "tap" lands on no tap area, so it only closes the open comment.
		Assert.DoesNotContain ("ComText", Play.Do ("tap"));
	}

	[Fact]
	public void MoveButtonsFollowTheRing () {
		// Left and right wrap around a ring. From place 1, left reaches 5, right goes back to 1,
		// then on to 2, and the last place is saved as currentPlace.
		Play.StartAt (1);
		Assert.StartsWith ("[game] place 5\n", Play.Do ("click LeftBtn"));
		Assert.StartsWith ("[game] place 1\n", Play.Do ("click RightBtn"));
		Assert.StartsWith ("[game] place 2\n", Play.Do ("click RightBtn"));
		Assert.Equal ("2", Play.Pref ("currentPlace"));
	}

	[Fact]
	public void TheRoomBehindTheHangerRackIsASecondRingAndPlace55LeadsOnTo52 () {
		// Flag 32 = 1 opens the way from place 5 into place 6. From 6, right leads to 38, center
		// returns to 6 and left leads to 49.
		Play.StartAt (5, new[] { 32, 1 });
		Assert.StartsWith ("[game] place 6\n", Play.Do ("tap TapArea_2"));
		Assert.StartsWith ("[game] place 38\n", Play.Do ("click RightBtn"));
		Assert.StartsWith ("[game] place 6\n", Play.Do ("click CenterBtn"));
		Assert.StartsWith ("[game] place 49\n", Play.Do ("click LeftBtn"));
		// From place 55 center ends at 53 when flag 93 is 1, and at 1 otherwise.
		Play.StartAt (55, new[] { 93, 1 });
		Assert.StartsWith ("[game] place 53\n", Play.Do ("click CenterBtn"));
		Play.StartAt (55);
		Assert.StartsWith ("[game] place 1\n", Play.Do ("click CenterBtn"));
	}

	[Fact]
	public void ItemsAreGotSelectedUsedAndKeptOverARestart () {
		// At place 26 with flags 26 and 60 set to 1, tap 1 puts item 1 into box 0 and clicking the
		// box selects it; "*" marks the selection.
		Play.StartAt (26, new[] { 26, 1, 60, 1 });
		Assert.Contains ("ItemBox0(item1) ", Play.Do ("tap TapArea_1"));
		Assert.Contains ("ItemBox0(item1)* ", Play.Do ("click ItemBox0"));
		// A restart keeps the item but not the selection, so the item must be selected again
		// before the use that lowers flag 60 to 1.
		Assert.Contains ("ItemBox0(item1) ", Play.Restart ());
		string screen = Play.Do ("click ItemBox0", "tap TapArea_1");
		Assert.DoesNotContain ("(item1)", screen);
		Assert.Equal (1, Play.Flag (60));
	}

	[Fact]
	public void ItemDialogTurnsItem0AndDismantles12And19 () {
		// Boxes hold items 0, 12 and 19. A second click on a selected box opens its dialog, and
		// clicking the dialog image turns the item to its Ex view, in the box icon too.
		Play.StartAt (0, null, new[] { 0, 12, 19 });
		string screen = Play.Do ("click ItemBox0", "click ItemBox0");
		Assert.Contains ("ItemDlgImg: items/forDlg/item0", screen);
		Assert.DoesNotContain ("CenterBtn", Buttons (screen));
		screen = Play.Do ("click ItemDlgImg");
		Assert.Contains ("ItemDlgImg: items/forDlgEx/item0", screen);
		Assert.Contains ("ItemBox0: items/forItemboxEx/item0", screen);
		screen = Play.Do ("click ItemDlgClose");
		Assert.DoesNotContain ("ItemDlgImg", screen);
		Assert.Contains ("CenterBtn", Buttons (screen));

		// Clicking item 12's Ex image again splits it. Boxes [0,12,19] become [0,13,19,14]: the
		// result takes the item's own box and the extra part goes to the first empty box.
		screen = Play.Do ("click ItemBox1", "click ItemBox1", "click ItemDlgImg");
		Assert.Contains ("ItemDlgImg: items/forDlgEx/item12", screen);
		Assert.Contains ("(item12)", screen);
		screen = Play.Do ("click ItemDlgImg");
		Assert.Contains ("ItemBox1(item13) ItemBox2(item19) ItemBox3(item14) ", screen);
		Assert.DoesNotContain ("ItemDlgImg", screen);

		// Item 19 splits the same way. Box 2 becomes 18 and item 33 fills box 4, the first free
		// box after 14.
		screen = Play.Do ("click ItemBox2", "click ItemBox2", "click ItemDlgImg", "click ItemDlgImg");
		Assert.Contains ("ItemBox2(item18) ItemBox3(item14) ItemBox4(item33) ", screen);
	}

	[Fact]
	public void CombiningItems6And7Makes8 () {
		Play.StartAt (0, null, new[] { 6, 7 });
		// Selecting item 6 and then clicking item 7 leaves item 8 selected in box 0 and empties
		// box 1.
		string screen = Play.Do ("click ItemBox0", "click ItemBox1");
		Assert.Contains ("ItemBox0(item8)* ItemBox1 ", screen);
	}

	[Fact]
	public void CommentsFollowTheLanguage () {
		Play.StartAt (1, new[] { 26, 3 });
		Assert.Contains ("ComText: \"Something has been growing.\"", Play.Do ("tap TapArea_2"));
		// Comments are looked up by systemLanguage on each tap, so switching language mid-game
		// changes the next text.
		Application.systemLanguage = SystemLanguage.Japanese;
		Assert.Contains ("ComText: \"何か生えてきた\"", Play.Do ("tap TapArea_2"));
	}

	[Fact]
	public void TalkDialogOpensOnTapAndClosesOnEmptyTap () {
		Play.StartAt (26, new[] { 26, 3 });
		Assert.Contains ("TalkImg: dialogImg/talkDlg/talk7_en", Play.Do ("tap TapArea_2"));
		// The talk image name ends in the language suffix, _en or _ja.
		Application.systemLanguage = SystemLanguage.Japanese;
		Assert.Contains ("TalkImg: dialogImg/talkDlg/talk7_ja", Play.Do ("tap TapArea_2"));
		Assert.DoesNotContain ("TalkImg", Play.Do ("tap"));
	}

	[Fact]
	public void TutorialTurnsItsPagesAndCloses () {
		Play.FirstStart ();
		// Two Next clicks reach page 2, the last one, where TutNext is hidden. Pre brings back
		// page 1 with both buttons, and closing restores the move buttons.
		string screen = Play.Do ("click TutNext", "click TutNext");
		Assert.Contains ("TutImg: dialogImg/tutDlg/tutImg2_en", screen);
		Assert.DoesNotContain (" TutNext ", Buttons (screen));
		screen = Play.Do ("click TutPre");
		Assert.Contains ("TutImg: dialogImg/tutDlg/tutImg1_en", screen);
		Assert.Contains (" TutPre TutNext ", Buttons (screen));
		screen = Play.Do ("click TutClose");
		Assert.DoesNotContain ("TutImg", screen);
		Assert.Contains ("CenterBtn", Buttons (screen));
	}

	[Fact]
	public void WatchingAHintShowsTheAdAndTheHintAndSavesIt () {
		// With no progress the first hint is offered. After the ad event hint 0's images show and
		// flag 107 is saved as 1.
		Play.StartAt (0);
		Assert.Contains ("Dlg1Text: \"Watch a short video and get free hint?\"", Play.Do ("click HintBtn"));
		string screen = Play.Do ("click WatchBtn");
		Assert.Contains ("log: Chartboost: interstitial shown at Default", screen);
		Assert.Contains ("MainImg: dialogImg/hintImg/hint0", screen);
		Assert.Contains ("Sub2Img1: dialogImg/hintSubImg/hint0_s1", screen);
		Assert.Equal (1, Play.Flag (107));
		screen = Play.Do ("click HintCloseBtn");
		Assert.DoesNotContain ("MainImg", screen);
		Assert.Contains ("CenterBtn", Buttons (screen));
	}

	[Fact]
	public void DoorOpenImageClosesAndInClearModeWipesProgressToTitle () {
		Play.StartAt (0, new[] { 26, 3 });
		MainUIManager mainUI = GameObject.Find ("MainUI").GetComponent<MainUIManager> ();
		// ShowDoorOpenImg(1) shows door 1 and hides the move buttons, and clicking the image
		// returns to place 0.
		mainUI.ShowDoorOpenImg (1);
		string screen = Game.ScreenText ();
		Assert.Contains ("DoorOpenImg: dialogImg/doorOpen/door1", screen);
		Assert.Contains ("OpenText: dialogImg/doorOpen/openText1", screen);
		Assert.DoesNotContain ("CenterBtn", Buttons (screen));
		screen = Play.Do ("click DoorOpenImg");
		Assert.StartsWith ("[game] place 0\n", screen);
		Assert.DoesNotContain ("DoorOpenImg", screen);
		Assert.Contains ("CenterBtn", Buttons (screen));

		// ShowDoorOpenImg(0) instead goes to the title and removes placeFlag from the prefs once
		// the game quits.
		mainUI.ShowDoorOpenImg (0);
		Assert.StartsWith ("[title]", Play.Do ("click DoorOpenImg"));
		Game.Quit ();
		Assert.Null (Play.Pref ("placeFlag"));
	}

	[Fact]
	public void ShareButtonsOpenTheirUrls () {
		Play.StartAt (0);
		Assert.Contains ("log: OpenURL: http://twitter.com/intent/tweet?text=http%3a%2f%2fbit.ly%2f2cEk7i8", Play.Do ("click TweetBtn"));
		Assert.Contains ("log: OpenURL: http://line.naver.jp/R/msg/text/?http%3a%2f%2fbit.ly%2f2cEk7i8", Play.Do ("click LineBtn"));
	}

	[Fact]
	public void GimmickSoundIsPlayed () {
		Play.StartAt (51);
		Assert.Contains ("log: Sound: sounds/futon-dive1", Play.Do ("tap TapArea_1"));
	}

	[Fact]
	public void SofaAnimatesOnceAndTitleAnimationsStop () {
		Play.StartAt (0);
		// Game.Start reloads the title. After the start click, ten frames step the sofa animation,
		// and the next tap logs both title animations back to default and clears the sofa sprite.
		Game.Start ();
		GameObject.Find ("StartBtn").GetComponent<Button> ().onClick.Invoke ();
		for (int i = 0; i < 10; i++) {
			Engine.Frame ();
		}
		Assert.StartsWith ("aniFile/sofa/place0ani", GameObject.Find ("Sofa").GetComponent<SpriteRenderer> ().sprite.name);
		string screen = Game.Command ("tap");
		Assert.Contains ("log: Animation TitleBg: bgDef", screen);
		Assert.Contains ("log: Animation StartBtn: btnDef", screen);
		Assert.Null (GameObject.Find ("Sofa").GetComponent<SpriteRenderer> ().sprite);
	}

	[Fact]
	public void GameClearAsksForAReviewAndReturnsToTitle () {
		// Flag 54 = 7 makes tap 1 at place 54 open the clear scene with its review prompt and
		// sound.
		Play.StartAt (54, new[] { 54, 7 });
		string screen = Play.Do ("tap TapArea_1");
		Assert.StartsWith ("[gameClear]", screen);
		Assert.Contains ("HeaderText: \"Rate this game\"", screen);
		Assert.Contains ("log: Sound: sounds/clear", screen);
		Assert.Contains ("log: OpenURL: https://play.google.com/store/apps/details?id=com.synevia.wappoiesc&hl=ja", Play.Do ("click ReviewBtn"));
		Assert.StartsWith ("[title]", Play.Do ("click TitleBtn"));
	}

	[Fact]
	public void Place0DoorsGiveTheirItemOnceOpenedAndOtherwiseComment () {
		// Tap 3 only comments, while a bare tap shows the door image place0diff7. Tap 2 then gives
		// item 3 and sets flag 73, and after a restart the door image is gone while tap 2 still
		// gives item 3.
		Play.StartAt (0, new[] { 26, 3 });
		Assert.Contains ("ComText: \"A ball mark.\"", Play.Do ("tap TapArea_3"));
		Assert.Contains ("place0Diff2: roomBG/place0/place0diff7", Play.Do ("tap"));
		string screen = Play.Do ("tap TapArea_2");
		Assert.Contains ("ItemBox0(item3) ItemBox1 ", screen);
		Assert.Equal (1, Play.Flag (73));
		screen = Play.Restart ();
		Assert.DoesNotContain ("place0Diff2", screen);
		Assert.Contains ("ItemBox0(item3) ItemBox1 ", Play.Do ("tap TapArea_2"));
	}

	[Fact]
	public void Place1LightWithItem27AndTheEndingAnimation () {
		// Without flag 46, using item 27 on the light consumes it, changes the background and sets
		// flag 93.
		Play.StartAt (1, null, new[] { 27 });
		string screen = Play.Do ("click ItemBox0", "tap TapArea_2");
		Assert.Contains ("log: Sound: sounds/fireworks2", screen);
		Assert.Contains ("Background: roomBG/place1/place1a", screen);
		Assert.DoesNotContain ("(item27)", screen);
		Assert.Equal (1, Play.Flag (93));

		// With flag 46 = 1 the same use moves to place 53 instead, and center then goes on to 54.
		Play.StartAt (1, new[] { 46, 1 }, new[] { 27 });
		screen = Play.Do ("click ItemBox0", "tap TapArea_2");
		Assert.StartsWith ("[game] place 53\n", screen);
		Assert.Contains ("log: Sound: sounds/magic-cure4", screen);
		Assert.Contains ("Background: roomBG/place53/place53", screen);
		Assert.StartsWith ("[game] place 54\n", Play.Do ("click CenterBtn"));
	}

	[Fact]
	public void TapsMoveBetweenViews () {
		// Each row is a start place, flag pairs, a tap and the place that tap should lead to.
		var moves = new[] {
			new { place = 2, flags = new int[0], tap = "TapArea_1", to = 1 },
			new { place = 3, flags = new int[0], tap = "TapArea_2", to = 20 },
			new { place = 4, flags = new int[0], tap = "TapArea_2", to = 26 },
			new { place = 5, flags = new int[0], tap = "TapArea_4", to = 35 },
			new { place = 10, flags = new int[0], tap = "TapArea_3", to = 12 },
			new { place = 17, flags = new[] { 18, 1 }, tap = "TapArea_2", to = 19 },
			new { place = 22, flags = new int[0], tap = "TapArea_2", to = 25 },
			new { place = 27, flags = new int[0], tap = "TapArea_1", to = 28 },
			new { place = 35, flags = new int[0], tap = "TapArea_6", to = 37 },
			new { place = 40, flags = new[] { 41, 1 }, tap = "TapArea_3", to = 42 },
			new { place = 51, flags = new[] { 51, 1 }, tap = "TapArea_4", to = 15 },
		};
		foreach (var move in moves) {
			Play.StartAt (move.place, move.flags);
			Assert.StartsWith ("[game] place " + move.to + "\n", Play.Do ("tap " + move.tap));
		}
		// At places 42 and 47, taps switch the background variant instead of the place.
		Play.StartAt (42);
		Assert.Contains ("Background: roomBG/place42/place42a", Play.Do ("tap TapArea_1"));
		Assert.Contains ("Background: roomBG/place42/place42\n", Play.Do ("tap TapArea_2"));
		Play.StartAt (47, new[] { 47, 1 });
		Assert.Contains ("Background: roomBG/place47/place47d", Play.Do ("tap TapArea_2"));
		Assert.Contains ("Background: roomBG/place47/place47a", Play.Do ("tap TapArea_3"));
	}

	[Fact]
	public void ItemsArePickedUpOnce () {
		// Picking up item 15 sets flag 17, and after a restart TapArea_1 is no longer offered.
		Play.StartAt (17);
		Assert.Contains ("ItemBox0(item15) ItemBox1 ", Play.Do ("tap TapArea_1"));
		Assert.Equal (1, Play.Flag (17));
		Assert.DoesNotContain ("TapArea_1", Play.Restart ());
		// With flag 26 = 3, tapping area 2 at place 31 leaves areas 1 and 3 tappable.
		Play.StartAt (31, new[] { 26, 3 });
		Assert.Contains ("tap: TapArea_1 TapArea_3\n", Play.Do ("tap TapArea_2"));
	}

	[Fact]
	public void ItemsAreUsedOnTheirPlace () {
		// Item 19 from box 0 used on tap 1 sets flag 47 and changes the background. Item 29 used
		// next turns box 1 into item 20 while box 0 still shows item 19.
		Play.StartAt (47, null, new[] { 19, 29 });
		string screen = Play.Do ("click ItemBox0", "tap TapArea_1");
		Assert.Contains ("log: Sound: sounds/fireworks2", screen);
		Assert.Contains ("Background: roomBG/place47/place47b", screen);
		Assert.Equal (1, Play.Flag (47));
		screen = Play.Do ("click ItemBox1", "tap TapArea_1");
		Assert.Contains ("ItemBox0(item19) ItemBox1(item20) ", screen);
	}

	[Fact]
	public void Place27And28And52Animations () {
		// Using item 24 at place 28 sets flag 28 and moves to place 27.
		Play.StartAt (28, null, new[] { 24 });
		string screen = Play.Do ("click ItemBox0", "tap TapArea_1");
		Assert.Contains ("log: Sound: sounds/shoulder-touch1", screen);
		Assert.StartsWith ("[game] place 27\n", screen);
		Assert.Equal (1, Play.Flag (28));

		// Starting at 27 with flag 27 plays the drum, sets flag 96 and leaves only tap 1 and the
		// move buttons.
		screen = Play.StartAt (27, new[] { 27, 1 });
		Assert.Contains ("log: Sound: sounds/drum-japanese2", screen);
		Assert.Equal (1, Play.Flag (96));
		Assert.Contains ("tap: TapArea_1\n", screen);
		Assert.Contains ("CenterBtn", Buttons (screen));

		// Place 52 sends the player on at once: to 1 without flag 93, and to 53 with the wing
		// sound when it is set.
		Assert.StartsWith ("[game] place 1\n", Play.StartAt (52));
		screen = Play.StartAt (52, new[] { 93, 1 });
		Assert.Contains ("log: Sound: sounds/wing1", screen);
		Assert.StartsWith ("[game] place 53\n", screen);

		Play.StartAt (52, new[] { 27, 1, 28, 1, 96, 1 }, new[] { 28, 27 });
		// A long path through these places must log the magic-cure sound exactly once.
		screen = Play.Do ("click ItemBox1", "tap TapArea_2", "click LeftBtn", "click LeftBtn", "tap TapArea_3", "tap TapArea_1", "click ItemBox0", "tap TapArea_1", "click CenterBtn");
		Assert.StartsWith ("[game] place 53\n", screen);
		Assert.Single (screen.Split ('\n'), l => l == "log: Sound: sounds/magic-cure4");
	}

	[Fact]
	public void EndingTalksShowsTheLetterAndClearsWithProgressDeleted () {
		// Flag 54 = 4 starts the ending talk. Two more taps show the letter in place of the
		// background, the next tap clears the game, and quitting deletes both placeFlag and
		// currentPlace.
		Play.StartAt (54, new[] { 54, 4 });
		string screen = Play.Do ("tap TapArea_1");
		Assert.Contains ("TalkImg: dialogImg/talkDlg/talk15_en", screen);
		Assert.Contains ("Background: roomBG/place54/place545", screen);
		screen = Play.Do ("tap TapArea_1", "tap TapArea_1");
		Assert.Contains ("place54Diff0: ed/endLetter", screen);
		Assert.DoesNotContain ("Background", screen);
		Assert.StartsWith ("[gameClear]", Play.Do ("tap TapArea_1"));
		Game.Quit ();
		Assert.Null (Play.Pref ("placeFlag"));
		Assert.Null (Play.Pref ("currentPlace"));
	}
}
