/*
 * Runs a location holding a five-part input puzzle. Tap areas 0–19 form five groups of four, one
 * group per answer position, and tapping an area records its place in the group (1–4) in that
 * position's flag from divFlagNo and locks the group. Once all five positions are set, checkAns
 * compares them to ansNums: a match advances the location flag to 1 and reveals overlay 20, and a
 * mismatch clears all five flags and reopens the groups. Tapping area 20 at flag 1 tries to take
 * item 32 and advances to flag 2. StartPlace rebuilds all of this from saved flags, so a partly
 * entered answer survives leaving and returning.
 */
using UnityEngine;

public class place39 : MonoBehaviour {
	public int placeNo = 0;
	public GameObject placeObjects;
	private Sprite roombg;

	public GameObject background;
	public GameObject[] tapAreas;

	public GameObject[] bgDiffs;
	/// <summary>
	/// Sized 21 to match overlays 0–20. StartPlace assigns bgDiffs[i] for each of these, so bgDiffs
	/// must hold at least 21 entries.
	/// </summary>
	private Sprite[] bgDiffsImg = new Sprite[21];

	public GameObject leftMovePlaceNo;
	public GameObject centerMovePlaceNo;
	public GameObject rightMovePlaceNo;

	private int placeFlagNo;
	/// <summary>
	/// Flag numbers storing each position's choice: 0 means none, and 1–4 is the tapped area within
	/// that position's group.
	/// </summary>
	private int[] divFlagNo = {87, 88, 89, 90, 91};

	private int[] inputNums = new int[5];
	/// <summary>
	/// Number of positions already chosen; reaching 5 triggers checkAns.
	/// </summary>
	private int inputCnt;

	private int[] ansNums = {4, 2, 3, 1, 2};

	/// <summary>
	/// Set while a tap is processed and left true after a correct answer, so gimmick1 ignores every
	/// later tap once the puzzle is solved.
	/// </summary>
	private bool checkingAns;

	public void InitialSetup()
	{
		placeObjects.SetActive(false);
	}

