/*
 * Runs another location with the same lifecycle. StartPlace chooses a background from flagNo[46]
 * and flag 93 and loads 12 overlay sprites. It picks sprites for bgDiffs[0] and bgDiffs[1] from
 * priority chains, hides every overlay and re-enables each one on its own flag test, then sets the
 * move buttons. One tap area calls MovePlace(0) while flag 77 is 0. The other uses selected item
 * 27 to set flag 93, changes the background in place and may move on. EndPlace releases the
 * sprites that are loaded.
 */
using UnityEngine;

public class place1 : MonoBehaviour {

	public int placeNo;//placeNOが番号に準じていない
	public GameObject placeObjects;

	private Sprite roombg;
	public GameObject background;


	private Sprite[] bgDiffsImg = new Sprite[12];
	public GameObject[] tapAreas;
	public GameObject[] bgDiffs;

	//tmp
	int divFlagNo = 73;
	int divFlagNo2 = 74;
	int divFlagNo3 = 75;
	int divFlagNo4 = 76;
	int divFlagNo5 = 77;
	int divFlagNo6 = 93;

	public GameObject leftMovePlaceNo;
	public GameObject centerMovePlaceNo;
	public GameObject rightMovePlaceNo;

	//comment
	public CommentController comController;

	public void InitialSetup(){
		placeObjects.SetActive(false);
	}

	//廊下
	public void StartPlace () {

		// flagNo[46] == 1 takes precedence over flag 93 == 1; with neither, the plain place1
		// sprite is used.
		if(FlagController.Instance.flagNo[46] == 1){
			roombg = Resources.Load<Sprite>("roomBG/place1/place1b");
		}else if(FlagController.Instance.flagNo[divFlagNo6] == 1){
			roombg = Resources.Load<Sprite>("roomBG/place1/place1a");
		}else{
			roombg = Resources.Load<Sprite>("roomBG/place1/place1");
		}
		background.GetComponent<SpriteRenderer>().sprite = roombg;
		//bgDiffs
		for(int i=0;i<bgDiffsImg.Length;i++){
			string loadFilepath = "roomBG/place1/place1diff"+i;
			bgDiffsImg[i] = Resources.Load<Sprite>(loadFilepath);
		}

		//bgDiffs
		if(FlagController.Instance.flagNo[27] == 1){
			bgDiffs[0].GetComponent<SpriteRenderer>().sprite = bgDiffsImg[5];
		}else if(FlagController.Instance.flagNo[12] == 1){
			bgDiffs[0].GetComponent<SpriteRenderer>().sprite = bgDiffsImg[4];
		}else if(FlagController.Instance.flagNo[14] > 0){
			bgDiffs[0].GetComponent<SpriteRenderer>().sprite = bgDiffsImg[3];
		}else if(FlagController.Instance.flagNo[21] == 1){
			bgDiffs[0].GetComponent<SpriteRenderer>().sprite = bgDiffsImg[2];
		}else if(FlagController.Instance.flagNo[26] == 3){
			bgDiffs[0].GetComponent<SpriteRenderer>().sprite = bgDiffsImg[1];
		}else{
			bgDiffs[0].GetComponent<SpriteRenderer>().sprite = bgDiffsImg[0];
		}
		//bgDiffs
		if(FlagController.Instance.flagNo[27] == 1){
			bgDiffs[1].GetComponent<SpriteRenderer>().sprite = bgDiffsImg[8];
		}else if(FlagController.Instance.flagNo[12] == 1){
			bgDiffs[1].GetComponent<SpriteRenderer>().sprite = bgDiffsImg[7];
		}else if(FlagController.Instance.flagNo[14] > 0){
			bgDiffs[1].GetComponent<SpriteRenderer>().sprite = bgDiffsImg[6];
		}else{
			bgDiffs[1].GetComponent<SpriteRenderer>().sprite = null;
		}
		//bgDiffs
		for(int i=2;i<7;i++){
			bgDiffs[i].GetComponent<SpriteRenderer>().sprite = bgDiffsImg[9];
		}
		//bgDiffs
		bgDiffs[7].GetComponent<SpriteRenderer>().sprite = bgDiffsImg[10];
		//bgDiffs
		bgDiffs[8].GetComponent<SpriteRenderer>().sprite = bgDiffsImg[11];

		placeObjects.SetActive(true);

		GameObject.Find("MoveBtn").GetComponent<MoveBtnController>().SetLeftMovePlaceNo(leftMovePlaceNo);
		GameObject.Find("MoveBtn").GetComponent<MoveBtnController>().SetCenterMovePlaceNo(centerMovePlaceNo);
		GameObject.Find("MoveBtn").GetComponent<MoveBtnController>().SetRightMovePlaceNo(rightMovePlaceNo);


		tapAreas[0].SetActive(true);
		tapAreas[1].SetActive(true);
		// Every overlay is switched off first, so each one's visibility comes only from the tests
		// that follow and not from a previous visit.
		for(int i=0;i<bgDiffs.Length;i++){
			bgDiffs[i].SetActive(false);
		}

		//bgDiffs[0]
		bgDiffs[0].SetActive(true);
		//bgDiffs[1]
		if(FlagController.Instance.flagNo[14] > 0){
			bgDiffs[1].SetActive(true);
		}
		//bgDiffs[2]
		if(FlagController.Instance.flagNo[26] == 3 && FlagController.Instance.flagNo[divFlagNo] == 0){
			bgDiffs[2].SetActive(true);
		}
		//bgDiffs[3]
		if(FlagController.Instance.flagNo[21] == 1 && FlagController.Instance.flagNo[divFlagNo2] == 0){
			bgDiffs[3].SetActive(true);
		}
		//bgDiffs[4]
		if(FlagController.Instance.flagNo[14] > 0 && FlagController.Instance.flagNo[divFlagNo3] == 0){
			bgDiffs[4].SetActive(true);
		}
		//bgDiffs[6]
		if(FlagController.Instance.flagNo[12] == 1 && FlagController.Instance.flagNo[divFlagNo4] == 0){
			bgDiffs[6].SetActive(true);
		}
		//bgDiffs[5]
		if(FlagController.Instance.flagNo[27] == 1 && FlagController.Instance.flagNo[divFlagNo5] == 0){
			bgDiffs[5].SetActive(true);
		}
		//bgDiffs[7]
		if(FlagController.Instance.flagNo[0] == 0){
			bgDiffs[7].SetActive(true);
		}
		//bgDiffs[8]
		if(FlagController.Instance.flagNo[27] == 1 && FlagController.Instance.flagNo[divFlagNo6] == 0){
			bgDiffs[8].SetActive(true);
		}

		// Once flag 93 is 1, bgDiffs[0] to bgDiffs[2] are forced off regardless of the tests
		// above.
		if(FlagController.Instance.flagNo[divFlagNo6] == 1){
			bgDiffs[0].SetActive(false);
			bgDiffs[1].SetActive(false);
			bgDiffs[2].SetActive(false);
		}
	}


