/*
 * Runs one location whose background and two tap areas follow a three-step value kept in
 * FlagController under placeNo. StartPlace shows the step, doGimmick routes taps to the step
 * logic, each advance is saved and redrawn at once, and EndPlace releases what StartPlace loaded.
 */
using UnityEngine;
using UnityEngine.UI;

public class place33 : MonoBehaviour {

	public int placeNo;
	public GameObject placeObjects;
	Sprite roombg;
	public GameObject background;
	public GameObject[] tapAreas;
	public GameObject leftMovePlaceNo, centerMovePlaceNo, rightMovePlaceNo;

	/// <summary>
	/// Cached copy of this location's flag, read in StartPlace; the tap handlers test and update
	/// this copy, so StartPlace must run before any tap.
	/// </summary>
	private int placeFlagNo;

	public void InitialSetup(){
		placeObjects.SetActive (false);
	}

	public void StartPlace(){
		placeFlagNo = FlagController.Instance.flagNo[placeNo];
		if (placeFlagNo == 0) {
			roombg = Resources.Load<Sprite> ("roomBG/place33/place33c");
		} else if (placeFlagNo == 1) {
			roombg = Resources.Load<Sprite> ("roomBG/place33/place33b");
		} else if (placeFlagNo == 2) {
			roombg = Resources.Load<Sprite> ("roomBG/place33/place33a");
		} else if (FlagController.Instance.flagNo[34] == 1) {
			roombg = Resources.Load<Sprite> ("roomBG/place33/place33");
		}
		background.GetComponent<SpriteRenderer> ().sprite = roombg;

		placeObjects.SetActive (true);

		GameObject.Find ("MoveBtn").GetComponent<MoveBtnController> ().SetLeftMovePlaceNo (leftMovePlaceNo);
		GameObject.Find ("MoveBtn").GetComponent<MoveBtnController> ().SetCenterMovePlaceNo (centerMovePlaceNo);
		GameObject.Find ("MoveBtn").GetComponent<MoveBtnController> ().SetRightMovePlaceNo (rightMovePlaceNo);

		tapAreas [0].SetActive (false);
		tapAreas [1].SetActive (false);
		if (placeFlagNo < 2) {
			tapAreas [0].SetActive (true);
		}
		if (placeFlagNo == 2) {
			tapAreas [1].SetActive (true);
		}
	}

	public void EndPlace(){
		placeObjects.SetActive (false);

		background.GetComponent<SpriteRenderer> ().sprite = null;
		Resources.UnloadAsset (roombg);

		Resources.UnloadUnusedAssets ();	//全てのリソースをアンロード  
	}

	public void doGimmick(GameObject _obj){
		int tapNo = -1;
		// Matches by GameObject name, not reference; with duplicate names the later index wins,
		// and no match leaves -1 so nothing runs.
		for(int i = 0; i < tapAreas.Length; i++) {
			if (tapAreas [i].name == _obj.name) {
				tapNo = i;
			}
		}
		if(tapNo != -1) {
			switch (tapNo) {
			case 0:
				gimmick1 ();
				break;
			case 1:
				gimmick2 ();
				break;
			default:
				break;
			}
		}
	}

	void gimmick1(){
		// Both advances need selected item 4; step 0 moves to 1 only if itemGet(6) returns true,
		// while step 1 moves to 2 with no further check.
		if(GameObject.Find("ItemBoxes").GetComponent<ItemController>().selectedItemNo == 4){
			if (placeFlagNo == 0) {
				if (GameObject.Find ("ItemBoxes").GetComponent<ItemController> ().itemGet (6)) {
					placeFlagNo = 1;
					FlagController.Instance.saveFlag (placeNo, placeFlagNo);
					roombg = Resources.Load<Sprite> ("roomBG/place33/place33b");
					background.GetComponent<SpriteRenderer> ().sprite = roombg;
				}
			} else if (placeFlagNo == 1) {
				placeFlagNo = 2;
				FlagController.Instance.saveFlag (placeNo, placeFlagNo);
				roombg = Resources.Load<Sprite> ("roomBG/place33/place33a");
				background.GetComponent<SpriteRenderer> ().sprite = roombg;
				// Repeats StartPlace's step-2 tap rule so the second area works without
				// re-entering.
				tapAreas [0].SetActive (false);
				tapAreas [1].SetActive (true);
			}
		}
	}

	void gimmick2(){
		if (placeFlagNo == 2) {
			GameObject.Find ("GamesceneController").GetComponent<GamesceneController> ().MovePlace (34);
		}
	}
}
