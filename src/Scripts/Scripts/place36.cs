/*
 * Shows one of five variants of a location, chosen by flag slot 35 (values 1 to 5), each with its
 * own background, one overlay in bgDiffs[0] and one tap area that takes a specific item.
 * StartPlace loads the variant's pair of sprites and hides the overlay once the matching flag from
 * slots 26, 14, 21, 27 or 12 says that step is done. Tapping with the right item selected, while
 * the variant's flag in 62 to 66 is still 0, sets that flag, plays a sound, uses the item and
 * moves to location 37 after 0.8 seconds; any other tap opens message 8.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class place36 : MonoBehaviour {

	public int placeNo;
	public GameObject placeObjects;
	Sprite roombg;
	public GameObject background;
	/// <summary>
	/// Holds the single overlay sprite for the current variant so EndPlace can release it.
	/// </summary>
	Sprite bgDiffsImg;
	public GameObject[] tapAreas;
	public GameObject[] bgDiffs;
	public GameObject leftMovePlaceNo, centerMovePlaceNo, rightMovePlaceNo;
	public CommentController comController;

	/// <summary>
	/// Same slots place35 checks to route its taps; setting one to 1 here flips the matching
	/// place35 tap from MovePlace(36) to MovePlace(37).
	/// </summary>
	private int divFlagNo = 62;
	private int divFlagNo2 = 63;
	private int divFlagNo3 = 64;
	private int divFlagNo4 = 65;
	private int divFlagNo5 = 66;

	public void InitialSetup(){
		placeObjects.SetActive (false);
	}

	public void StartPlace(){
		// Sprites do not follow numeric order: value 2 loads place36b with diff2, 3 loads place36d
		// with diff4, 4 loads place36a with diff1 and 5 loads place36c with diff3.
		if (FlagController.Instance.flagNo [35] == 1) {
			roombg = Resources.Load<Sprite> ("roomBG/place36/place36");
			bgDiffsImg = Resources.Load<Sprite>("roomBG/place36/place36diff0");
		} else if (FlagController.Instance.flagNo [35] == 2) {
			roombg = Resources.Load<Sprite> ("roomBG/place36/place36b");
			bgDiffsImg = Resources.Load<Sprite>("roomBG/place36/place36diff2");
		} else if (FlagController.Instance.flagNo [35] == 3) {
			roombg = Resources.Load<Sprite> ("roomBG/place36/place36d");
			bgDiffsImg = Resources.Load<Sprite>("roomBG/place36/place36diff4");
		} else if (FlagController.Instance.flagNo [35] == 4) {
			roombg = Resources.Load<Sprite> ("roomBG/place36/place36a");
			bgDiffsImg = Resources.Load<Sprite>("roomBG/place36/place36diff1");
		} else if (FlagController.Instance.flagNo [35] == 5) {
			roombg = Resources.Load<Sprite> ("roomBG/place36/place36c");
			bgDiffsImg = Resources.Load<Sprite>("roomBG/place36/place36diff3");
		}
		background.GetComponent<SpriteRenderer> ().sprite = roombg;
		bgDiffs [0].GetComponent<SpriteRenderer> ().sprite = bgDiffsImg;

		placeObjects.SetActive (true);

		GameObject.Find ("MoveBtn").GetComponent<MoveBtnController> ().SetLeftMovePlaceNo (leftMovePlaceNo);
		GameObject.Find ("MoveBtn").GetComponent<MoveBtnController> ().SetCenterMovePlaceNo (centerMovePlaceNo);
		GameObject.Find ("MoveBtn").GetComponent<MoveBtnController> ().SetRightMovePlaceNo (rightMovePlaceNo);

		// The tap area is always enabled on entry, even when the overlay is hidden below;
		// gimmick1's own flag check then decides what the tap does.
		tapAreas [0].SetActive (true);
		bgDiffs [0].SetActive (true);

		if (FlagController.Instance.flagNo [35] == 1) {
			if(FlagController.Instance.flagNo[26] == 3){
				bgDiffs [0].SetActive (false);
			}
		}
		if (FlagController.Instance.flagNo [35] == 3) {
			if(FlagController.Instance.flagNo[21] == 1){
				bgDiffs [0].SetActive (false);
			}
		}
		if (FlagController.Instance.flagNo [35] == 2) {
			// Unlike the other variants this one tests greater than 0, so any nonzero flag 14
			// hides the overlay.
			if(FlagController.Instance.flagNo[14] > 0){
				bgDiffs [0].SetActive (false);
			}
		}
		if (FlagController.Instance.flagNo [35] == 5) {
			if(FlagController.Instance.flagNo[12] == 1){
				bgDiffs [0].SetActive (false);
			}
		}
		if (FlagController.Instance.flagNo [35] == 4) {
			if(FlagController.Instance.flagNo[27] == 1){
				bgDiffs [0].SetActive (false);
			}
		}
	}

	public void EndPlace(){
		placeObjects.SetActive (false);

		background.GetComponent<SpriteRenderer> ().sprite = null;
		Resources.UnloadAsset (roombg);
		bgDiffs [0].GetComponent<SpriteRenderer> ().sprite = null;
		Resources.UnloadAsset (bgDiffsImg);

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
			switch(tapNo) {
				case 0:
				gimmick1 ();
					break;
				default:
					break;
			}
		}
	}

	void gimmick1(){
		if (FlagController.Instance.flagNo [35] == 1) {
			// The item must be selected at tap time; for variant 1 that is item 3, and a wrong
			// item or an already set flag 62 falls to message 8.
			if (FlagController.Instance.flagNo [divFlagNo] == 0 && GameObject.Find("ItemBoxes").GetComponent<ItemController>().selectedItemNo == 3) {
				FlagController.Instance.saveFlag (divFlagNo, 1);
				SoundController.Instance.PlaySE ("key-in1");
				GameObject.Find ("ItemBoxes").GetComponent<ItemController> ().itemUse (3);
				tapAreas [0].SetActive (false);
				bgDiffs [0].SetActive (false);
				// The tap and overlay are hidden before the delayed move, so a second tap cannot
				// repeat the item use during the 0.8 second wait.
				StartCoroutine ("StartDelay", 0.8f);
			}else{
				comController.openComArea (8);
			}
		} else if (FlagController.Instance.flagNo [35] == 2) {
			if (FlagController.Instance.flagNo [divFlagNo2] == 0 && GameObject.Find("ItemBoxes").GetComponent<ItemController>().selectedItemNo == 17) {
				FlagController.Instance.saveFlag (divFlagNo2, 1);
				SoundController.Instance.PlaySE ("key-in1");
				GameObject.Find ("ItemBoxes").GetComponent<ItemController> ().itemUse (17);
				tapAreas [0].SetActive (false);
				bgDiffs [0].SetActive (false);
				StartCoroutine ("StartDelay", 0.8f);
			}else{
				comController.openComArea (8);
			}
		} else if (FlagController.Instance.flagNo [35] == 3) {
			if (FlagController.Instance.flagNo [divFlagNo3] == 0 && GameObject.Find("ItemBoxes").GetComponent<ItemController>().selectedItemNo == 10) {
				FlagController.Instance.saveFlag (divFlagNo3, 1);
				SoundController.Instance.PlaySE ("key-in1");
				GameObject.Find ("ItemBoxes").GetComponent<ItemController> ().itemUse (10);
				tapAreas [0].SetActive (false);
				bgDiffs [0].SetActive (false);
				StartCoroutine ("StartDelay", 0.8f);
			}else{
				comController.openComArea (8);
			}
		} else if (FlagController.Instance.flagNo [35] == 4) {
			if (FlagController.Instance.flagNo [divFlagNo4] == 0 && GameObject.Find("ItemBoxes").GetComponent<ItemController>().selectedItemNo == 25) {
				FlagController.Instance.saveFlag (divFlagNo4, 1);
				SoundController.Instance.PlaySE ("key-in1");
				GameObject.Find ("ItemBoxes").GetComponent<ItemController> ().itemUse (25);
				tapAreas [0].SetActive (false);
				bgDiffs [0].SetActive (false);
				StartCoroutine ("StartDelay", 0.8f);
			}else{
				comController.openComArea (8);
			}
		} else if (FlagController.Instance.flagNo [35] == 5) {
			if (FlagController.Instance.flagNo [divFlagNo5] == 0 && GameObject.Find("ItemBoxes").GetComponent<ItemController>().selectedItemNo == 21) {
				FlagController.Instance.saveFlag (divFlagNo5, 1);
				SoundController.Instance.PlaySE ("key-in1");
				GameObject.Find ("ItemBoxes").GetComponent<ItemController> ().itemUse (21);
				tapAreas [0].SetActive (false);
				bgDiffs [0].SetActive (false);
				StartCoroutine ("StartDelay", 0.8f);
			}else{
				comController.openComArea (8);
			}
		}
	}

	/// <summary>
	/// Waits _val seconds of scaled game time, then asks GamesceneController for location 37; as a
	/// Unity coroutine it stops if this component's GameObject is deactivated first.
	/// </summary>
	IEnumerator StartDelay(float _val){
		yield return new WaitForSeconds (_val);
		GameObject.Find("GamesceneController").GetComponent<GamesceneController> ().MovePlace(37);
	}
}
