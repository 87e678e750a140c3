/*
 * Runs a location whose overlays reflect progress held in many global flags. StartPlace picks one
 * of two backgrounds from flag 93 and loads all nineteen overlay sprites. It assigns those sprites
 * to overlay objects 0 to 14 through priority chains over flags 12, 14, 21, 26, 27 and 51, then
 * shows the location and the move targets. Finally it hides every overlay and re-enables each one
 * whose condition holds. EndPlace clears every overlay renderer and unloads all loaded sprites.
 * Each of the three tap handlers moves to a fixed location, and two of them first save flag 101 or
 * 102 as 1.
 */
using UnityEngine;

public class place2 : MonoBehaviour {

	//-----ゲーム進行に使用するステージ番号を設定-----
	public int placeNo;

	//-----このステージオブジェクト-----
	public GameObject placeObjects;

	//-----背景の画像データ-----
	private Sprite roombg;
	//-----背景のオブジェクト-----
	public GameObject background;

	//-----背景差分の画像データ-----
	private Sprite[] bgDiffsImg = new Sprite[19];
	//-----タップ箇所のオブジェクト-----
	public GameObject[] tapAreas;
	//-----背景差分のオブジェクト-----
	public GameObject[] bgDiffs;
	//-----左へ移動ボタンに割り当てる移動先のステージ番号オブジェクト-----
	public GameObject leftMovePlaceNo;
	//-----中央の移動ボタンに割り当てる移動先のステージ番号オブジェクト-----
	public GameObject centerMovePlaceNo;
	//-----右へ移動ボタンに割り当てる移動先のステージ番号オブジェクト-----
	public GameObject rightMovePlaceNo;

	//-----(参照フラグ)スクラッチが貼られてるかみてーーー
	private int divFlagNo = 73;
	//-----(参照フラグ)ジャングルの上にスクラッチはられてるかみてーーー
	private int divFlagNo2 = 74;
	//-----(参照フラグ)貼ってあるスクラッチの上に何もなしでスクラッチ貼られてるかみてーー
	private int divFlagNo3 = 75;
	//	-----(参照フラグ)寝室以外のメイクボードの上にスクラッチを貼られているかみて-----
	private int divFlagNo4 = 76;
	//	-----(参照フラグ)家具以外のメイクボードの上にスクラッチを貼られているかみて-----
	private int divFlagNo5 = 77;
	//	-----(参照フラグ)暗室がみせいかみてえ-----
	private int divFlagNo6 = 93;
	//	-----(参照フラグ)back押したっけーーー-----
	private int divFlagNo7 = 101;
	//	-----(参照フラグ)home押したっけーーー-----
	private int divFlagNo8 = 102;

	//-----場所移動した時に非アクティブにする-----
	public void InitialSetup(){
		placeObjects.SetActive(false);
	}