	public void StartPlace()
	{
		placeFlagNo = FlagController.Instance.flagNo[placeNo];

		// Flag 48 at 0 gives the plain background, and flag 48 at 1 with the puzzle unsolved gives
		// place39a. Every other combination gives place39b, the same sprite checkAns loads on
		// success.
		if (FlagController.Instance.flagNo[48] == 0)
		{
			roombg = Resources.Load<Sprite>("roomBG/place39/place39");
		}
		else if (FlagController.Instance.flagNo[48] == 1 && placeFlagNo == 0)
		{
			roombg = Resources.Load<Sprite>("roomBG/place39/place39a");
		}
		else
		{
			roombg = Resources.Load<Sprite>("roomBG/place39/place39b");
		}
		background.GetComponent<SpriteRenderer>().sprite = roombg;


		for (int i = 0; i < bgDiffsImg.Length; i++)
		{
			string strPath = "roomBG/place39/place39diff" + i;
			bgDiffsImg[i] = Resources.Load<Sprite>(strPath);
			bgDiffs[i].GetComponent<SpriteRenderer>().sprite = bgDiffsImg[i];
		}

		placeObjects.SetActive(true);
		GameObject.Find("MoveBtn").GetComponent<MoveBtnController>().SetLeftMovePlaceNo(leftMovePlaceNo);
		GameObject.Find("MoveBtn").GetComponent<MoveBtnController>().SetCenterMovePlaceNo(centerMovePlaceNo);
		GameObject.Find("MoveBtn").GetComponent<MoveBtnController>().SetRightMovePlaceNo(rightMovePlaceNo);

		inputCnt = 0;
		// Restores stored choices. For example, flags {0, 3, 0, 0, 0} give inputCnt 1, so four
		// more taps complete the entry.
		for (int i = 0; i < inputNums.Length; i++)
		{
			inputNums[i] = FlagController.Instance.flagNo[divFlagNo[i]];
			if (inputNums[i] > 0)
			{
				inputCnt = inputCnt + 1;
			}
		}

		for (int i = 0; i < bgDiffs.Length; i++)
		{
			bgDiffs[i].SetActive(false);
		}
		for (int i = 0; i < tapAreas.Length; i++)
		{
			tapAreas[i].SetActive(false);
		}

		//差分表示
		if (FlagController.Instance.flagNo[48] == 1 && placeFlagNo == 0)
		{
			for (int i = 0; i < 20; i ++)
			{
				bgDiffs[i].SetActive(true);
				tapAreas[i].SetActive(true);
			}
		}
		// A stored choice c for position p hides overlay c - 1 + 4p and all four tap areas of that
		// group. For example, flag 89 = 2 hides overlay 9 and taps 8–11.
		if (FlagController.Instance.flagNo[divFlagNo[0]] != 0)
		{
			bgDiffs[FlagController.Instance.flagNo[divFlagNo[0]] - 1].SetActive(false);
			for (int i = 0; i < 4; i ++)
			{
				tapAreas[i].SetActive(false);
			}
		}
		if (FlagController.Instance.flagNo[divFlagNo[1]] != 0)
		{
			bgDiffs[FlagController.Instance.flagNo[divFlagNo[1]] - 1 + 4].SetActive(false);
			for (int i = 4; i < 8; i ++)
			{
				tapAreas[i].SetActive(false);
			}
		}
		if (FlagController.Instance.flagNo[divFlagNo[2]] != 0)
		{
			bgDiffs[FlagController.Instance.flagNo[divFlagNo[2]] - 1 + 8].SetActive(false);
			for (int i = 8; i < 12; i ++)
			{
				tapAreas[i].SetActive(false);
			}
		}
		if (FlagController.Instance.flagNo[divFlagNo[3]] != 0)
		{
			bgDiffs[FlagController.Instance.flagNo[divFlagNo[3]] - 1 + 12].SetActive(false);
			for (int i = 12; i < 16; i ++)
			{
				tapAreas[i].SetActive(false);
			}
		}
		if (FlagController.Instance.flagNo[divFlagNo[4]] != 0)
		{
			bgDiffs[FlagController.Instance.flagNo[divFlagNo[4]] - 1 + 16].SetActive(false);
			for (int i = 16; i < 20; i ++)
			{
				tapAreas[i].SetActive(false);
			}
		}
		
		// After solving, and until item 32 is taken, overlay 20 and its tap area are shown.
		if (placeFlagNo == 1)
		{
			bgDiffs[20].SetActive(true);
			tapAreas[20].SetActive(true);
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

		for(int i0 = 0; i0 < tapAreas.Length; i0++)
		{
			if (tapAreas[i0].name == _obj.name)
			{
				iTapNo = i0;
			}
		}
		
		if(iTapNo != -1)
		{
			// Areas 0–19 pass their own index to gimmick1; area 20 goes to gimmick2.
			switch(iTapNo)
			{
			case 0:
				gimmick1(0);
				break;
			case 1:
				gimmick1(1);
				break;
			case 2:
				gimmick1(2);
				break;
			case 3:
				gimmick1(3);
				break;
			case 4:
				gimmick1(4);
				break;
			case 5:
				gimmick1(5);
				break;
			case 6:
				gimmick1(6);
				break;
			case 7:
				gimmick1(7);
				break;
			case 8:
				gimmick1(8);
				break;
			case 9:
				gimmick1(9);
				break;
			case 10:
				gimmick1(10);
				break;
			case 11:
				gimmick1(11);
				break;
			case 12:
				gimmick1(12);
				break;
			case 13:
				gimmick1(13);
				break;
			case 14:
				gimmick1(14);
				break;
			case 15:
				gimmick1(15);
				break;
			case 16:
				gimmick1(16);
				break;
			case 17:
				gimmick1(17);
				break;
			case 18:
				gimmick1(18);
				break;
			case 19:
				gimmick1(19);
				break;
			case 20:
				gimmick2();
				break;
			}
		}
	}

	private void gimmick1(int _val)
	{
		if (checkingAns == false)
		{
			checkingAns = true;

			SoundController.Instance.PlaySE("shoulder-touch1");

			// The tapped overlay is hidden to mark the choice; checkAns shows it again on a wrong
			// answer.
			bgDiffs[_val].SetActive(false);

			// The range checks pick the group (index / 4) and the value within it (index % 4 + 1).
			// For example, index 14 falls in 12–15 and stores 14 + 1 - 12 = 3 for position 3.
			if (_val < 4)
			{
				inputNums[0] = _val + 1;
				FlagController.Instance.saveFlag(divFlagNo[0], inputNums[0]);
				for (int i = 0; i < 4; i++)
				{
					tapAreas[i].SetActive(false);
				}
			}
			else if (_val > 3 && _val < 8)
			{
				inputNums[1] = _val + 1 - 4;
				FlagController.Instance.saveFlag(divFlagNo[1], inputNums[1]);
				for (int i = 4; i < 8; i++)
				{
					tapAreas[i].SetActive(false);
				}
			}
			else if (_val > 7 && _val < 12)
			{
				inputNums[2] = _val + 1 - 8;
				FlagController.Instance.saveFlag(divFlagNo[2], inputNums[2]);
				for (int i = 8; i < 12; i++)
				{
					tapAreas[i].SetActive(false);
				}
			}
			else if (_val > 11 && _val < 16)
			{
				inputNums[3] = _val + 1 - 12;
				FlagController.Instance.saveFlag(divFlagNo[3], inputNums[3]);
				for (int i = 12; i < 16; i++)
				{
					tapAreas[i].SetActive(false);
				}
			}
			else if (_val > 15 && _val < 20)
			{
				inputNums[4] = _val + 1 - 16;
				FlagController.Instance.saveFlag(divFlagNo[4], inputNums[4]);
				for (int i = 16; i < 20; i++)
				{
					tapAreas[i].SetActive(false);
				}
			}

			// The group's tap areas were just hidden, so in normal play each position adds exactly
			// one to the count.
			inputCnt++;

			//入力完了判定
			if (inputCnt == 5)
			{
				checkAns();
			}
			else
			{
				checkingAns = false;
			}
		}
	}

	private void gimmick2()
	{
		// Only acts at flag 1. Flag 2 is saved just when itemGet(32) returns true; otherwise the
		// tap can be repeated.
		if (placeFlagNo == 1)
		{
			if (GameObject.Find("ItemBoxes").GetComponent<ItemController>().itemGet(32))
			{
				placeFlagNo = 2;
				FlagController.Instance.saveFlag(placeNo, placeFlagNo);
				bgDiffs[20].SetActive(false);
				tapAreas[20].SetActive(false);
			}
		}
	}

	private void checkAns()
	{
		//答え合わせ
		int iMatchCnt = 0;
		// Counts positions equal to ansNums and needs all five to match. For example, input {4, 2,
		// 3, 1, 1} gives 4 matches and a reset.
		for (int i = 0; i < inputNums.Length; i++)
		{
			if (inputNums[i] == ansNums[i])
			{
				iMatchCnt = iMatchCnt + 1;
			}
		}

		//正解
		if (iMatchCnt == 5)
		{
			Debug.Log("clear");

			placeFlagNo = 1;
			FlagController.Instance.saveFlag(placeNo, placeFlagNo);

			// Hides the puzzle and swaps to the solved background. checkingAns stays true, so no
			// further puzzle input is accepted.
			for (int i = 0; i < 20; i ++)
			{
				bgDiffs[i].SetActive(false);
				tapAreas[i].SetActive(false);
			}

			roombg = Resources.Load<Sprite>("roomBG/place39/place39b");
			background.GetComponent<SpriteRenderer>().sprite = roombg;

			bgDiffs[20].SetActive(true);
			tapAreas[20].SetActive(true);
		}
		//間違いがあった場合
		else
		{
			// A wrong answer saves every position flag as 0, so leaving and re-entering the
			// location also starts the entry over.
			inputCnt = 0;

			for (int i = 0; i < inputNums.Length; i++)
			{
				inputNums[i] = 0;
				FlagController.Instance.saveFlag(divFlagNo[i], 0);
			}

			for (int i = 0; i < 20; i ++)
			{
				bgDiffs[i].SetActive(true);
				tapAreas[i].SetActive(true);
			}

			checkingAns = false;

			Debug.Log("ng");
		}
	}
}
