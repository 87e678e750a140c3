/*
 * Handles a place unlocked by using item 13 on its one tap area. StartPlace loads the background
 * and one overlay, sets the move buttons, and shows the tap area only while the saved place flag
 * is 0. A successful tap saves the solved flag, briefly shows the overlay and then moves the game
 * to place 17 through StartDelay.
 */
using UnityEngine;
using System.Collections;

public class place16 : MonoBehaviour
{
	public int placeNo;

	public GameObject placeObjects;

	private Sprite roombg;
	public GameObject background;

	private Sprite bgDiffsImg;
	public GameObject[] tapAreas;
	public GameObject[] bgDiffs;

	public GameObject leftMovePlaceNo;
	public GameObject centerMovePlaceNo;
	public GameObject rightMovePlaceNo;
	private int placeFlagNo;


	public void InitialSetup()
	{
        placeObjects.SetActive(false);
    }

	public void StartPlace()
	{
		roombg = Resources.Load<Sprite>("roomBG/place16/place16");
		bgDiffsImg = Resources.Load<Sprite>("roomBG/place16/place16diff0");
		bgDiffs [0].GetComponent<SpriteRenderer> ().sprite = bgDiffsImg;
        
		background.GetComponent<SpriteRenderer>().sprite = roombg;

        placeObjects.SetActive(true);


		GameObject.Find("MoveBtn").GetComponent<MoveBtnController>().SetLeftMovePlaceNo(leftMovePlaceNo);
		GameObject.Find("MoveBtn").GetComponent<MoveBtnController>().SetCenterMovePlaceNo(centerMovePlaceNo);
		GameObject.Find("MoveBtn").GetComponent<MoveBtnController>().SetRightMovePlaceNo(rightMovePlaceNo);

		placeFlagNo = FlagController.Instance.flagNo[placeNo];

		tapAreas [0].SetActive (false);
		bgDiffs [0].SetActive (false);

		if (placeFlagNo == 0) {
			tapAreas [0].SetActive (true);
		}
	}

	public void EndPlace()
	{
		placeObjects.SetActive(false);

        background.GetComponent<SpriteRenderer>().sprite = null;
		Resources.UnloadAsset(roombg);

		bgDiffs[0].GetComponent<SpriteRenderer>().sprite = null;
		Resources.UnloadAsset(bgDiffsImg);

        Resources.UnloadUnusedAssets();
	}


	public void doGimmick(GameObject _obj)
	{
		int tapNo = -1;
		for (var i = 0; i < tapAreas.Length; i++) {
			if (tapAreas [i].name == _obj.name) {
				tapNo = i;
			}
		}

		if (tapNo != -1) {
			switch (tapNo) {
			case 0:
				gimmick1 ();
				break;
			default:
				break;
			}

		}
	}

	private void gimmick1()
	{
		// Only item 13 works, and any other selection does nothing. No itemUse call is made for it
		// here.
		if (placeFlagNo == 0 && GameObject.Find ("ItemBoxes").GetComponent<ItemController> ().selectedItemNo == 13) {
			placeFlagNo =1;
			FlagController.Instance.saveFlag(placeNo,placeFlagNo);
			SoundController.Instance.PlaySE("key-in1");

			bgDiffs[0].SetActive(true);
			StartCoroutine ("StartDelay",0.5f);
		}
	}

	IEnumerator StartDelay(float _val)
	{
		// The overlay stays visible for 0.4 s; the move follows _val seconds later (0.5 from
		// gimmick1), 0.9 s after the tap in total.
		yield return new WaitForSeconds(0.4f);
		bgDiffs[0].SetActive(false);
		yield return new WaitForSeconds(_val);
		GameObject.Find("GamesceneController").GetComponent<GamesceneController>().MovePlace(17);
	}

}
