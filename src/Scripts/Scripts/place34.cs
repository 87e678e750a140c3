/*
 * Runs a location with one switch: flag value 0 shows the place34a sprite with tap area 0 live,
 * and the first tap saves 1 under placeNo, loads the place34 sprite and hides the tap, which
 * StartPlace then keeps on later visits.
 */
using UnityEngine;
using UnityEngine.UI;

public class place34 : MonoBehaviour {

	public int placeNo;
	public GameObject placeObjects;
	Sprite roombg;
	public GameObject background;
	public GameObject[] tapAreas;
	public GameObject leftMovePlaceNo, centerMovePlaceNo, rightMovePlaceNo;

	private int placeFlagNo;

	public void InitialSetup(){
		placeObjects.SetActive (false);
	}

	public void StartPlace(){
		placeFlagNo = FlagController.Instance.flagNo[placeNo];
		if (placeFlagNo == 0) {
			roombg = Resources.Load<Sprite> ("roomBG/place34/place34a");
		} else {
			roombg = Resources.Load<Sprite> ("roomBG/place34/place34");
		}
		background.GetComponent<SpriteRenderer> ().sprite = roombg;

		placeObjects.SetActive (true);

		GameObject.Find ("MoveBtn").GetComponent<MoveBtnController> ().SetLeftMovePlaceNo (leftMovePlaceNo);
		GameObject.Find ("MoveBtn").GetComponent<MoveBtnController> ().SetCenterMovePlaceNo (centerMovePlaceNo);
		GameObject.Find ("MoveBtn").GetComponent<MoveBtnController> ().SetRightMovePlaceNo (rightMovePlaceNo);

		tapAreas [0].SetActive (false);
		if (placeFlagNo == 0) {
			tapAreas [0].SetActive (true);
		}
	}

	public void EndPlace(){
		placeObjects.SetActive (false);

		// Drops the renderer's reference before UnloadAsset so it does not keep pointing at the
		// released sprite.
		background.GetComponent<SpriteRenderer> ().sprite = null;
		Resources.UnloadAsset (roombg);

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
					gimmick1 (0);
					break;
				default:
					break;
			}
		}
	}

	/// <summary>
	/// The guard on placeFlagNo, cached in StartPlace, makes a repeat tap do nothing.
	/// </summary>
	void gimmick1(int _val){
		if (placeFlagNo == 0) {
			placeFlagNo = 1;
			FlagController.Instance.saveFlag (placeNo, placeFlagNo);
			roombg = Resources.Load<Sprite> ("roomBG/place34/place34");
			background.GetComponent<SpriteRenderer> ().sprite = roombg;
			tapAreas [0].SetActive (false);
		}
	}

}
