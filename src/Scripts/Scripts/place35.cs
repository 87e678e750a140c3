/*
 * Runs a hub location with a fixed background, five overlay sprites and up to eight tap areas that
 * each send the player onward. StartPlace loads the place35diff0..4 overlays into bgDiffs, picks
 * one of two centre-arrow targets from flag 102, and shows each overlay only while its controlling
 * flag (slots 26, 14, 21, 27, 12) is still at its starting value. A tap saves its own index plus
 * one under placeNo and moves to location 37 or 36. EndPlace releases the background and all five
 * overlays.
 */
using UnityEngine;
using UnityEngine.UI;

public class place35 : MonoBehaviour {

	public int placeNo;
	public GameObject placeObjects;
	Sprite roombg;
	public GameObject background;
	public GameObject[] tapAreas;
	public GameObject[] bgDiffs;
	public GameObject leftMovePlaceNo, centerMovePlaceNo, rightMovePlaceNo, centerMovePlaceNo2;

	private int placeFlagNo;
	/// <summary>
	/// Five slots, one per place35diffN file; bgDiffs in the scene needs at least five entries or
	/// the load loop throws an index error.
	/// </summary>
	private Sprite[] bgDiffsImg = new Sprite[5];

	/// <summary>
	/// Flag slots that choose the destination for taps 0 to 4; place36 uses the same slots 62 to 66
	/// and sets one to 1 after its item is used, which switches the matching tap here from
	/// MovePlace(36) to MovePlace(37).
	/// </summary>
	private int divFlagNo = 62;
	private int divFlagNo2 = 63;
	private int divFlagNo3 = 64;
	private int divFlagNo4 = 65;
	private int divFlagNo5 = 66;
	private int divFlagNo6 = 102;

	public void InitialSetup(){
		placeObjects.SetActive (false);
	}

	public void StartPlace(){
		placeFlagNo = FlagController.Instance.flagNo[placeNo];
		roombg = Resources.Load<Sprite> ("roomBG/place35/place35");
		background.GetComponent<SpriteRenderer> ().sprite = roombg;

		for (int i = 0; i < bgDiffsImg.Length; i++) {
			string _path = "roomBG/place35/place35diff" + i;
			bgDiffsImg [i] = Resources.Load<Sprite> (_path);
			bgDiffs [i].GetComponent<SpriteRenderer> ().sprite = bgDiffsImg [i];
		}

		placeObjects.SetActive (true);

		GameObject.Find ("MoveBtn").GetComponent<MoveBtnController> ().SetLeftMovePlaceNo (leftMovePlaceNo);

		// Flag 102 still at 0 keeps the first centre target; any other value swaps in
		// centerMovePlaceNo2.
		if (FlagController.Instance.flagNo[divFlagNo6] == 0) {
			GameObject.Find ("MoveBtn").GetComponent<MoveBtnController> ().SetCenterMovePlaceNo (centerMovePlaceNo);
		} else {
			GameObject.Find ("MoveBtn").GetComponent<MoveBtnController> ().SetCenterMovePlaceNo (centerMovePlaceNo2);
		}
		GameObject.Find ("MoveBtn").GetComponent<MoveBtnController> ().SetRightMovePlaceNo (rightMovePlaceNo);
		for (int i = 0; i < 5; i++) {
			bgDiffs [i].SetActive (false);
		}

		// Overlay 0 stays visible for flag 26 values below 3, e.g. 2 shows it and 3 hides it; the
		// other four show only while their flag is exactly 0.
		if (FlagController.Instance.flagNo [26] < 3) {
			bgDiffs [0].SetActive (true);
		}
		if (FlagController.Instance.flagNo [21] == 0) {
			bgDiffs [2].SetActive (true);
		}
		if (FlagController.Instance.flagNo [14] == 0) {
			bgDiffs [1].SetActive (true);
		}
		if (FlagController.Instance.flagNo [12] == 0) {
			bgDiffs [4].SetActive (true);
		}
		if (FlagController.Instance.flagNo [27] == 0) {
			bgDiffs [3].SetActive (true);
		}
	}