	//-----ステージ表示-----
	public void StartPlace(){

		//-----背景画像をセット-----
		if (FlagController.Instance.flagNo [divFlagNo6] == 1) {
			// Flag 93 equal to 1 selects the place2a background, and any other value keeps the
			// default one.
			roombg = Resources.Load<Sprite> ("roomBG/place2/place2a");
		} else {
			roombg = Resources.Load<Sprite> ("roomBG/place2/place2");
		}
		//-----背景のゲームオブジェクトに画像を割り当てる-----
		background.GetComponent<SpriteRenderer> ().sprite = roombg;

		//-----背景差分の画像をセット-----
		for (int x = 0; x < bgDiffsImg.Length; x++) {
			// All nineteen sprites, diff0 to diff18, are loaded on every entry, whether or not
			// their object is shown.
			string str = "roomBG/place2/place2diff"+x;
			bgDiffsImg [x] = Resources.Load<Sprite>(str);
		}
		// The first true test wins, so flag 27 outranks flags 12, 14, 21 and 26; for example, with
		// flag 12 at 1 and flag 21 at 1, image 4 is used.
		if (FlagController.Instance.flagNo [27] == 1) {
			bgDiffs [0].GetComponent<SpriteRenderer> ().sprite = bgDiffsImg [5];
		} 
		else if (FlagController.Instance.flagNo [12] == 1) {
			bgDiffs [0].GetComponent<SpriteRenderer> ().sprite = bgDiffsImg [4];
		} 
		else if (FlagController.Instance.flagNo [14] > 0) {
			bgDiffs [0].GetComponent<SpriteRenderer> ().sprite = bgDiffsImg [3];
		}
		else if (FlagController.Instance.flagNo [21] == 1) {
			bgDiffs [0].GetComponent<SpriteRenderer> ().sprite = bgDiffsImg [2];
		}
		else if (FlagController.Instance.flagNo [26] == 3) {
			bgDiffs [0].GetComponent<SpriteRenderer> ().sprite = bgDiffsImg [1];
		} 
		else {
			bgDiffs [0].GetComponent<SpriteRenderer> ().sprite = bgDiffsImg [0];
		}

		// Overlay 1 follows the same order with images 8, 7 and 6, and it gets no sprite if none
		// of the tests applies.
		if (FlagController.Instance.flagNo [27] == 1) {
			bgDiffs [1].GetComponent<SpriteRenderer> ().sprite = bgDiffsImg [8];
		}
		else if (FlagController.Instance.flagNo [12] == 1) {
			bgDiffs [1].GetComponent<SpriteRenderer> ().sprite = bgDiffsImg [7];
		} 
		else if (FlagController.Instance.flagNo [14] > 0) {
			bgDiffs [1].GetComponent<SpriteRenderer> ().sprite = bgDiffsImg [6];
		} 
		else {
			bgDiffs [1].GetComponent<SpriteRenderer> ().sprite = null;
		}

		for (int x = 2; x < 7; x++) {
			bgDiffs [x].GetComponent<SpriteRenderer> ().sprite = bgDiffsImg [9];
		}

		// The index offset is 3, so overlay 7 gets image 10 and overlay 11 gets image 14.
		for (int x = 7; x < 12; x++) {
			bgDiffs [x].GetComponent<SpriteRenderer> ().sprite = bgDiffsImg [x + 3];
		}
		bgDiffs [12].GetComponent<SpriteRenderer> ().sprite = bgDiffsImg [15];

		if (FlagController.Instance.flagNo [14] > 0 && FlagController.Instance.flagNo [51] == 0) {
			// Overlay 13 switches to image 17 only when flag 14 is above 0 and flag 51 is 0.
			bgDiffs [13].GetComponent<SpriteRenderer> ().sprite = bgDiffsImg [17];
		} 
		else {
			bgDiffs [13].GetComponent<SpriteRenderer> ().sprite = bgDiffsImg [16];
		}

		bgDiffs [14].GetComponent<SpriteRenderer> ().sprite = bgDiffsImg [18];

		//-----stage表示設定-----
		placeObjects.SetActive(true);

		//-----選択移動ボタンで使用するため、各方向のステージ番号オブジェクトをコントローラーに割り当てる-----
		GameObject.Find ("MoveBtn").GetComponent<MoveBtnController>().SetLeftMovePlaceNo (leftMovePlaceNo);
		GameObject.Find ("MoveBtn").GetComponent<MoveBtnController>().SetCenterMovePlaceNo (centerMovePlaceNo);
		GameObject.Find ("MoveBtn").GetComponent<MoveBtnController>().SetRightMovePlaceNo (rightMovePlaceNo);

		//-----タップオブジェクトの表示設定-----
		tapAreas[0].SetActive (true);   //TapArea_1
		tapAreas[1].SetActive (true);   //猫
		tapAreas[2].SetActive (true);   //MoveBtn

		//-----背景差分オブジェクトの表示設定-----
		for (int x = 0; x < bgDiffs.Length; x++) {
			// All overlays are hidden first because they keep their state from the last visit, and
			// the checks below then enable only those whose condition holds.
			bgDiffs [x].SetActive (false);
		}

		// Overlays 0 and 1 show only while flag 93 is 0, which is the same case in which the
		// default background is loaded.
		if (FlagController.Instance.flagNo [divFlagNo6] == 0) {
			bgDiffs[0].SetActive(true);
		} 
		if (FlagController.Instance.flagNo [14] > 0 && FlagController.Instance.flagNo [divFlagNo6] == 0) {
			bgDiffs[1].SetActive(true);
		}
			// Overlays 2 to 6 each need a progress flag set and their own guard flag, 73 to 77,
			// still at 0; for example, flag 26 at 3 with flag 73 at 0 shows overlay 2.
			if (FlagController.Instance.flagNo [26] == 3 && FlagController.Instance.flagNo [divFlagNo] == 0) {
				bgDiffs [2].SetActive (true);
			}  
			if (FlagController.Instance.flagNo [21] == 1 && FlagController.Instance.flagNo [divFlagNo2] == 0) {
				bgDiffs [3].SetActive (true);
			}
			if (FlagController.Instance.flagNo [14] > 0 && FlagController.Instance.flagNo [divFlagNo3] == 0) {
				bgDiffs [4].SetActive (true);
			}
		if (FlagController.Instance.flagNo [12] == 1 && FlagController.Instance.flagNo [divFlagNo4] == 0) {
			bgDiffs [5].SetActive (true);
		}
			if (FlagController.Instance.flagNo [27] == 1 && FlagController.Instance.flagNo [divFlagNo5] == 0) {
				bgDiffs [6].SetActive (true);
			}
		if (FlagController.Instance.flagNo [14] == 0) {
			bgDiffs [9].SetActive (true);
		}
			// Overlays 7 to 12 show while their progress flag is unset, so overlay 7 appears while
			// flag 26 is below 3, and overlay 2 can appear only once flag 26 reaches 3.
			if (FlagController.Instance.flagNo [26] < 3) {
				bgDiffs [7].SetActive (true);
			}
			if (FlagController.Instance.flagNo [21] == 0) {
				bgDiffs [8].SetActive (true);
			}
			if (FlagController.Instance.flagNo [12] == 0) {
				bgDiffs [10].SetActive (true);
			}
			if (FlagController.Instance.flagNo [27] == 0) {
				bgDiffs [11].SetActive (true);
			}
		if (FlagController.Instance.flagNo [12] == 0) {
			bgDiffs [12].SetActive (true);
		}
		// With flag 14 at 0, overlay 13 shows image 16; with flag 14 at 2 and flag 51 at 0, it
		// shows image 17; with flag 14 above 0 and flag 51 nonzero, it stays hidden.
		if (FlagController.Instance.flagNo [14] == 0 || FlagController.Instance.flagNo [51] == 0) {
			bgDiffs [13].SetActive (true);
		} 

		if (FlagController.Instance.flagNo [0] == 0) {
			bgDiffs [14].SetActive (true);
		} 

	}

