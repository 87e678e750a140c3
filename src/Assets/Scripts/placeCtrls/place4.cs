/*
 * Runs a hub location whose background overlays reflect saved flags and whose four tap areas each
 * jump to another place through GamesceneController. StartPlace loads the background and 13
 * sprites, assigns sprites to overlays 0–7 according to flags 22, 23, 26, 28, 31, 60 and 61, then
 * sets which overlays are active; EndPlace releases them. Two of the taps also write a flag before
 * moving: flag 103 to 1 and flag 104 to 0.
 */
using UnityEngine;

public class place4 : MonoBehaviour {
	public int placeNo = 0;
	public GameObject placeObjects;
	private Sprite roombg;

	public GameObject background;
	public GameObject[] tapAreas;

	public GameObject[] bgDiffs;
	private Sprite[] bgDiffsImg = new Sprite[13];

	public GameObject leftMovePlaceNo;
	public GameObject centerMovePlaceNo;
	public GameObject rightMovePlaceNo;

	/// <summary>
	/// Flag numbers this location reads or writes: 60 and 61 choose the sprites of overlays 1 and
	/// 2, and 103 and 104 are set by taps.
	/// </summary>
	private int divFlagNo = 60;
	private int divFlagNo2 = 61;
	private int divFlagNo3 = 103;
	private int divFlagNo4 = 104;

	public void InitialSetup()
	{
		placeObjects.SetActive(false);
	}

	public void StartPlace()
	{
		//roombg設定
		roombg = Resources.Load<Sprite>("roomBG/place4/place4");
		background.GetComponent<SpriteRenderer>().sprite = roombg;

		//差分images格納
		for (int i = 0; i < bgDiffsImg.Length; i++)
		{
			string strPath = "roomBG/place4/place4diff" + i;
			bgDiffsImg[i] = Resources.Load<Sprite>(strPath);
		}

		//差分画像設定
		if (FlagController.Instance.flagNo[22] < 3)
		{
			bgDiffs[0].GetComponent<SpriteRenderer>().sprite = bgDiffsImg[0];
		}
		if (FlagController.Instance.flagNo[22] == 3 && FlagController.Instance.flagNo[23] == 0)
		{
			bgDiffs[0].GetComponent<SpriteRenderer>().sprite = bgDiffsImg[1];
		}

		//書類の差分
		if (FlagController.Instance.flagNo[divFlagNo] == 0)
		{
			bgDiffs[1].GetComponent<SpriteRenderer>().sprite = null;
		}
		else if (FlagController.Instance.flagNo[divFlagNo] == 1)
		{
			bgDiffs[1].GetComponent<SpriteRenderer>().sprite = bgDiffsImg[3];
		}
		else if (FlagController.Instance.flagNo[divFlagNo] == 2)
		{
			bgDiffs[1].GetComponent<SpriteRenderer>().sprite = bgDiffsImg[2];
		}

		//印鑑の差分
		if (FlagController.Instance.flagNo[divFlagNo2] == 0)
		{
			bgDiffs[2].GetComponent<SpriteRenderer>().sprite = null;
		}
		else if (FlagController.Instance.flagNo[divFlagNo2] == 1)
		{
			bgDiffs[2].GetComponent<SpriteRenderer>().sprite = bgDiffsImg[4];
		}
		else if (FlagController.Instance.flagNo[divFlagNo2] == 2)
		{
			bgDiffs[2].GetComponent<SpriteRenderer>().sprite = bgDiffsImg[5];
		}

		//短い釘の差分
		bgDiffs[3].GetComponent<SpriteRenderer>().sprite = bgDiffsImg[6];

		//探偵の差分
		if (FlagController.Instance.flagNo[26] == 3 && FlagController.Instance.flagNo[31] == 0)
		{
			bgDiffs[4].GetComponent<SpriteRenderer>().sprite = bgDiffsImg[9];
		}
		else if (FlagController.Instance.flagNo[31] == 4)
		{
			bgDiffs[4].GetComponent<SpriteRenderer>().sprite = bgDiffsImg[7];
		}
		else if (FlagController.Instance.flagNo[31] == 5)
		{
			bgDiffs[4].GetComponent<SpriteRenderer>().sprite = bgDiffsImg[8];
		}
		else
		{
			bgDiffs[4].GetComponent<SpriteRenderer>().sprite = null;
		}

		//空のライターボックスの差分
		bgDiffs[5].GetComponent<SpriteRenderer>().sprite = bgDiffsImg[10];

		//蝋燭の差分
		bgDiffs[6].GetComponent<SpriteRenderer>().sprite = bgDiffsImg[11];

		//百合の花の差分
		bgDiffs[7].GetComponent<SpriteRenderer>().sprite = bgDiffsImg[12];

		placeObjects.SetActive(true);
		GameObject.Find("MoveBtn").GetComponent<MoveBtnController>().SetLeftMovePlaceNo(leftMovePlaceNo);
		GameObject.Find("MoveBtn").GetComponent<MoveBtnController>().SetCenterMovePlaceNo(centerMovePlaceNo);
		GameObject.Find("MoveBtn").GetComponent<MoveBtnController>().SetRightMovePlaceNo(rightMovePlaceNo);


		//初期設定
		//差分非表示
		bgDiffs[0].SetActive(false);
		bgDiffs[1].SetActive(true);
		bgDiffs[2].SetActive(true);
		bgDiffs[3].SetActive(false);
		bgDiffs[4].SetActive(true);
		bgDiffs[5].SetActive(false);
		bgDiffs[6].SetActive(false);
		bgDiffs[7].SetActive(false);
		//タップ領域表示
		tapAreas[0].SetActive(true);
		tapAreas[1].SetActive(true);
		tapAreas[2].SetActive(true);
		tapAreas[3].SetActive(true);

		//差分表示
		if (FlagController.Instance.flagNo[23] == 0)
		{
			bgDiffs[0].SetActive(true);
		}
		if (FlagController.Instance.flagNo[28] == 0)
		{
			bgDiffs[3].SetActive(true);
		}
		if (FlagController.Instance.flagNo[26] < 3)
		{
			bgDiffs[5].SetActive(true);
		}
		if (FlagController.Instance.flagNo[28] == 0)
		{
			bgDiffs[6].SetActive(true);
			bgDiffs[7].SetActive(true);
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

		// The last matching name wins; an unmatched object leaves -1 and nothing happens.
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
			}
		}
	}

	private void gimmick1()
	{
		// Flag 103 is saved as 1 before MovePlace is called, so it is already set when the move
		// begins.
		FlagController.Instance.saveFlag(divFlagNo3, 1);
		GameObject.Find("GamesceneController").GetComponent<GamesceneController>().MovePlace(22);
	}

	private void gimmick2()
	{
		GameObject.Find("GamesceneController").GetComponent<GamesceneController>().MovePlace(26);
	}

	private void gimmick3()
	{
		GameObject.Find("GamesceneController").GetComponent<GamesceneController>().MovePlace(27);
	}

	private void gimmick4()
	{
		// Every visit to place 31 made through this tap resets flag 104 to 0 first.
		FlagController.Instance.saveFlag(divFlagNo4, 0);
		GameObject.Find("GamesceneController").GetComponent<GamesceneController>().MovePlace(31);
	}
}
