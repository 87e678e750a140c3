/*
 * Runs a location with only a background and no progress flag. StartPlace loads and assigns the
 * background, shows the location, passes the three move targets to the MoveBtn controller and
 * plays a sound on every entry. EndPlace hides the location and unloads the background. doGimmick
 * routes tap area 0 to gimmick1 with argument 0.
 */
using UnityEngine;

public class place19 : MonoBehaviour {

	//-----ゲーム進行に使用するステージ番号を設定-----
	public int placeNo;

	//-----このステージオブジェクト-----
	public GameObject placeObjects;

	//-----背景の画像データ-----
	private Sprite roombg;
	//-----背景のオブジェクト-----
	public GameObject background;

	//-----タップ箇所のオブジェクト-----
	public GameObject[] tapAreas;
	//-----左へ移動ボタンに割り当てる移動先のステージ番号オブジェクト-----
	public GameObject leftMovePlaceNo;
	//-----中央の移動ボタンに割り当てる移動先のステージ番号オブジェクト-----
	public GameObject centerMovePlaceNo;
	//-----右へ移動ボタンに割り当てる移動先のステージ番号オブジェクト-----
	public GameObject rightMovePlaceNo;


	//-----場所移動した時に非アクティブにする-----
	public void InitialSetup(){
		// This only hides the location; nothing is loaded until StartPlace runs.
		placeObjects.SetActive(false);
	}


	//-----ステージ表示-----
	public void StartPlace(){
		
		//-----背景画像をセット-----
		roombg = Resources.Load<Sprite>("roomBG/place19/place19");
		//-----背景のゲームオブジェクトに画像を割り当てる-----
		background.GetComponent<SpriteRenderer> ().sprite = roombg;

		//-----stage表示設定-----
		placeObjects.SetActive(true);

		//-----選択移動ボタンで使用するため、各方向のステージ番号オブジェクトをコントローラーに割り当てる-----
		GameObject.Find ("MoveBtn").GetComponent<MoveBtnController>().SetLeftMovePlaceNo (leftMovePlaceNo);
		GameObject.Find ("MoveBtn").GetComponent<MoveBtnController>().SetCenterMovePlaceNo (centerMovePlaceNo);
		GameObject.Find ("MoveBtn").GetComponent<MoveBtnController>().SetRightMovePlaceNo (rightMovePlaceNo);

		//-----効果音-----
		SoundController.Instance.PlaySE("futon-dive1");
	}

	//-----場所移動した時に非アクティブにして不要な画像データを破棄する-----
	public void EndPlace(){
		//-----ステージ非表示-----
		placeObjects.SetActive(false);
		
		//-----非表示になる背景です。不要なファイルなので読み込んだ背景画像データを破棄-----
		background.GetComponent<SpriteRenderer> ().sprite = null;
		// The renderer is cleared first, so it no longer refers to the sprite being unloaded.
		Resources.UnloadAsset (roombg);

		//-----メモリエラー防止のため破棄-----
		Resources.UnloadUnusedAssets ();
	}

	//-----タップされたオブジェクトに応じて関数を呼び出す-----
	public void doGimmick(GameObject _obj){
		//-----タップされたオブジェクトはどれだ！-----
		int tapObjNo = -1;	//-----初期値-----
		for(int i = 0 ; i < tapAreas.Length ; i++){
			// Tap areas are matched by name, and with duplicate names the last index wins.
			if (tapAreas[i].name == _obj.name) {
				tapObjNo = i;
			} 
		}

		//-----特定したオブジェクトに応じて関数を呼び出す
		if (tapObjNo != -1) {
			switch (tapObjNo) {
			case 0:			//-----no0:画面中央-----
				gimmick1 (0);	//-----呼び出す関数-----
				break;
			}
		}
	}

	//-----画面中央-----
	private void gimmick1(int _val){
	}
}
