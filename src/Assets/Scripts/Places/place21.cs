/*
 * Runs a location with two overlays that a selected item removes. StartPlace reads this location's
 * flag, loads a background and two overlay sprites, shows the location, passes the three move
 * targets to the MoveBtn controller, and shows both overlays and tap area 0 only at flag 0. A tap
 * on area 0 with item 9 selected saves flag 1, uses the item, hides the overlays and the tap area,
 * and plays a second sound 0.6 seconds later. Other taps open comments through the assigned
 * comment controller. EndPlace hides the location and unloads every loaded sprite.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class place21 : MonoBehaviour {

	//-----ゲーム進行に使用するステージ番号を設定-----
	public int placeNo;

	//-----このステージオブジェクト-----
	public GameObject placeObjects;

	//-----背景の画像データ-----
	private Sprite roombg;
	//-----背景のオブジェクト-----
	public GameObject background;

	//-----背景差分の画像データ-----
	private Sprite[] bgDiffsImg = new Sprite[2];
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

	public CommentController comController;

	//-----ゲーム進行を保存しているフラグの番号-----
	private int placeFlagNo;

	//-----場所移動した時に非アクティブにする-----
	public void InitialSetup(){
		placeObjects.SetActive(false);
	}


	public void StartPlace(){

		//-----ゲーム進行を保存しているフラグを取得-----
		placeFlagNo = FlagController.Instance.flagNo [placeNo];

		//-----背景画像をセット-----
		roombg = Resources.Load<Sprite>("roomBG/place21/place21");
		//-----背景のゲームオブジェクトに画像を割り当てる-----
		background.GetComponent<SpriteRenderer> ().sprite = roombg;

		// The sprite array length of 2 drives this loop, which loads diff0 and diff1, so bgDiffs
		// needs at least two elements.
		for (int x = 0; x < bgDiffsImg.Length; x++) {
			string str = "roomBG/place21/place21diff"+x;
			bgDiffsImg [x] = Resources.Load<Sprite>(str);
			bgDiffs [x].GetComponent<SpriteRenderer> ().sprite = bgDiffsImg [x];
		}


		//-----stage表示設定-----
		placeObjects.SetActive(true);

		//-----選択移動ボタンで使用するため、各方向のステージ番号オブジェクトをコントローラーに割り当てる-----
		GameObject.Find ("MoveBtn").GetComponent<MoveBtnController>().SetLeftMovePlaceNo (leftMovePlaceNo);
		GameObject.Find ("MoveBtn").GetComponent<MoveBtnController>().SetCenterMovePlaceNo (centerMovePlaceNo);
		GameObject.Find ("MoveBtn").GetComponent<MoveBtnController>().SetRightMovePlaceNo (rightMovePlaceNo);

		//-----背景差分オブジェクトの表示設定-----
		bgDiffs[0].SetActive (false);
		// Everything is hidden first because objects keep their active state between visits.
		bgDiffs[1].SetActive (false);

		//-----タップオブジェクトの表示設定-----
		tapAreas[0].SetActive (false);

		//-----ゲーム進行に応じた表示調整-----
		//-----背景差分オブジェクトの表示設定-----
		if(placeFlagNo==0){
			bgDiffs[0].SetActive (true);
			bgDiffs[1].SetActive (true);
		}
		//-----タップ箇所オブジェクトの表示設定-----
		if(placeFlagNo==0){
			// Once flag 1 is saved, the overlays and tap area 0 stay hidden on every later visit.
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
		for (int x = 0; x < bgDiffsImg.Length; x++) {
			bgDiffs [x].GetComponent<SpriteRenderer> ().sprite = null;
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
			if (tapAreas[i].name == _obj.name) {
				tapObjNo = i;
			} 
		}

		//-----特定したオブジェクトに応じて関数を呼び出す
		if (tapObjNo != -1) {
			switch (tapObjNo) {
			case 0:			//-----no0:-----
				gimmick1 (0);	//-----呼び出す関数-----
				break;
			// Index 1 is reached only if tapAreas holds a second element, and StartPlace leaves
			// that element's active state untouched.
			case 1:			//-----no1:-----
				gimmick2 ();	//-----呼び出す関数-----
				break;
			}
		}
	}

	private void gimmick1(int _val){
		// Both the flag and the selected item must match; otherwise, for example at flag 0 with
		// another item selected, comment 7 opens.
		if (placeFlagNo == 0 && GameObject.Find ("ItemBoxes").GetComponent<ItemController> ().selectedItemNo == 9) {	//-----タオル
			placeFlagNo = 1;
			FlagController.Instance.saveFlag (placeNo, placeFlagNo);
			GameObject.Find ("ItemBoxes").GetComponent<ItemController> ().itemUse (9);	//-----タオル

			SoundController.Instance.PlaySE ("shoulder-touch1");
			tapAreas [0].SetActive (false);
			bgDiffs[0].SetActive (false);
			bgDiffs[1].SetActive (false);
			// The coroutine is started by name, so the string must match StartDelay; the second
			// sound plays 0.6 seconds after the first.
			StartCoroutine ("StartDelay", (0.6f));
		}else{
			comController.openComArea (7);
		}
	}
	private void gimmick2(){
		comController.openComArea (6);
	}

	private IEnumerator StartDelay(float _val){
		yield return new WaitForSeconds (_val);

		SoundController.Instance.PlaySE ("drum-japanese2");

		yield break;
	}
}