	public void EndPlace(){
		placeObjects.SetActive (false);

		background.GetComponent<SpriteRenderer> ().sprite = null;
		Resources.UnloadAsset (roombg);

		for (int i = 0; i < bgDiffsImg.Length; i++) {
			bgDiffs [i].GetComponent<SpriteRenderer> ().sprite = null;
			Resources.UnloadAsset (bgDiffsImg [i]);
		}

		Resources.UnloadUnusedAssets ();	//全てのリソースをアンロード  
	}

	public void doGimmick(GameObject _obj){
		int tapNo = -1;
		// tapAreas can hold up to eight handled entries; an index past 7 falls into default and
		// does nothing.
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
			case 2:
				gimmick3 ();
				break;
			case 3:
				gimmick4 ();
				break;
			case 4:
				gimmick5 ();
				break;
			case 5:
				gimmick6 ();
				break;
			case 6:
				gimmick7 ();
				break;
			case 7:
				gimmick8 ();
				break;
			default:
				break;
			}
		}
	}

	/// <summary>
	/// Saves 1 into this location's flag before moving; with flag 62 at 1 the move is to 37,
	/// otherwise 36.
	/// </summary>
	void gimmick1(){
		placeFlagNo = 1;
		FlagController.Instance.saveFlag (placeNo, placeFlagNo);
		if(FlagController.Instance.flagNo[divFlagNo] == 1){
			GameObject.Find("GamesceneController").GetComponent<GamesceneController>().MovePlace(37);
		}else{
			GameObject.Find("GamesceneController").GetComponent<GamesceneController>().MovePlace(36);
		}
	}
	void gimmick2(){
		placeFlagNo = 2;
		FlagController.Instance.saveFlag (placeNo, placeFlagNo);
		if(FlagController.Instance.flagNo[divFlagNo2] == 1){
			GameObject.Find("GamesceneController").GetComponent<GamesceneController>().MovePlace(37);
		}else{
			GameObject.Find("GamesceneController").GetComponent<GamesceneController>().MovePlace(36);
		}
	}
	void gimmick3(){
		placeFlagNo = 3;
		FlagController.Instance.saveFlag (placeNo, placeFlagNo);
		if(FlagController.Instance.flagNo[divFlagNo3] == 1){
			GameObject.Find("GamesceneController").GetComponent<GamesceneController>().MovePlace(37);
		}else{
			GameObject.Find("GamesceneController").GetComponent<GamesceneController>().MovePlace(36);
		}
	}
	void gimmick4(){
		placeFlagNo = 4;
		FlagController.Instance.saveFlag (placeNo, placeFlagNo);
		if(FlagController.Instance.flagNo[divFlagNo4] == 1){
			GameObject.Find("GamesceneController").GetComponent<GamesceneController>().MovePlace(37);
		}else{
			GameObject.Find("GamesceneController").GetComponent<GamesceneController>().MovePlace(36);
		}
	}
	void gimmick5(){
		placeFlagNo = 5;
		FlagController.Instance.saveFlag (placeNo, placeFlagNo);
		if(FlagController.Instance.flagNo[divFlagNo5] == 1){
			GameObject.Find("GamesceneController").GetComponent<GamesceneController>().MovePlace(37);
		}else{
			GameObject.Find("GamesceneController").GetComponent<GamesceneController>().MovePlace(36);
		}
	}
	/// <summary>
	/// Taps 5 to 7 save 6, 7 or 8 and always go to 37, with no flag check.
	/// </summary>
	void gimmick6(){
		placeFlagNo = 6;
		FlagController.Instance.saveFlag (placeNo, placeFlagNo);
		GameObject.Find("GamesceneController").GetComponent<GamesceneController>().MovePlace(37);
	}
	void gimmick7(){
		placeFlagNo = 7;
		FlagController.Instance.saveFlag (placeNo, placeFlagNo);
		GameObject.Find("GamesceneController").GetComponent<GamesceneController>().MovePlace(37);
	}
	void gimmick8(){
		placeFlagNo = 8;
		FlagController.Instance.saveFlag (placeNo, placeFlagNo);
		GameObject.Find("GamesceneController").GetComponent<GamesceneController>().MovePlace(37);
	}

}
