/*
 * Shows a place with one tap area that consumes an item. StartPlace loads the background and one
 * overlay, points the move buttons at this place's neighbours, and uses the saved place flag to
 * show either the tap area (flag 0) or the overlay (flag 1). gimmick1 checks the selected item,
 * and EndPlace unloads the two sprites StartPlace loaded.
 */
using UnityEngine;

public class place13 : MonoBehaviour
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

	public CommentController comController;

	private int placeFlagNo;


	public void InitialSetup()
	{
        placeObjects.SetActive(false);
    }

	public void StartPlace()
	{
		placeFlagNo = FlagController.Instance.flagNo[placeNo];

        roombg = Resources.Load<Sprite>("roomBG/place13/place13");
        background.GetComponent<SpriteRenderer>().sprite = roombg;

		bgDiffsImg = Resources.Load<Sprite>("roomBG/place13/place13diff0");
		bgDiffs[0].GetComponent<SpriteRenderer>().sprite = bgDiffsImg;

        placeObjects.SetActive(true);


		GameObject.Find("MoveBtn").GetComponent<MoveBtnController>().SetLeftMovePlaceNo(leftMovePlaceNo);
		GameObject.Find("MoveBtn").GetComponent<MoveBtnController>().SetCenterMovePlaceNo(centerMovePlaceNo);
		GameObject.Find("MoveBtn").GetComponent<MoveBtnController>().SetRightMovePlaceNo(rightMovePlaceNo);


		// Both start hidden. The flag check below turns on one of them for flag 0 or 1, and
		// neither for any other value.
		bgDiffs [0].SetActive (false);

		tapAreas [0].SetActive (false);

		if (placeFlagNo == 0) {
			bgDiffs [0].SetActive (false);
			tapAreas [0].SetActive (true);
		} else if (placeFlagNo == 1) {
			bgDiffs [0].SetActive (true);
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
		// With item 20 selected while unsolved: mark solved, swap item 20 for item 29, play the
		// sound, show the overlay and hide the tap area, so this branch runs once. Any other
		// selection opens comment 10.
		if (placeFlagNo == 0 && GameObject.Find ("ItemBoxes").GetComponent<ItemController> ().selectedItemNo == 20) {
			placeFlagNo =1;
			FlagController.Instance.saveFlag(placeNo,placeFlagNo);
			GameObject.Find ("ItemBoxes").GetComponent<ItemController> ().itemUse (20);
			GameObject.Find ("ItemBoxes").GetComponent<ItemController> ().itemGet (29);
			SoundController.Instance.PlaySE("glass-wine1");
			bgDiffs [0].SetActive(true);
			tapAreas [0].SetActive (false);

		} else {
			comController.openComArea (10);
				
		}
	}

}
