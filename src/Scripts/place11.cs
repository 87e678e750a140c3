/*
 * Runs a location with one fixed background and no overlays: StartPlace shows it and sets the
 * three move buttons, EndPlace clears and unloads it, and the two tap areas each open a talk
 * dialog.
 */
using UnityEngine;

public class place11 : MonoBehaviour {

	public int placeNo;
	public GameObject placeObjects;

	private Sprite roombg;
	public GameObject background;

	public GameObject[] tapAreas;

	public GameObject leftMovePlaceNo;
	public GameObject centerMovePlaceNo;
	public GameObject rightMovePlaceNo;

	public TalkDlgController talkDlgController;

	public void InitialSetup(){
		placeObjects.SetActive(false);
	}

	//komasu
	public void StartPlace () {

		roombg = Resources.Load<Sprite>("roomBG/place11/place11");
		background.GetComponent<SpriteRenderer>().sprite = roombg;

		placeObjects.SetActive(true);

		GameObject.Find("MoveBtn").GetComponent<MoveBtnController>().SetLeftMovePlaceNo(leftMovePlaceNo);
		GameObject.Find("MoveBtn").GetComponent<MoveBtnController>().SetCenterMovePlaceNo(centerMovePlaceNo);
		GameObject.Find("MoveBtn").GetComponent<MoveBtnController>().SetRightMovePlaceNo(rightMovePlaceNo);

	}


	public void EndPlace () {

		placeObjects.SetActive(false);

		background.GetComponent<SpriteRenderer>().sprite = null;
		Resources.UnloadAsset(roombg);

		Resources.UnloadUnusedAssets();

	}

	//Gimmick
	public void doGimmick(GameObject _obj){

		// Tap area 0 passes 0 and tap area 1 passes 1 to gimmick1; with no name match nothing
		// happens.
		int tapNo = -1;
		for(int i=0;i<tapAreas.Length;i++){
			if(tapAreas[i].name == _obj.name){
				tapNo = i;
			}
		}
		if(tapNo != -1){
			switch(tapNo){
			case 0:
				gimmick1(0);
				break;
			case 1:
				gimmick1(1);
				break;
			}
		}
	}

	/// <summary>
	/// 0 opens talk area 1; any other value opens talk area 2.
	/// </summary>
	void gimmick1(int _val){
		if(_val == 0){
			talkDlgController.openTalkArea(1);
		}else{
			talkDlgController.openTalkArea(2);
		}
	}
}
