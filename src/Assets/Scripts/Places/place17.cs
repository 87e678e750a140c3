/*
 * Runs one location. StartPlace loads a background and one overlay sprite from Resources, shows
 * the location, passes the three move targets to the MoveBtn controller and sets visibility from
 * this location's saved flag. EndPlace hides the location and unloads the sprites that StartPlace
 * stored in its fields. doGimmick finds the tapped area by name and runs its handler: one handler
 * advances the flag when an item check passes, and the other picks a destination from another
 * location's flag.
 */
using UnityEngine;

public class place17 : MonoBehaviour {

	//-----ゲーム進行に使用するステージ番号を設定-----
	public int placeNo;

	//-----このステージオブジェクト-----
	public GameObject placeObjects;

	//-----背景の画像データ-----
	private Sprite roombg;
	//-----背景のオブジェクト-----
	public GameObject background;

	//-----背景差分の画像データ-----
	private Sprite bgDiffsImg;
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

	//-----ゲーム進行を保存しているフラグの番号-----
	private int placeFlagNo;

	//-----場所移動した時に非アクティブにする-----
	public void InitialSetup(){
		placeObjects.SetActive(false);
	}


	//-----ステージ表示-----
	public void StartPlace(){

		//-----背景画像をセット-----
		roombg = Resources.Load<Sprite>("roomBG/place17/place17");
		//-----背景のゲームオブジェクトに画像を割り当てる-----
		background.GetComponent<SpriteRenderer> ().sprite = roombg;
		//-----背景差分の画像をセット-----
		bgDiffsImg = Resources.Load<Sprite>("roomBG/place17/place17diff0");
		// The overlay gets its sprite even when it ends up hidden below, so only its active state
		// depends on the flag.
		bgDiffs[0].GetComponent<SpriteRenderer> ().sprite = bgDiffsImg;

		//-----stage表示設定-----
		placeObjects.SetActive(true);

		//-----選択移動ボタンで使用するため、各方向のステージ番号オブジェクトをコントローラーに割り当てる-----
		GameObject.Find ("MoveBtn").GetComponent<MoveBtnController>().SetLeftMovePlaceNo (leftMovePlaceNo);
		GameObject.Find ("MoveBtn").GetComponent<MoveBtnController>().SetCenterMovePlaceNo (centerMovePlaceNo);
		GameObject.Find ("MoveBtn").GetComponent<MoveBtnController>().SetRightMovePlaceNo (rightMovePlaceNo);

		//-----ゲーム進行を保存しているフラグを取得-----
		placeFlagNo = FlagController.Instance.flagNo [placeNo];

		//-----背景差分オブジェクトの表示設定-----
		bgDiffs[0].SetActive (false);

		//-----タップオブジェクトの表示設定-----
		tapAreas[0].SetActive (false);
		tapAreas[1].SetActive (true);  //MoveBtn

		//-----ゲーム進行に応じた表示調整-----
		//-----タップ箇所オブジェクトの表示設定-----
		if(placeFlagNo==0){
			// At flag 0 the overlay and tap area 0 appear; once gimmick1 saves 1, they stay hidden
			// on later visits.
			bgDiffs[0].SetActive (true);
			tapAreas[0].SetActive (true);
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
		bgDiffs[0].GetComponent<SpriteRenderer> ().sprite = null;
		Resources.UnloadAsset (bgDiffsImg);

		//-----メモリエラー防止のため破棄-----
		Resources.UnloadUnusedAssets ();
	}

	//-----タップされたオブジェクトに応じて関数を呼び出す-----
	public void doGimmick(GameObject _obj){
		//-----タップされたオブジェクトはどれだ！-----
		int tapObjNo = -1;	//-----初期値-----
		for(int i = 0 ; i < tapAreas.Length ; i++){
			// Tap area names must differ, because the loop does not stop early and with duplicate
			// names the last match wins.
			if (tapAreas[i].name == _obj.name) {
				tapObjNo = i;
			} 
		}

		//-----特定したオブジェクトに応じて関数を呼び出す
		if (tapObjNo != -1) {
			switch (tapObjNo) {
			case 0:			//-----no0:押し入れ-----
				gimmick1 ();	//-----呼び出す関数-----
				break;
			case 1:			//-----no1:ドア-----
				gimmick2 ();	//-----呼び出す関数-----
				break;
			}
		}
	}

	//-----押し入れ-----
	private void gimmick1(){
		//-----ゲーム進行に応じた関数-----
		//-----ゲーム進行に応じてゲーム進行を保存しているフラグを操作-----
		//-----ゲーム進行に応じてフラグを保存-----
		if (placeFlagNo == 0 && GameObject.Find ("ItemBoxes").GetComponent<ItemController> ().itemGet (15)) {		//-----15:ライト
			// The local copy is raised along with the saved flag, so further taps during this
			// visit fail the flag 0 test.
			placeFlagNo = 1;
			FlagController.Instance.saveFlag (placeNo, placeFlagNo);
			//-----背景差分の非表示処理です。
			bgDiffs[0].GetComponent<SpriteRenderer> ().sprite = null;
		}
	}

	//-----ドア-----
	private void gimmick2(){
		// Flag 18 equal to 1 sends the door to location 19, and any other value sends it to
		// location 18.
		if (FlagController.Instance.flagNo [18] == 1) {
			GameObject.Find ("GamesceneController").GetComponent<GamesceneController> ().MovePlace (19);
		} else {
			GameObject.Find ("GamesceneController").GetComponent<GamesceneController> ().MovePlace (18);
		}
	}
}