	//-----場所移動した時に非アクティブにして不要な画像データを破棄する-----
	public void EndPlace(){
		//-----ステージ非表示-----
		placeObjects.SetActive(false);

		//-----非表示になる背景です。不要なファイルなので読み込んだ背景画像データを破棄-----
		background.GetComponent<SpriteRenderer> ().sprite = null;
		Resources.UnloadAsset (roombg);

		//-----非表示になる背景差分です。不要なファイルなので読み込んだ背景差分画像データを破棄-----
		for (int x = 0; x < bgDiffs.Length; x++) {
			bgDiffs [x].GetComponent<SpriteRenderer> ().sprite = null;
		}
		for (int x = 0; x < bgDiffsImg.Length; x++) {
			// Every renderer was cleared in the loop above before these sprites are unloaded.
			Resources.UnloadAsset (bgDiffsImg[x]);
		}

		//-----メモリエラー防止のため破棄-----
		Resources.UnloadUnusedAssets ();
	}

	//-----タップされたオブジェクトに応じて関数を呼び出す-----
	public void doGimmick(GameObject _obj){
		//-----タップされたオブジェクトはどれだ！-----
		int tapObjNo = -1;	//-----初期値-----
		for(int i = 0 ; i < tapAreas.Length ; i++){
			// Tap areas are matched by name, and with duplicate names the last match wins.
			if (tapAreas[i].name == _obj.name) {
				tapObjNo = i;
			} 
		}

		//-----特定したオブジェクトに応じて関数を呼び出す
		if (tapObjNo != -1) {
			switch (tapObjNo) {
			case 0:			//-----no0:左端へ移動-----
				gimmick1 ();	//-----呼び出す関数-----
				break;
			case 1:			//-----no1:猫
				gimmick2 ();	//-----呼び出す関数-----
				break;
			case 2:			//-----no2:扉へ移動-----
				gimmick3 ();	//-----呼び出す関数-----
				break;
			}
		}
	}

	//-----左端へ移動-----
	private void gimmick1(){
		GameObject.Find ("GamesceneController").GetComponent<GamesceneController> ().MovePlace (1);
	}

	//-----猫へ移動-----
	private void gimmick2(){
		// Unlike gimmick1, this handler and gimmick3 record the tap by saving a flag as 1 before
		// calling MovePlace.
		FlagController.Instance.saveFlag (divFlagNo7, 1);
		GameObject.Find ("GamesceneController").GetComponent<GamesceneController> ().MovePlace (10);
	}

	//-----扉へ移動-----
	private void gimmick3(){
		FlagController.Instance.saveFlag (divFlagNo8, 1);
		GameObject.Find ("GamesceneController").GetComponent<GamesceneController> ().MovePlace (35);
	}
}
