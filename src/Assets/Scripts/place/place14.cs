/*
 * Runs a six-switch puzzle that becomes active only once flag 23 is 1. Before that, the place
 * shows the alternate background place14b and tap areas 6–8, which open comments 0–2. Afterwards,
 * while unsolved, tap areas 0–5 toggle entries of inputNums and swap overlays i and i+6. checkAns
 * compares against ansNums and, on a match, marks the place solved, shows overlay 12 and moves to
 * place 51. Switch states are reset on every StartPlace and are not saved to flags.
 */
using UnityEngine;
using System.Collections;

public class place14 : MonoBehaviour
{
	public int placeNo;

	public GameObject placeObjects;

	private Sprite roombg;
	public GameObject background;

	/// <summary>
	/// Overlays 0–5 show switches in state 0, 6–11 show them in state 1, and 12 is the solved
	/// picture, so bgDiffs needs at least 13 entries.
	/// </summary>
	private Sprite[] bgDiffsImg = new Sprite[13];
	public GameObject[] tapAreas;
	public GameObject[] bgDiffs;

	public GameObject leftMovePlaceNo;
	public GameObject centerMovePlaceNo;
	public GameObject rightMovePlaceNo;

	public CommentController comController;

	private int placeFlagNo;

	[SerializeField]
	private int[] inputNums = new int[6];
    /// <summary>
    /// Solution: switches 0, 3, 4 and 5 set to 1, with switches 1 and 2 left at 0.
    /// </summary>
    private int[] ansNums = new int[6]{1,0,0,1,1,1};

	private bool checkingAns;

    public void InitialSetup()
	{
        placeObjects.SetActive(false);
    }

	public void StartPlace()
	{
		placeFlagNo = FlagController.Instance.flagNo[placeNo];
		if (FlagController.Instance.flagNo [23] == 0) {
			roombg = Resources.Load<Sprite>("roomBG/place14/place14b");

		} else {
			roombg = Resources.Load<Sprite>("roomBG/place14/place14");
		}
		
		background.GetComponent<SpriteRenderer>().sprite = roombg;

		for(int i=0;i<bgDiffsImg.Length;i++)
		{
			string tmpStr = "roomBG/place14/place14diff"+i;
			bgDiffsImg[i] = Resources.Load<Sprite>(tmpStr);
			bgDiffs[i].GetComponent<SpriteRenderer>().sprite = bgDiffsImg[i];
		}

        placeObjects.SetActive(true);


		GameObject.Find("MoveBtn").GetComponent<MoveBtnController>().SetLeftMovePlaceNo(leftMovePlaceNo);
		GameObject.Find("MoveBtn").GetComponent<MoveBtnController>().SetCenterMovePlaceNo(centerMovePlaceNo);
		GameObject.Find("MoveBtn").GetComponent<MoveBtnController>().SetRightMovePlaceNo(rightMovePlaceNo);


		for (int i = 0; i < bgDiffs.Length; i++) {
			bgDiffs [i].SetActive (false);
		}

		for (int i = 0; i < tapAreas.Length; i++) {
			tapAreas [i].SetActive (false);
		}

		// Switches restart at 0 on every visit, so a partial answer is lost on leaving.
		for (int i = 0; i < inputNums.Length; i++) {
			inputNums [i] = 0;
		}	

		if (FlagController.Instance.flagNo [23] == 0) {
			tapAreas [6].SetActive (true);
			tapAreas [7].SetActive (true);
			tapAreas [8].SetActive (true);
		}


		// When already solved, nothing beyond the background and move buttons is enabled.
		if (placeFlagNo == 0 &&FlagController.Instance.flagNo [23] == 1) {
			for (var i = 0; i < 6; i++) {
				tapAreas [i].SetActive (true);
			}
			for (var i = 0; i < 6; i++) {
				bgDiffs [i].SetActive (true);
			}

		} 
	}

	public void EndPlace()
	{
		placeObjects.SetActive(false);

        background.GetComponent<SpriteRenderer>().sprite = null;
		Resources.UnloadAsset(roombg);

		for(int i=0;i<bgDiffsImg.Length;i++)
		{
	        bgDiffs[i].GetComponent<SpriteRenderer>().sprite = null;
			Resources.UnloadAsset(bgDiffsImg[i]);
		}

      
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
				gimmick1 (0);
				break;
			case 1:
				gimmick1 (1);
				break;
			case 2:
				gimmick1 (2);
				break;
			case 3:
				gimmick1 (3);
				break;	
			case 4:
				gimmick1 (4);
				break;	
			case 5:
				gimmick1 (5);
				break;	

			case 6:
				gimmick2 (0);
				break;
			case 7:
				gimmick2 (1);
				break;
			case 8:
				gimmick2 (2);
				break;

			default:
				break;
			}

		}
	}
	private void gimmick1(int _val)
	{
		// A toggle is accepted only after flag 23 is set and no sooner than 0.2 s after the
		// previous one, because StartDelay clears checkingAns.
		if (FlagController.Instance.flagNo [23] == 1 && !checkingAns) {
			SoundController.Instance.PlaySE ("go-piece1");

			checkingAns = true;

			// Toggle switch _val: 0→1 shows overlay _val+6 and hides _val, and 1→0 does the
			// reverse; e.g. _val 2 swaps overlays 2 and 8.
			if (inputNums [_val] == 0) {
				inputNums [_val] = 1;
				bgDiffs [_val + 6].SetActive (true);
				bgDiffs [_val].SetActive (false);
			} else {
				inputNums [_val] = 0;
				bgDiffs [_val].SetActive (true);
				bgDiffs [_val + 6].SetActive (false);
			}

			StartCoroutine("StartDelay",0.2f);

			checkAns ();
		}
	}

	private void gimmick2(int _val)
	{
		switch (_val) {
		case 0:
			comController.openComArea (0);
			break;
		case 1:
			comController.openComArea (1);
			break;
		case 2:
			comController.openComArea (2);
			break;
		default:
			break;
		}

	}


	private void checkAns()
	{
		int count = 0;
		for (int i = 0; i < inputNums.Length; i++) {
			if (inputNums [i] == ansNums [i]) {
				count ++;
			}
		}

		// All six match: save the solved flag, disable the switches and show overlay 12.
		// StartDelay2 then plays the drum after 0.5 s and moves to place 51 after a further 1 s.
		if (count == 6) {
			placeFlagNo =1;
			FlagController.Instance.saveFlag(placeNo,placeFlagNo);

			for (int i = 0; i < 6; i++) {
				tapAreas [i].SetActive (false);
			}

			bgDiffs [12].SetActive (true);

			StartCoroutine("StartDelay2",1f);
		}
	}

	IEnumerator StartDelay(float _val)
	{
		yield return new WaitForSeconds(_val);
		checkingAns = false;

	}

	IEnumerator StartDelay2(float _val)
	{
		yield return new WaitForSeconds(0.5f);
		SoundController.Instance.PlaySE("drum-japanese2");
		yield return new WaitForSeconds(_val);

		GameObject.Find("GamesceneController").GetComponent<GamesceneController>().MovePlace(51);

	}

}
