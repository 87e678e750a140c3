/*
 * Shows a location whose background follows flag slot 35 (below 7, 7 or 8) and which holds six
 * collectible overlays, at most one offered per visit. StartPlace loads place37diff0..5 into
 * bgDiffs, hides them all, then for flag 35 values 1 to 6 shows one overlay and the tap area while
 * that value's flag in 67 to 72 is 0. A tap calls itemGet for the variant's item and, only if it
 * returns true, sets the flag and hides both, so each pickup is given once.
 */
using UnityEngine;
using UnityEngine.UI;

public class place37 : MonoBehaviour {

	public int placeNo;
	public GameObject placeObjects;
	Sprite roombg;
	public GameObject background;
	public GameObject[] tapAreas;
	public GameObject[] bgDiffs;
	public GameObject leftMovePlaceNo, centerMovePlaceNo, rightMovePlaceNo;

	/// <summary>
	/// Six slots, one per place37diffN file; bgDiffs in the scene needs at least six entries or the
	/// load loop throws an index error.
	/// </summary>
	private Sprite[] bgDiffsImg = new Sprite[6];

	private int divFlagNo = 67;
	private int divFlagNo2 = 68;
	private int divFlagNo3 = 69;
	private int divFlagNo4 = 70;
	private int divFlagNo5 = 71;
	private int divFlagNo6 = 72;

	public void InitialSetup(){
		placeObjects.SetActive (false);
	}

	public void StartPlace(){
		// Every value below 7, including 0, shares the plain sprite.
		if (FlagController.Instance.flagNo [35] < 7) {
			roombg = Resources.Load<Sprite> ("roomBG/place37/place37");
		} else if (FlagController.Instance.flagNo [35] == 7) {
			roombg = Resources.Load<Sprite> ("roomBG/place37/place37a");
		} else if (FlagController.Instance.flagNo [35] == 8) {
			roombg = Resources.Load<Sprite> ("roomBG/place37/place37b");
		}
		background.GetComponent<SpriteRenderer> ().sprite = roombg;

		for (int i = 0; i < bgDiffsImg.Length; i++) {
			string _path = "roomBG/place37/place37diff" + i;
			bgDiffsImg [i] = Resources.Load<Sprite> (_path);
			bgDiffs [i].GetComponent<SpriteRenderer> ().sprite = bgDiffsImg [i];
		}

		placeObjects.SetActive (true);

		GameObject.Find ("MoveBtn").GetComponent<MoveBtnController> ().SetLeftMovePlaceNo (leftMovePlaceNo);
		GameObject.Find ("MoveBtn").GetComponent<MoveBtnController> ().SetCenterMovePlaceNo (centerMovePlaceNo);
		GameObject.Find ("MoveBtn").GetComponent<MoveBtnController> ().SetRightMovePlaceNo (rightMovePlaceNo);

		// Hides every overlay and the tap first, so a flag 35 value of 0, 7 or 8, or an already
		// collected item, leaves nothing tappable.
		for (int i = 0; i < 6; i++) {
			bgDiffs [i].SetActive (false);
		}
		tapAreas [0].SetActive (false);

		// The overlay index is not the flag value: 1 shows 0, 2 shows 2, 3 shows 4, 4 shows 1, 5
		// shows 3 and 6 shows 5, the same order place36 uses for its diff files.
		if (FlagController.Instance.flagNo [35] == 1) {
			if (FlagController.Instance.flagNo [divFlagNo] == 0) {
				bgDiffs [0].SetActive (true);
				tapAreas [0].SetActive (true);
			}
		} else if (FlagController.Instance.flagNo [35] == 2) {
			if (FlagController.Instance.flagNo [divFlagNo2] == 0) {
				bgDiffs [2].SetActive (true);
				tapAreas [0].SetActive (true);
			}
		} else if (FlagController.Instance.flagNo [35] == 3) {
			if (FlagController.Instance.flagNo [divFlagNo3] == 0) {
				bgDiffs [4].SetActive (true);
				tapAreas [0].SetActive (true);
			}
		} else if (FlagController.Instance.flagNo [35] == 4) {
			if (FlagController.Instance.flagNo [divFlagNo4] == 0) {
				bgDiffs [1].SetActive (true);
				tapAreas [0].SetActive (true);
			}
		} else if (FlagController.Instance.flagNo [35] == 5) {
			if (FlagController.Instance.flagNo [divFlagNo5] == 0) {
				bgDiffs [3].SetActive (true);
				tapAreas [0].SetActive (true);
			}
		} else if (FlagController.Instance.flagNo [35] == 6) {
			if (FlagController.Instance.flagNo [divFlagNo6] == 0) {
				bgDiffs [5].SetActive (true);
				tapAreas [0].SetActive (true);
			}
		}
	}

