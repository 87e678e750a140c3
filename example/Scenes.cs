// The example's scenes: what the Unity editor holds for this game (objects, their wiring and the
// buttons' handlers), laid out by the example itself, the original scenes not being in the project.
using System;
using System.Collections.Generic;
using System.Reflection;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public static class Scenes {
	/// <summary>
	/// Size of GamesceneController.places: place0 to place55 all exist as objects, but only numbers
	/// listed in placeParts get a script and parts, so 7, 8 and 9 stay bare.
	/// </summary>
	public const int PLACE_COUNT = 56;

	// 場所ごとのタップエリア数と差分数 (スクリプトが使う添字から)
	private static readonly Dictionary<int, int[]> placeParts = new Dictionary<int, int[]> {
		{ 0, new[] { 6, 9 } }, { 1, new[] { 2, 9 } }, { 2, new[] { 3, 15 } }, { 3, new[] { 4, 4 } },
		{ 4, new[] { 4, 8 } }, { 5, new[] { 4, 7 } }, { 6, new[] { 1, 0 } }, { 10, new[] { 5, 2 } },
		{ 11, new[] { 2, 0 } }, { 12, new[] { 6, 22 } }, { 13, new[] { 1, 1 } }, { 14, new[] { 9, 13 } },
		{ 15, new[] { 1, 0 } }, { 16, new[] { 1, 1 } }, { 17, new[] { 2, 1 } }, { 18, new[] { 1, 1 } },
		{ 19, new[] { 1, 0 } }, { 20, new[] { 1, 0 } }, { 21, new[] { 2, 2 } }, { 22, new[] { 6, 6 } },
		{ 23, new[] { 1, 0 } }, { 24, new[] { 1, 1 } }, { 25, new[] { 1, 0 } }, { 26, new[] { 3, 8 } },
		{ 27, new[] { 3, 11 } }, { 28, new[] { 1, 1 } }, { 29, new[] { 3, 3 } }, { 30, new[] { 3, 3 } },
		{ 31, new[] { 4, 4 } }, { 32, new[] { 1, 0 } }, { 33, new[] { 2, 0 } }, { 34, new[] { 1, 0 } },
		{ 35, new[] { 8, 5 } }, { 36, new[] { 1, 1 } }, { 37, new[] { 1, 6 } }, { 38, new[] { 1, 1 } },
		{ 39, new[] { 21, 21 } }, { 40, new[] { 3, 0 } }, { 41, new[] { 1, 0 } }, { 42, new[] { 2, 0 } },
		{ 43, new[] { 1, 3 } }, { 44, new[] { 1, 1 } }, { 45, new[] { 2, 2 } }, { 46, new[] { 3, 2 } },
		{ 47, new[] { 3, 0 } }, { 48, new[] { 1, 1 } }, { 49, new[] { 1, 0 } }, { 50, new[] { 1, 1 } },
		{ 51, new[] { 4, 1 } }, { 52, new[] { 1, 1 } }, { 53, new[] { 1, 1 } }, { 54, new[] { 1, 1 } },
		{ 55, new[] { 1, 0 } },
	};

	// 中央ボタンの移動先 (center, center2)
	private static readonly Dictionary<int, int[]> centerMoves = new Dictionary<int, int[]> {
		{ 0, new[] { 1 } }, { 6, new[] { 5 } }, { 11, new[] { 10 } }, { 12, new[] { 10 } }, { 13, new[] { 10 } },
		{ 14, new[] { 10 } }, { 15, new[] { 10 } }, { 16, new[] { 10 } }, { 17, new[] { 10 } }, { 18, new[] { 17 } },
		{ 19, new[] { 17 } }, { 20, new[] { 3 } }, { 21, new[] { 3 } }, { 23, new[] { 22 } }, { 24, new[] { 22 } },
		{ 25, new[] { 22 } }, { 26, new[] { 4 } }, { 27, new[] { 4 } }, { 28, new[] { 27 } }, { 29, new[] { 27 } },
		{ 30, new[] { 27 } }, { 32, new[] { 5 } }, { 33, new[] { 5 } }, { 34, new[] { 5 } }, { 36, new[] { 35 } },
		{ 37, new[] { 35 } }, { 41, new[] { 40 } }, { 42, new[] { 40 } }, { 43, new[] { 40 } }, { 46, new[] { 27 } },
		{ 50, new[] { 46 } }, { 51, new[] { 10 } }, { 53, new[] { 54 } }, { 55, new[] { 52 } },
		{ 38, new[] { 6 } }, { 39, new[] { 6 } }, { 40, new[] { 6 } }, { 44, new[] { 6 } }, { 45, new[] { 6 } },
		{ 47, new[] { 6 } }, { 48, new[] { 6 } }, { 49, new[] { 6 } },
		{ 10, new[] { 3, 2 } }, { 22, new[] { 3, 4 } }, { 31, new[] { 4, 5 } }, { 35, new[] { 5, 2 } },
	};

	// 左右ボタンで回る部屋 (右 = 次、左 = 前)
	private static readonly int[][] rings = new int[][] {
		new[] { 1, 2, 3, 4, 5 },
		new[] { 6, 38, 39, 40, 44, 45, 47, 48, 49 },
	};

	/// <summary>
	/// Tap point for a bare tap. x 600 and y 1100 lie beyond every area BuildPlace lays out; the
	/// most, 21 areas, span x 50 to 550 and y 100 to 400.
	/// </summary>
	public static readonly Vector3 EmptySpace = new Vector3 (600, 1100, 0);

	/// <summary>
	/// Each name maps to a build action that Engine runs while loading that scene.
	/// </summary>
	public static void Register () {
		Engine.RegisterScene ("title", BuildTitle);
		Engine.RegisterScene ("game", BuildGame);
		Engine.RegisterScene ("gameClear", BuildGameClear);
	}

	private static void BuildTitle () {
		GameObject bg = Obj ("TitleBg", null);
		bg.AddComponent<Animator> ();
		BgAinController bgAnim = bg.AddComponent<BgAinController> ();
		Button start = Btn ("StartBtn", null, null);
		start.gameObject.AddComponent<Animator> ();
		BtnAniController btnAnim = start.gameObject.AddComponent<BtnAniController> ();
		// Start's listener stops both title animations before asking for the game scene.
		start.onClick.AddListener (() => {
			bgAnim.stopBgAnim1 ();
			btnAnim.stopBtnAnim ();
			SceneManager.LoadScene ("game");
		});
	}

	/// <summary>
	/// Builds the game scene and fills every public field the scripts need. Load calls Activate
	/// only after this returns, and Start comes in a later frame, so Start sees every field set
	/// here.
	/// </summary>
	private static void BuildGame () {
		Obj ("Main Camera", null).AddComponent<Camera> ();
		GamesceneController gc = Obj ("GamesceneController", null).AddComponent<GamesceneController> ();
		Obj ("FlagController", null).AddComponent<FlagController> ();
		GameObject sound = Obj ("SoundController", null);
		// The sound script plays through an AudioSource on its own object.
		sound.AddComponent<SoundController> ().audioSE = sound.AddComponent<AudioSource> ();
		GameObject background = Obj ("Background", null);
		background.AddComponent<SpriteRenderer> ();

		MoveBtnController moveBtn = Obj ("MoveBtn", null).AddComponent<MoveBtnController> ();
		// The three move buttons are children of MoveBtn and call GamesceneController's handlers.
		// MoveBtnController gets their objects so it can show and hide them.
		Button left = Btn ("LeftBtn", moveBtn.gameObject, gc.LeftBtnTapped);
		Button center = Btn ("CenterBtn", moveBtn.gameObject, gc.CenterBtnTapped);
		Button right = Btn ("RightBtn", moveBtn.gameObject, gc.RightBtnTapped);
		moveBtn.leftBtn = left.gameObject;
		moveBtn.centerBtn = center.gameObject;
		moveBtn.rightBtn = right.gameObject;

		MainUIManager mainUI = Obj ("MainUI", null).AddComponent<MainUIManager> ();
		// The order is left, center, right. ItemController turns all three off while its dialog is
		// open and back on when it closes.
		mainUI.moveBtns = new Button[] { left, center, right };

		GameObject itemBoxes = Obj ("ItemBoxes", null);
		ItemController items = itemBoxes.AddComponent<ItemController> ();
		itemBoxes.AddComponent<EscapeItem> ();
		items.mainUIManager = mainUI;
		items.itemBoxes = new ItemBoxController[10];
		for (int i = 0; i < items.itemBoxes.Length; i++) {
			// A copy for each pass: otherwise the lambdas would all share i, see 10 after the loop
			// and index past the last box.
			int boxNo = i;
			Button box = Btn ("ItemBox" + i, itemBoxes, () => items.tapItemBox (boxNo));
			ItemBoxController boxCtrl = box.gameObject.AddComponent<ItemBoxController> ();
			boxCtrl.boxNo = i;
			boxCtrl.itembox_root = items;
			// The box's icon is the Image that Btn puts on the button, and ItemController swaps
			// its sprite.
			boxCtrl.itemImage = box.GetComponent<Image> ();
			items.itemBoxes [i] = boxCtrl;
		}
		// The item dialog starts inactive under ItemBoxes. ItemController opens it when the
		// selected item's box is tapped again.
		items.itemDlg = Obj ("ItemDlg", itemBoxes, false);
		items.itemDlgImg = Btn ("ItemDlgImg", items.itemDlg, items.tapItemDlg).GetComponent<Image> ();
		Btn ("ItemDlgClose", items.itemDlg, items.closeItemDlg);

		gc.comController = Obj ("ComArea", null).AddComponent<CommentController> ();
		gc.comController.comText = Obj ("ComText", gc.comController.gameObject).AddComponent<Text> ();
		gc.talkDlgController = Obj ("TalkArea", null).AddComponent<TalkDlgController> ();
		gc.talkDlgController.talkImg = Obj ("TalkImg", gc.talkDlgController.gameObject).AddComponent<Image> ();

		// The tutorial dialog starts inactive, so the children built below are inactive in the
		// hierarchy with it.
		GameObject tut = Obj ("TutDlg", null, false);
		gc.tutDlg = tut.AddComponent<TutDlgController> ();
		gc.tutDlg.mainUIManager = mainUI;
		gc.tutDlg.tutImg = Obj ("TutImg", tut).AddComponent<Image> ();
		gc.tutDlg.btnPre = Btn ("TutPre", tut, gc.tutDlg.pagePre).gameObject;
		gc.tutDlg.btnNext = Btn ("TutNext", tut, gc.tutDlg.pageNext).gameObject;
		gc.tutDlg.btnClose = Btn ("TutClose", tut, gc.tutDlg.closeTutDlg).GetComponent<Image> ();

		mainUI.doorOpenImg = Btn ("DoorOpenImg", mainUI.gameObject, mainUI.CloseDoorOpenImg).gameObject;
		// It is deactivated after the button exists, so OpenText, made below as its child, starts
		// hidden too.
		mainUI.doorOpenImg.SetActive (false);
		mainUI.openText = Obj ("OpenText", mainUI.doorOpenImg).AddComponent<Image> ();
		mainUI.doorImgs = new Sprite[] { Resources.Load<Sprite> ("dialogImg/doorOpen/door0"), Resources.Load<Sprite> ("dialogImg/doorOpen/door1") };
		mainUI.openTexts = new Sprite[] { Resources.Load<Sprite> ("dialogImg/doorOpen/openText0"), Resources.Load<Sprite> ("dialogImg/doorOpen/openText1") };

		BuildHint (gc, mainUI);
		// The tweet handler is added afterwards because SnsController lives on the button's own
		// object and does not exist yet when Btn runs.
		Button tweet = Btn ("TweetBtn", null, null);
		SnsController sns = tweet.gameObject.AddComponent<SnsController> ();
		tweet.onClick.AddListener (sns.TweetBtn);
		Btn ("LineBtn", null, sns.LineBtn);

		// All 56 place objects exist before any place is built, so BuildPlace can give a script a
		// neighbour with a higher number, such as place38 to place6.
		gc.places = new GameObject[PLACE_COUNT];
		for (int n = 0; n < PLACE_COUNT; n++) {
			gc.places [n] = Obj ("place" + n, null);
		}
		for (int n = 0; n < PLACE_COUNT; n++) {
			if (placeParts.ContainsKey (n)) {
				BuildPlace (n, gc, background, mainUI);
			}
		}
	}

	/// <summary>
	/// Builds the hint dialog and its two inner dialogs, all inactive and linked to
	/// HintDlgController. HintBtn calls its initialSetUp.
	/// </summary>
	private static void BuildHint (GamesceneController _gc, MainUIManager _mainUI) {
		Button hintBtn = Btn ("HintBtn", null, null);
		_gc.hintDlg = Obj ("HintDlg", null, false);
		HintDlgController hint = _gc.hintDlg.AddComponent<HintDlgController> ();
		hintBtn.onClick.AddListener (hint.initialSetUp);
		hint.mainUIManager = _mainUI;

		GameObject dlg1 = Obj ("HintDlg1", _gc.hintDlg, false);
		HintDlg1Controller h1 = dlg1.AddComponent<HintDlg1Controller> ();
		hint.hintDlg1 = h1;
		h1.hintDlgController = hint;
		h1.dlg1Bg = dlg1.AddComponent<Image> ();
		h1.textDlg = Obj ("Dlg1Text", dlg1).AddComponent<Text> ();
		Button watch = Btn ("WatchBtn", dlg1, h1.watchVideo1);
		Button dontWatch = Btn ("DontWatchBtn", dlg1, h1.closeDlg1);
		h1.btnWatch = watch.gameObject;
		h1.btnDWatch = dontWatch.gameObject;
		h1.btnDlg1Yes = watch.GetComponent<Image> ();
		h1.btnDlg1No = dontWatch.GetComponent<Image> ();
		h1.textWatch = Obj ("WatchText", watch.gameObject).AddComponent<Text> ();
		h1.textDontwatch = Obj ("DontWatchText", dontWatch.gameObject).AddComponent<Text> ();

		GameObject dlg2 = Obj ("HintDlg2", _gc.hintDlg, false);
		hintDlg2Controller h2 = dlg2.AddComponent<hintDlg2Controller> ();
		hint.hintDlg2 = h2;
		h2.hintDlgController = hint;
		h2.subImgBg0 = Obj ("SubImgBg0", dlg2).AddComponent<Image> ();
		h2.subImgBg1 = Obj ("SubImgBg1", dlg2).AddComponent<Image> ();
		h2.subImgBg2 = Obj ("SubImgBg2", dlg2).AddComponent<Image> ();
		h2.mainBg = Obj ("MainBg", dlg2);
		h2.mainImgBg = h2.mainBg.AddComponent<Image> ();
		h2.mainImg = Obj ("MainImg", h2.mainBg).AddComponent<Image> ();
		h2.subBg1 = Obj ("SubBg1", dlg2);
		h2.sub1Img0 = Obj ("Sub1Img0", h2.subBg1).AddComponent<Image> ();
		h2.subBg2 = Obj ("SubBg2", dlg2);
		h2.sub2Img0 = Obj ("Sub2Img0", h2.subBg2).AddComponent<Image> ();
		h2.sub2Img1 = Obj ("Sub2Img1", h2.subBg2).AddComponent<Image> ();
		h2.subBg3 = Obj ("SubBg3", dlg2);
		h2.sub3Img0 = Obj ("Sub3Img0", h2.subBg3).AddComponent<Image> ();
		h2.sub3Img1 = Obj ("Sub3Img1", h2.subBg3).AddComponent<Image> ();
		h2.sub3Img2 = Obj ("Sub3Img2", h2.subBg3).AddComponent<Image> ();
		Button close = Btn ("HintCloseBtn", dlg2, h2.closeDlg2);
		h2.btnClose = close.gameObject;
		h2.btnCloseImg = close.GetComponent<Image> ();
	}

	// placeN: 配置物、タップエリア、差分、移動先をスクリプトの公開フィールドに入れる
	private static void BuildPlace (int _n, GamesceneController _gc, GameObject _background, MainUIManager _mainUI) {
		GameObject place = _gc.places [_n];
		// The script class is looked up by name in the assembly that holds GamesceneController, so
		// place12 gets the class place12.
		Type type = typeof(GamesceneController).Assembly.GetType ("place" + _n);
		Component script = place.AddComponent (type);
		GameObject objects = Obj ("place" + _n + "Objects", place);

		GameObject[] tapAreas = new GameObject[placeParts [_n] [0]];
		for (int i = 0; i < tapAreas.Length; i++) {
			// Names count from TapArea_1. Positions form rows of six, 100 apart, starting at (50,
			// 100): the eighth area, i = 7, sits at (150, 200) with an 80 by 80 collider.
			tapAreas [i] = Obj ("TapArea_" + (i + 1), objects);
			tapAreas [i].transform.position = new Vector3 (50 + (i % 6) * 100, 100 + (i / 6) * 100, 0);
			tapAreas [i].AddComponent<Collider2D> ().size = new Vector2 (80, 80);
		}
		GameObject[] bgDiffs = new GameObject[placeParts [_n] [1]];
		for (int i = 0; i < bgDiffs.Length; i++) {
			// Diff objects are named by place and a zero-based index, so the last of place2's
			// fifteen is place2Diff14.
			bgDiffs [i] = Obj ("place" + _n + "Diff" + i, objects);
			bgDiffs [i].AddComponent<SpriteRenderer> ();
		}
		if (_n == 0) {
			// Only place0 gets a Sofa, with a sprite and a sofa animation script whose
			// destroyOnFinished is set.
			GameObject sofa = Obj ("Sofa", objects);
			sofa.AddComponent<SpriteRenderer> ();
			sofa.AddComponent<AnimationSofaController> ().destroyOnFinished = true;
		}

		int[] centers;
		// centers stays null for places with no entry, which leaves their center fields unset.
		centerMoves.TryGetValue (_n, out centers);
		int left = RingNext (_n, -1);
		int right = RingNext (_n, 1);
		// Each public field is filled by its exact name first, then by its type, then by its
		// prefix. For place6, first in its ring of nine, left wraps to place49, right is place38
		// and center is place5 from centerMoves.
		foreach (FieldInfo f in type.GetFields ()) {
			if (f.Name == "placeNo") {
				f.SetValue (script, _n);
			} else if (f.Name == "placeObjects") {
				f.SetValue (script, objects);
			} else if (f.Name == "background") {
				f.SetValue (script, _background);
			} else if (f.Name == "tapAreas") {
				f.SetValue (script, tapAreas);
			} else if (f.Name == "bgDiffs") {
				f.SetValue (script, bgDiffs);
			} else if (f.FieldType == typeof(CommentController)) {
				f.SetValue (script, _gc.comController);
			} else if (f.FieldType == typeof(TalkDlgController)) {
				f.SetValue (script, _gc.talkDlgController);
			} else if (f.FieldType == typeof(MainUIManager)) {
				f.SetValue (script, _mainUI);
			} else if (f.Name.StartsWith ("left") && left >= 0) {
				f.SetValue (script, _gc.places [left]);
			} else if (f.Name.StartsWith ("right") && right >= 0) {
				f.SetValue (script, _gc.places [right]);
			} else if (f.Name.StartsWith ("center") && centers != null) {
				// A name ending in 2 takes the second target: for place10, center goes to place3
				// and center2 to place2.
				int k = f.Name.EndsWith ("2") ? 1 : 0;
				// A place with only one target leaves its second center field unset.
				if (k < centers.Length) {
					f.SetValue (script, _gc.places [centers [k]]);
				}
			}
		}
	}

	// 環の中で _step 先の場所 (環にない場所は -1)
	private static int RingNext (int _n, int _step) {
		// Adding the ring length keeps the index non-negative. place1 stepping -1 gives (0 - 1 +
		// 5) % 5 = 4, which is place5, and place5 stepping +1 wraps to place1.
		foreach (int[] ring in rings) {
			int i = Array.IndexOf (ring, _n);
			if (i >= 0) {
				return ring [(i + _step + ring.Length) % ring.Length];
			}
		}
		return -1;
	}

	private static void BuildGameClear () {
		// The clear scene is a review dialog whose two buttons call the clear script's toReview
		// and returnToTitle, plus a clear sound loaded from Resources.
		Obj ("Main Camera", null).AddComponent<Camera> ();
		GameObject clear = Obj ("GameClear", null);
		GameClearController gcc = clear.AddComponent<GameClearController> ();
		gcc.audioSE = clear.AddComponent<AudioSource> ();
		gcc.clearSE = Resources.Load<AudioClip> ("sounds/clear");
		gcc.reviewDlg = Obj ("ReviewDlg", null);
		gcc.dlgBg = gcc.reviewDlg.AddComponent<Image> ();
		gcc.dlgHeaderText = Obj ("HeaderText", gcc.reviewDlg).AddComponent<Text> ();
		gcc.dlgText = Obj ("DlgText", gcc.reviewDlg).AddComponent<Text> ();
		Button review = Btn ("ReviewBtn", gcc.reviewDlg, gcc.toReview);
		gcc.btnReviewBg = review.GetComponent<Image> ();
		gcc.dlgBtnYesText = Obj ("ReviewBtnText", review.gameObject).AddComponent<Text> ();
		Button title = Btn ("TitleBtn", gcc.reviewDlg, gcc.returnToTitle);
		gcc.btnCloseBg = title.GetComponent<Image> ();
		gcc.dlgBtnNoText = Obj ("TitleBtnText", title.gameObject).AddComponent<Text> ();
	}

	/// <summary>
	/// With _active false the object starts hidden. Under an inactive parent it is inactive in the
	/// hierarchy even when _active is true.
	/// </summary>
	private static GameObject Obj (string _name, GameObject _parent, bool _active = true) {
		GameObject obj = new GameObject (_name);
		if (_parent != null) {
			obj.transform.SetParent (_parent.transform);
		}
		obj.SetActive (_active);
		return obj;
	}

	/// <summary>
	/// Every button carries an Image, which callers take for icons and backgrounds. A null handler
	/// leaves the caller to add a listener itself.
	/// </summary>
	private static Button Btn (string _name, GameObject _parent, Action _onClick) {
		GameObject obj = Obj (_name, _parent);
		obj.AddComponent<Image> ();
		Button btn = obj.AddComponent<Button> ();
		if (_onClick != null) {
			btn.onClick.AddListener (_onClick);
		}
		return btn;
	}
}
