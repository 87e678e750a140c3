/*
 * Runs one location: StartPlace loads the background and two overlay sprites, then shows one
 * overlay and its tap area based on the location's saved progress flag. doGimmick maps a tapped
 * object to that tap area, and EndPlace clears and unloads the sprites. The flag goes from 0 to 1
 * when item 15 is used on the tap area, and from 1 to 2 when item 16 is taken; each step is saved
 * through FlagController.
 */
using UnityEngine;

public class place38 : MonoBehaviour {
	public int placeNo = 0;
	public GameObject placeObjects;
	private Sprite roombg;

	public GameObject background;
	public GameObject[] tapAreas;

	public GameObject[] bgDiffs;
	private Sprite[] bgDiffsImg = new Sprite[2];

	public GameObject leftMovePlaceNo;
	public GameObject centerMovePlaceNo;
	public GameObject rightMovePlaceNo;

	public CommentController comController;

	/// <summary>
	/// Copy of the saved flag taken in StartPlace. gimmick1 reads and advances this copy, so
	/// StartPlace must run before any tap is handled.
	/// </summary>
	private int placeFlagNo;

	public void InitialSetup()
	{
		placeObjects.SetActive(false);
	}

	public void StartPlace()
	{
		roombg = Resources.Load<Sprite>("roomBG/place38/place38");
		background.GetComponent<SpriteRenderer>().sprite = roombg;

		for (int i = 0; i < bgDiffsImg.Length; i++)
		{
			string strPath = "roomBG/place38/place38diff" + i;
			bgDiffsImg[i] = Resources.Load<Sprite>(strPath);
		}

		placeObjects.SetActive(true);
		GameObject.Find("MoveBtn").GetComponent<MoveBtnController>().SetLeftMovePlaceNo(leftMovePlaceNo);
		GameObject.Find("MoveBtn").GetComponent<MoveBtnController>().SetCenterMovePlaceNo(centerMovePlaceNo);
		GameObject.Find("MoveBtn").GetComponent<MoveBtnController>().SetRightMovePlaceNo(rightMovePlaceNo);

		placeFlagNo = FlagController.Instance.flagNo[placeNo];
		// Flag 0 shows overlay sprite 0. Flag 1 and above show sprite 1, the same sprite gimmick1
		// switches to after item 15 is used.
		if (placeFlagNo == 0)
		{
			bgDiffs[0].GetComponent<SpriteRenderer>().sprite = bgDiffsImg[0];
		}
		else
		{
			bgDiffs[0].GetComponent<SpriteRenderer>().sprite = bgDiffsImg[1];	
		}

		//初期設定
		//差分非表示
		bgDiffs[0].SetActive(false);
		tapAreas[0].SetActive(false);
		//差分表示
		if (placeFlagNo < 2)
		{
			bgDiffs[0].SetActive(true);
			tapAreas[0].SetActive(true);
		}
	}

	public void EndPlace()
	{
		placeObjects.SetActive(false);
		background.GetComponent<SpriteRenderer>().sprite = null;
		Resources.UnloadAsset(roombg);

		for (int i = 0; i < bgDiffs.Length; i++)
		{
			bgDiffs[i].GetComponent<SpriteRenderer>().sprite = null;
		}
		for (int i = 0; i < bgDiffsImg.Length; i++)
		{
			Resources.UnloadAsset(bgDiffsImg[i]);
		}

		Resources.UnloadUnusedAssets();
	}

	public void doGimmick(GameObject _obj)
	{
		int iTapNo = -1;

		// The loop has no break, so if several tap areas share the tapped object's name the last
		// index wins. No match leaves -1 and nothing runs.
		for(int i0 = 0; i0 < tapAreas.Length; i0++)
		{
			if (tapAreas[i0].name == _obj.name)
			{
				iTapNo = i0;
			}
		}
		
		if(iTapNo != -1)
		{
			switch(iTapNo)
			{
			case 0:
				gimmick1(0);
				break;
			
			}
		}
	}

	private void gimmick1(int _val)
	{
		if (placeFlagNo == 0)
		{
			if (GameObject.Find("ItemBoxes").GetComponent<ItemController>().selectedItemNo == 15)
			{
				placeFlagNo = 1;
				FlagController.Instance.saveFlag(placeNo, placeFlagNo);

				SoundController.Instance.PlaySE("key-in1");
				GameObject.Find("ItemBoxes").GetComponent<ItemController>().itemUse(15);

				bgDiffs[0].GetComponent<SpriteRenderer>().sprite = bgDiffsImg[1];
			}
			else
			{
				// Tapping without item 15 selected opens comment 9 and changes no state.
				comController.openComArea(9);
			}
		}
		else if (placeFlagNo == 1)
		{
			// Flag 2 is saved only when itemGet(16) returns true; otherwise the tap does nothing
			// and can be repeated.
			if(GameObject.Find("ItemBoxes").GetComponent<ItemController>().itemGet(16))
			{
				placeFlagNo = 2;
				FlagController.Instance.saveFlag(placeNo, placeFlagNo);
				bgDiffs[0].SetActive(false);
				tapAreas[0].SetActive(false);
			}
		}
	}
}