	public void EndPlace(){
		placeObjects.SetActive (false);

		background.GetComponent<SpriteRenderer> ().sprite = null;
		Resources.UnloadAsset (roombg);

		// Clears each overlay renderer before unloading its sprite, the same order used for the
		// background.
		for (int i = 0; i < bgDiffsImg.Length; i++) {
			bgDiffs [i].GetComponent<SpriteRenderer> ().sprite = null;
			Resources.UnloadAsset (bgDiffsImg [i]);
		}

		Resources.UnloadUnusedAssets ();	//全てのリソースをアンロード  
	}

	public void doGimmick(GameObject _obj){
		int tapNo = -1;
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
			default:
				break;
			}
		}
	}

	/// <summary>
	/// Each branch must hide the same overlay index StartPlace showed for that value, e.g. value 3
	/// grants item 11 and hides bgDiffs[4].
	/// </summary>
	void gimmick1(){
		if (FlagController.Instance.flagNo [35] == 1) {
			if (FlagController.Instance.flagNo [divFlagNo] == 0) {
				// If itemGet returns false nothing is saved, so the overlay and tap stay and the
				// player can try again.
				if(GameObject.Find("ItemBoxes").GetComponent<ItemController>().itemGet(4)){
					FlagController.Instance.saveFlag (divFlagNo, 1);
					bgDiffs [0].SetActive (false);
					tapAreas [0].SetActive (false);
				}
			}
		} else if (FlagController.Instance.flagNo [35] == 2) {
			if (FlagController.Instance.flagNo [divFlagNo2] == 0) {
				if(GameObject.Find("ItemBoxes").GetComponent<ItemController>().itemGet(18)){
					FlagController.Instance.saveFlag (divFlagNo2, 1);
					bgDiffs [2].SetActive (false);
					tapAreas [0].SetActive (false);
				}
			}
		} else if (FlagController.Instance.flagNo [35] == 3) {
			if (FlagController.Instance.flagNo [divFlagNo3] == 0) {
				if(GameObject.Find("ItemBoxes").GetComponent<ItemController>().itemGet(11)){
					FlagController.Instance.saveFlag (divFlagNo3, 1);
					bgDiffs [4].SetActive (false);
					tapAreas [0].SetActive (false);
				}
			}
		} else if (FlagController.Instance.flagNo [35] == 4) {
			if (FlagController.Instance.flagNo [divFlagNo4] == 0) {
				if(GameObject.Find("ItemBoxes").GetComponent<ItemController>().itemGet(26)){
					FlagController.Instance.saveFlag (divFlagNo4, 1);
					bgDiffs [1].SetActive (false);
					tapAreas [0].SetActive (false);
				}
			}
		} else if (FlagController.Instance.flagNo [35] == 5) {
			if (FlagController.Instance.flagNo [divFlagNo5] == 0) {
				if(GameObject.Find("ItemBoxes").GetComponent<ItemController>().itemGet(22)){
					FlagController.Instance.saveFlag (divFlagNo5, 1);
					bgDiffs [3].SetActive (false);
					tapAreas [0].SetActive (false);
				}
			}
		} else if (FlagController.Instance.flagNo [35] == 6) {
			if (FlagController.Instance.flagNo [divFlagNo6] == 0) {
				if(GameObject.Find("ItemBoxes").GetComponent<ItemController>().itemGet(1)){
					FlagController.Instance.saveFlag (divFlagNo6, 1);
					bgDiffs [5].SetActive (false);
					tapAreas [0].SetActive (false);
				}
			}
		}
	}

}
