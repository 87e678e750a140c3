/*
 * Runs a location with a fixed background whose taps only change location. StartPlace loads three
 * overlay sprites, sets bgDiffs[0] from flagNo[14] and flagNo[51], and shows overlays and tap
 * areas according to flags 12 and 51. The target of the center move button depends on flag 101.
 * Each of the five tap handlers calls GamesceneController.MovePlace, two of them with a target
 * picked by a flag. EndPlace clears and unloads the loaded sprites.
 */
using UnityEngine;

public class place10: MonoBehaviour {

	public int placeNo;
	public GameObject placeObjects;

	private Sprite roombg;
	public GameObject background;

	private Sprite[] bgDiffsImg = new Sprite[3];
	public GameObject[] tapAreas;
	public GameObject[] bgDiffs;

	//tmp
	int divFlagNo = 101;

	public GameObject leftMovePlaceNo;
	public GameObject centerMovePlaceNo;
	public GameObject rightMovePlaceNo;
	/// <summary>
	/// Center target used instead of centerMovePlaceNo once flag 101 is non-zero.
	/// </summary>
	public GameObject centerMovePlaceNo2;

	public void InitialSetup(){
		placeObjects.SetActive(false);
	}

	//Nene.
	public void StartPlace () {

		roombg = Resources.Load<Sprite>("roomBG/place10/place10");
		background.GetComponent<SpriteRenderer>().sprite = roombg;

		//bgDiffs
		for(int i=0;i<bgDiffsImg.Length;i++){
			string loadFilepath = "roomBG/place10/place10diff"+i;
			bgDiffsImg[i] = Resources.Load<Sprite>(loadFilepath);
		}
		// [14] == 0 gives bgDiffsImg[1]; [14] == 1 with [51] == 0 gives bgDiffsImg[0].
		if(FlagController.Instance.flagNo[14] == 0){
			bgDiffs[0].GetComponent<SpriteRenderer>().sprite = bgDiffsImg[1];
		}else if(FlagController.Instance.flagNo[14] == 1 && FlagController.Instance.flagNo[51] == 0){
			bgDiffs[0].GetComponent<SpriteRenderer>().sprite = bgDiffsImg[0];
		}
		bgDiffs[1].GetComponent<SpriteRenderer>().sprite = bgDiffsImg[2];

		placeObjects.SetActive(true);

		GameObject.Find("MoveBtn").GetComponent<MoveBtnController>().SetLeftMovePlaceNo(leftMovePlaceNo);
		if(FlagController.Instance.flagNo[divFlagNo] == 0){
			GameObject.Find("MoveBtn").GetComponent<MoveBtnController>().SetCenterMovePlaceNo(centerMovePlaceNo);
		}else{
			GameObject.Find("MoveBtn").GetComponent<MoveBtnController>().SetCenterMovePlaceNo(centerMovePlaceNo2);
		}
		GameObject.Find("MoveBtn").GetComponent<MoveBtnController>().SetRightMovePlaceNo(rightMovePlaceNo);

		//bgDiffs
		bgDiffs[0].SetActive(false);
		bgDiffs[1].SetActive(false);
		tapAreas[0].SetActive(true);
		tapAreas[1].SetActive(true);
		tapAreas[2].SetActive(false);
		tapAreas[3].SetActive(true);
		tapAreas[4].SetActive(false);
		//bgDiffs[0]
		if(FlagController.Instance.flagNo[51] == 0){
			bgDiffs[0].SetActive(true);
		}
		//bgDiffs[1]
		if(FlagController.Instance.flagNo[12] == 0){
			bgDiffs[1].SetActive(true);
		}
		//tapArea[2]
		if(FlagController.Instance.flagNo[12] == 0){
			tapAreas[2].SetActive(true);
		}
		//tapArea[4]
		if(FlagController.Instance.flagNo[51] == 1){
			tapAreas[4].SetActive(true);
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
		// The last matching name wins; taps on objects not in tapAreas are ignored.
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
			}
		}
	}

	//ne05 fusuma
	void gimmick1(){
		// Target 17 when flag 16 is 1, otherwise 16.
		if(FlagController.Instance.flagNo[16] == 1){
			GameObject.Find("GamesceneController").GetComponent<GamesceneController>().MovePlace(17);
		}else{
			GameObject.Find("GamesceneController").GetComponent<GamesceneController>().MovePlace(16);
		}
	}

	//玄関
	void gimmick2(){
		// Target 14 while flag 14 is 0, otherwise 51.
		if(FlagController.Instance.flagNo[14] == 0){
			GameObject.Find("GamesceneController").GetComponent<GamesceneController>().MovePlace(14);
		}else{
			GameObject.Find("GamesceneController").GetComponent<GamesceneController>().MovePlace(51);
		}
	}

	//キッチン
	void gimmick3(){
		GameObject.Find("GamesceneController").GetComponent<GamesceneController>().MovePlace(12);
	}

	//浴室前
	void gimmick4(){
		GameObject.Find("GamesceneController").GetComponent<GamesceneController>().MovePlace(11);
	}

	//縁側
	void gimmick5(){
		GameObject.Find("GamesceneController").GetComponent<GamesceneController>().MovePlace(15);
	}

}
