/*
 * Runs one location. StartPlace reads the shared FlagController.Instance.flagNo array to choose a
 * background sprite and loads 21 overlay sprites. It assigns those sprites to the bgDiffs
 * renderers, shows or hides overlays and tapAreas, and points the three MoveBtn buttons at this
 * location's neighbours. doGimmick turns a tapped object into one of six handlers, which either
 * check an item through ItemController.itemGet and save a flag, or open a comment area.
 * InitialSetup hides the location. StartPlace must run before EndPlace and before any tap, because
 * EndPlace unloads the sprites StartPlace loaded and gimmick1 reads the placeFlagNo that
 * StartPlace stores.
 */
using UnityEngine;

public class place0 : MonoBehaviour {

	public int placeNo;
	public GameObject placeObjects;

	private Sprite roombg;
	public GameObject background;


	/// <summary>
	/// Holds the sprites place0diff0 to place0diff20; its length of 21 sets how many files
	/// StartPlace loads and EndPlace unloads.
	/// </summary>
	private Sprite[] bgDiffsImg = new Sprite[21];

	public GameObject[] tapAreas;
	public GameObject[] bgDiffs;

	//tmp
	int divFlagNo = 73;
	int divFlagNo2 = 74;
	int divFlagNo3 = 75;
	int divFlagNo4 = 76;
	int divFlagNo5 = 77;

	public GameObject leftMovePlace;
	public GameObject centerMovePlace;
	public GameObject rightMovePlace;

	//comment
	public CommentController comController;

	/// <summary>
	/// Copy of flagNo[placeNo] taken in StartPlace; gimmick1 updates it along with the saved flag,
	/// so a second tap in the same visit does nothing.
	/// </summary>
	private int placeFlagNo;

	public void InitialSetup(){
		placeObjects.SetActive(false);
	}

