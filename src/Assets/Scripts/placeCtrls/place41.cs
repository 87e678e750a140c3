/*
 * Runs a location with one tap area. Using item 22 there at location flag 0 saves flag 1, consumes
 * the item and, half a second later, moves to place 40 through a coroutine. Any other tap opens
 * comment 8.
 */
using UnityEngine;
using System.Collections;

public class place41 : MonoBehaviour {
	public int placeNo = 0;
	public GameObject placeObjects;
	private Sprite roombg;

	public GameObject background;
	public GameObject[] tapAreas;

	public GameObject leftMovePlaceNo;
	public GameObject centerMovePlaceNo;
	public GameObject rightMovePlaceNo;

	public CommentController comController;

	/// <summary>
	/// Copy of the saved flag read in StartPlace; gimmick1 checks and updates this copy.
	/// </summary>
	private int placeFlagNo;

	public void InitialSetup()
	{
		placeObjects.SetActive(false);
	}

	public void StartPlace()
	{
		placeFlagNo = FlagController.Instance.flagNo[placeNo];

		roombg = Resources.Load<Sprite>("roomBG/place41/place41");
		background.GetComponent<SpriteRenderer>().sprite = roombg;

		placeObjects.SetActive(true);
		GameObject.Find("MoveBtn").GetComponent<MoveBtnController>().SetLeftMovePlaceNo(leftMovePlaceNo);
		GameObject.Find("MoveBtn").GetComponent<MoveBtnController>().SetCenterMovePlaceNo(centerMovePlaceNo);
		GameObject.Find("MoveBtn").GetComponent<MoveBtnController>().SetRightMovePlaceNo(rightMovePlaceNo);
	}

	public void EndPlace()
	{
		placeObjects.SetActive(false);
		background.GetComponent<SpriteRenderer>().sprite = null;
		Resources.UnloadAsset(roombg);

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
			switch (iTapNo)
			{
				case 0:
					gimmick1 (0);
					break;
			}
		}
	}

	private void gimmick1(int _val)
	{
		// Both conditions are required. A tap when the flag is already 1, or without item 22
		// selected, falls through to the comment.
		if(placeFlagNo == 0 && GameObject.Find("ItemBoxes").GetComponent<ItemController>().selectedItemNo == 22)
		{
			placeFlagNo = 1;
			FlagController.Instance.saveFlag(placeNo, placeFlagNo);

			SoundController.Instance.PlaySE("key-in1");
			GameObject.Find("ItemBoxes").GetComponent<ItemController>().itemUse(22);

			// The tap area is hidden at once so it cannot fire again during the delay, and
			// StartPlace itself never reactivates it.
			tapAreas[0].SetActive(false);

			// Started by name with 0.5 as its argument, so StartDelay waits that many seconds
			// before the move.
			StartCoroutine("StartDelay", 0.5f);
		}
		else
		{
			comController.openComArea(8);
		}
	}

	private IEnumerator StartDelay(float _val)
	{
		yield return new WaitForSeconds(_val);
		GameObject.Find("GamesceneController").GetComponent<GamesceneController>().MovePlace(40);
	}
}