	public void EndPlace () {

		placeObjects.SetActive(false);

		background.GetComponent<SpriteRenderer>().sprite = null;
		Resources.UnloadAsset(roombg);

		for(int i=0;i<bgDiffs.Length;i++){
			bgDiffs[i].GetComponent<SpriteRenderer>().sprite = null;
		}

		//bgDiffsImg
		for(int i=0;i<bgDiffsImg.Length;i++){
			Resources.UnloadAsset(bgDiffsImg[i]);
		}

		Resources.UnloadUnusedAssets();

	}

	//Gimmick
	public void doGimmick(GameObject _obj){
		// Same name lookup as the other locations; only indices 0 and 1 have handlers.
		int tapNo = -1;
		for(int i=0;i<tapAreas.Length;i++){
			if(tapAreas[i].name == _obj.name){
				tapNo = i;
			}
		}

		if(tapNo != -1){
			switch(tapNo){
			case 0:
				gimmick1();
				break;
			case 1:
				gimmick2();
				break;
			}
		}
	}

	//玄関へ
	void gimmick1(){
		// While flag 77 is 0 the tap calls MovePlace(0); once it is 1 the tap does nothing.
		if(FlagController.Instance.flagNo[divFlagNo5] == 0){
			GameObject.Find("GamesceneController").GetComponent<GamesceneController>().MovePlace(0);
		}
	}

	//replace02
	void gimmick2(){
		// Needs flag 93 at 0 and item 27 currently selected, not merely held. On success the flag
		// is saved, item 27 is used, the overlays are hidden and the background becomes place1a,
		// which is also what StartPlace picks later unless flag 46 is 1.
		if(FlagController.Instance.flagNo[divFlagNo6] == 0 && GameObject.Find("ItemBoxes").GetComponent<ItemController>().selectedItemNo == 27){
			FlagController.Instance.saveFlag(divFlagNo6,1);
			SoundController.Instance.PlaySE("fireworks2");
			GameObject.Find("ItemBoxes").GetComponent<ItemController>().itemUse(27);
			bgDiffs[8].SetActive(false);
			bgDiffs[0].SetActive(false);
			bgDiffs[1].SetActive(false);
			// roombg now refers to this sprite, so this is the one EndPlace unloads.
			roombg = Resources.Load<Sprite>("roomBG/place1/place1a");
			background.GetComponent<SpriteRenderer>().sprite = roombg;
			// With flag 46 already 1, MovePlace(53) follows at once after the swap.
			if(FlagController.Instance.flagNo[46] == 1){
				GameObject.Find("GamesceneController").GetComponent<GamesceneController>().MovePlace(53);
			}
		}else if(FlagController.Instance.flagNo[divFlagNo6] == 1 && FlagController.Instance.flagNo[46] == 0){
			comController.openComArea(14);
		}else{
			comController.openComArea(14);
		}
	}
}