	//castle
	public void StartPlace () {

		// Background priority: flagNo[14] > 0 wins over flagNo[21] == 1, which wins over
		// flagNo[26] == 3; e.g. with [14] = 2 and [26] = 3 the result is place0b.
		placeFlagNo = FlagController.Instance.flagNo[placeNo];
		if(FlagController.Instance.flagNo[14] > 0){
			roombg = Resources.Load<Sprite>("roomBG/place0/place0b");
		}else if(FlagController.Instance.flagNo[21] == 1){
			roombg = Resources.Load<Sprite>("roomBG/place0/place0b");
		}else if(FlagController.Instance.flagNo[26] == 3){
			roombg = Resources.Load<Sprite>("roomBG/place0/place0a");
		}else{
			roombg = Resources.Load<Sprite>("roomBG/place0/place0");
		}
		background.GetComponent<SpriteRenderer>().sprite = roombg;

		//bgDiffs
		for(int i=0;i<bgDiffsImg.Length;i++){
			string loadFilepath = "roomBG/place0/place0diff"+i;
			bgDiffsImg[i] = Resources.Load<Sprite>(loadFilepath);
		}
		// Default sprites for the overlays; bgDiffs[1] and bgDiffs[7] get theirs further down,
		// from the flag blocks.
		bgDiffs[0].GetComponent<SpriteRenderer>().sprite = bgDiffsImg[0];
		bgDiffs[2].GetComponent<SpriteRenderer>().sprite = bgDiffsImg[7];
		bgDiffs[3].GetComponent<SpriteRenderer>().sprite = bgDiffsImg[8];
		bgDiffs[4].GetComponent<SpriteRenderer>().sprite = bgDiffsImg[9];
		bgDiffs[5].GetComponent<SpriteRenderer>().sprite = bgDiffsImg[10];
		bgDiffs[6].GetComponent<SpriteRenderer>().sprite = bgDiffsImg[11];
		bgDiffs[8].GetComponent<SpriteRenderer>().sprite = bgDiffsImg[14];

		placeObjects.SetActive(true);

		// Hands this location's neighbour objects to the move buttons; each call looks up MoveBtn
		// again by name.
		GameObject.Find("MoveBtn").GetComponent<MoveBtnController>().SetLeftMovePlaceNo(leftMovePlace);
		GameObject.Find("MoveBtn").GetComponent<MoveBtnController>().SetCenterMovePlaceNo(centerMovePlace);
		GameObject.Find("MoveBtn").GetComponent<MoveBtnController>().SetRightMovePlaceNo(rightMovePlace);

		//bgDiffs
		bgDiffs[0].SetActive(false);
		bgDiffs[1].SetActive(true);
		bgDiffs[2].SetActive(false);
		bgDiffs[3].SetActive(false);
		bgDiffs[4].SetActive(false);
		bgDiffs[5].SetActive(false);
		bgDiffs[6].SetActive(false);
		bgDiffs[7].SetActive(false);
		bgDiffs[8].SetActive(true);
		tapAreas[0].SetActive(false);
		tapAreas[1].SetActive(true);
		tapAreas[2].SetActive(true);
		tapAreas[3].SetActive(true);
		tapAreas[4].SetActive(true);
		tapAreas[5].SetActive(true);

		//念のためde0095
		if(placeFlagNo == 0){
			bgDiffs[0].SetActive(true);
			tapAreas[0].SetActive(true);
		}
		bgDiffs[1].GetComponent<SpriteRenderer>().sprite = bgDiffsImg[1];
		//cas3
		if(FlagController.Instance.flagNo[26] == 3){
			bgDiffs[1].GetComponent<SpriteRenderer>().sprite = bgDiffsImg[2];
			bgDiffs[8].GetComponent<SpriteRenderer>().sprite = bgDiffsImg[15];
			// Each block shows its overlay only while the matching divFlag is still 0, so an
			// overlay cleared by a gimmick stays hidden on later visits.
			if(FlagController.Instance.flagNo[divFlagNo] == 0){
				bgDiffs[2].SetActive(true);
			}
		}
		//de0060
		if(FlagController.Instance.flagNo[21] == 1){
			bgDiffs[1].GetComponent<SpriteRenderer>().sprite = bgDiffsImg[3];
			bgDiffs[8].GetComponent<SpriteRenderer>().sprite = bgDiffsImg[16];
			bgDiffs[6].SetActive(false);
			if(FlagController.Instance.flagNo[divFlagNo2] == 0){
				bgDiffs[6].SetActive(true);
			}
		}
		//sakura
		if(FlagController.Instance.flagNo[14] > 0){
			bgDiffs[1].GetComponent<SpriteRenderer>().sprite = bgDiffsImg[4];
			bgDiffs[4].SetActive(false);
			bgDiffs[7].GetComponent<SpriteRenderer>().sprite = bgDiffsImg[12];
			bgDiffs[7].SetActive(true);
			bgDiffs[8].GetComponent<SpriteRenderer>().sprite = bgDiffsImg[17];
			if(FlagController.Instance.flagNo[divFlagNo3] == 0){
				bgDiffs[4].SetActive(true);
			}
		}
		//kaname
		if(FlagController.Instance.flagNo[12] == 1){
			bgDiffs[1].GetComponent<SpriteRenderer>().sprite = bgDiffsImg[5];
			bgDiffs[5].SetActive(false);
			bgDiffs[7].GetComponent<SpriteRenderer>().sprite = bgDiffsImg[13];
			bgDiffs[7].SetActive(true);
			bgDiffs[8].GetComponent<SpriteRenderer>().sprite = bgDiffsImg[18];
			if(FlagController.Instance.flagNo[divFlagNo4] == 0){
				bgDiffs[5].SetActive(true);
			}
		}
		//hunter
		if(FlagController.Instance.flagNo[27] == 1){
			bgDiffs[1].GetComponent<SpriteRenderer>().sprite = bgDiffsImg[6];
			bgDiffs[3].SetActive(false);
			bgDiffs[7].GetComponent<SpriteRenderer>().sprite = bgDiffsImg[20];
			bgDiffs[7].SetActive(true);
			bgDiffs[8].GetComponent<SpriteRenderer>().sprite = bgDiffsImg[19];
			if(FlagController.Instance.flagNo[divFlagNo5] == 0){
				bgDiffs[3].SetActive(true);
			}
		}
	}


