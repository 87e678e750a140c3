/*
 * Runs one location whose desk opens with a selected item. StartPlace reads this location's flag,
 * loads a background and one overlay sprite, shows the location and passes the three move targets
 * to the MoveBtn controller. It then shows tap area 0 at flag 0 or the overlay at flag 1. EndPlace
 * hides the location and unloads both sprites. A tap on the desk with item 13 selected saves flag
 * 1, uses the item, plays a sound and shows the overlay, then starts a coroutine that moves to
 * location 19.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class place18 : MonoBehaviour {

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

		//-----ゲーム進行を保存しているフラグを取得-----
		placeFlagNo = FlagController.Instance.flagNo [placeNo];

		//-----背景画像をセット-----
		roombg = Resources.Load<Sprite>("roomBG/place18/place18");
		//-----背景のゲームオブジェクトに画像を割り当てる-----
		background.GetComponent<SpriteRenderer> ().sprite = roombg;
		//-----背景差分の画像をセット-----
		bgDiffsImg = Resources.Load<Sprite>("roomBG/place18/place18diff0");
		bgDiffs[0].GetComponent<SpriteRenderer> ().sprite = bgDiffsImg;

		//-----stage表示設定-----
		placeObjects.SetActive(true);

		//-----選択移動ボタンで使用するため、各方向のステージ番号オブジェクトをコントローラーに割り当てる-----
		GameObject.Find ("MoveBtn").GetComponent<MoveBtnController>().SetLeftMovePlaceNo (leftMovePlaceNo);
		GameObject.Find ("MoveBtn").GetComponent<MoveBtnController>().SetCenterMovePlaceNo (centerMovePlaceNo);
		GameObject.Find ("MoveBtn").GetComponent<MoveBtnController>().SetRightMovePlaceNo (rightMovePlaceNo);

		//-----背景差分オブジェクトの表示設定-----
		tapAreas[0].SetActive (false);
		// Both objects are reset first because they keep their active state from the previous
		// visit.
		bgDiffs[0].SetActive (false);

		//-----ゲーム進行に応じた表示調整-----
		//-----タップ箇所オブジェクトの表示設定-----
		if(placeFlagNo==0){
			tapAreas[0].SetActive (true);  //机
		}
		//-----背景差分オブジェクトの表示設定-----
		if(placeFlagNo==1){
			// Any flag value other than 0 or 1 leaves both objects hidden.
			bgDiffs[0].SetActive (true);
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
			// Tap areas are matched by name, and with duplicate names the last match wins.
			if (tapAreas[i].name == _obj.name) {
				tapObjNo = i;
			} 
		}

		//-----特定したオブジェクトに応じて関数を呼び出す
		if (tapObjNo != -1) {
			switch (tapObjNo) {
			case 0:			//-----no0:机-----
				gimmick1 ();	//-----呼び出す関数-----
				break;
			}
		}
	}

	//-----机-----
	private void gimmick1(){
		//-----爪と化したキーを使用して片方の引き出しを開ける-----
		if (placeFlagNo == 0 && GameObject.Find ("ItemBoxes").GetComponent<ItemController> ().selectedItemNo == 13) {		//-----13:爪と化したキー
			// Raising the local copy keeps a second tap during the delay from passing the flag 0
			// test again.
			placeFlagNo = 1;
			FlagController.Instance.saveFlag (placeNo, placeFlagNo);

			GameObject.Find ("ItemBoxes").GetComponent<ItemController> ().itemUse (13);		//-----13:爪と化したキー
			SoundController.Instance.PlaySE ("key-in1");
			bgDiffs[0].SetActive (true);

			// The coroutine is started by name, so the string must match StartDelay; the overlay
			// stays on screen for 0.8 seconds before the move.
			StartCoroutine ("StartDelay", (0.8f));
		}
	}

	private IEnumerator StartDelay(float _val){
		yield return new WaitForSeconds (_val);

		// The destination is always location 19, whatever the flags hold.
		GameObject.Find ("GamesceneController").GetComponent<GamesceneController> ().MovePlace (19);

		yield break;
	}
}