	public void EndPlace () {

		// Renderers are cleared before the sprites are unloaded, so none keeps a reference to an
		// unloaded asset; UnloadUnusedAssets then frees whatever else has no references.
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
		// Finds the index of the tap area whose name equals the tapped object's name; with
		// duplicate names the last index wins, and with no match tapNo stays -1 and nothing runs.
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
			case 2:
				gimmick3();
				break;
			case 3:
				gimmick4();
				break;
			case 4:
				gimmick5();
				break;
			case 5:
				gimmick6();
				break;
			}
		}
	}

	//de0095 door9
	void gimmick1(){
		// Acts only while placeFlagNo is 0 and itemGet(0) returns true; it then saves the flag
		// under placeNo and blanks the overlay sprite, though the GameObject and tapAreas[0] stay
		// active until the next StartPlace.
		if(placeFlagNo == 0){
			if(GameObject.Find("ItemBoxes").GetComponent<ItemController>().itemGet(0) == true){
				placeFlagNo = 1;
				FlagController.Instance.saveFlag(placeNo,placeFlagNo);
				bgDiffs[0].GetComponent<SpriteRenderer>().sprite = null;
			}
		}
	}

	//cas3 door4
	void gimmick2(){
		// Same pattern in gimmick2 to gimmick6: if the precondition flag holds and the divFlag is
		// 0, a true itemGet saves the divFlag as 1 and blanks the overlay; if the precondition
		// holds but the divFlag is already 1, nothing happens; otherwise a comment area opens.
		if(FlagController.Instance.flagNo[26] == 3){
			if(FlagController.Instance.flagNo[divFlagNo] == 0){
				if(GameObject.Find("ItemBoxes").GetComponent<ItemController>().itemGet(3) == true){
					FlagController.Instance.saveFlag(divFlagNo,1);
					bgDiffs[2].GetComponent<SpriteRenderer>().sprite = null;
				}
			}
		}else{
			comController.openComArea(3);
		}
	}

	//hunter door6
	void gimmick3(){
		// Pairs flagNo[27] with divFlagNo5 and bgDiffs[3], the overlay StartPlace shows under the
		// same condition.
		if(FlagController.Instance.flagNo[27] == 1){
			if(FlagController.Instance.flagNo[divFlagNo5] == 0){
				if(GameObject.Find("ItemBoxes").GetComponent<ItemController>().itemGet(25) == true){
					FlagController.Instance.saveFlag(divFlagNo5,1);
					bgDiffs[3].GetComponent<SpriteRenderer>().sprite = null;
				}
			}
		}else{
			comController.openComArea(5);
		}
	}

	//sakura door8
	void gimmick4(){
		// Pairs flagNo[14] > 0 with divFlagNo3 and bgDiffs[4].
		if(FlagController.Instance.flagNo[14] > 0){
			if(FlagController.Instance.flagNo[divFlagNo3] == 0){
				if(GameObject.Find("ItemBoxes").GetComponent<ItemController>().itemGet(17) == true){
					FlagController.Instance.saveFlag(divFlagNo3,1);
					bgDiffs[4].GetComponent<SpriteRenderer>().sprite = null;
				}
			}
		}else{
			comController.openComArea(2);
		}
	}

	//kaname door10
	void gimmick5(){
		// Pairs flagNo[12] with divFlagNo4 and bgDiffs[5].
		if(FlagController.Instance.flagNo[12] == 1){
			if(FlagController.Instance.flagNo[divFlagNo4] == 0){
				if(GameObject.Find("ItemBoxes").GetComponent<ItemController>().itemGet(21) == true){
					FlagController.Instance.saveFlag(divFlagNo4,1);
					bgDiffs[5].GetComponent<SpriteRenderer>().sprite = null;
				}
			}
		}else{
			comController.openComArea(4);
		}
	}

	//de0060 door 15
	void gimmick6(){
		// Pairs flagNo[21] with divFlagNo2 and bgDiffs[6].
		if(FlagController.Instance.flagNo[21] == 1){
			if(FlagController.Instance.flagNo[divFlagNo2] == 0){
				if(GameObject.Find("ItemBoxes").GetComponent<ItemController>().itemGet(10) == true){
					FlagController.Instance.saveFlag(divFlagNo2,1);
					bgDiffs[6].GetComponent<SpriteRenderer>().sprite = null;
				}
			}
		}else{
			comController.openComArea(6);
		}
	}
}
