/*
 * Runs a location with no overlays whose tap areas and center move target depend on saved flags.
 * Flag 105 picks between two center destinations, and flag 41 decides which tap areas are active.
 * Taps move to another place through GamesceneController.
 */
using UnityEngine;

public class place40 : MonoBehaviour {
	public int placeNo = 0;
	public GameObject placeObjects;
	private Sprite roombg;

	public GameObject background;
	public GameObject[] tapAreas;

	public GameObject leftMovePlaceNo;
	public GameObject centerMovePlaceNo;
	public GameObject rightMovePlaceNo;
	public GameObject centerMovePlaceNo2;

	private int divFlagNo = 105;

	public void InitialSetup()
	{
		placeObjects.SetActive(false);
	}

	public void StartPlace()
	{
		roombg = Resources.Load<Sprite>("roomBG/place40/place40");
		background.GetComponent<SpriteRenderer>().sprite = roombg;

		placeObjects.SetActive(true);
		GameObject.Find("MoveBtn").GetComponent<MoveBtnController>().SetLeftMovePlaceNo(leftMovePlaceNo);
		// Flag 105 at 0 keeps the default center target; any other value uses centerMovePlaceNo2.
		if(FlagController.Instance.flagNo[divFlagNo] == 0)
		{
			GameObject.Find("MoveBtn").GetComponent<MoveBtnController>().SetCenterMovePlaceNo(centerMovePlaceNo);
		}
		else
		{
			GameObject.Find("MoveBtn").GetComponent<MoveBtnController>().SetCenterMovePlaceNo(centerMovePlaceNo2);
		}
		GameObject.Find("MoveBtn").GetComponent<MoveBtnController>().SetRightMovePlaceNo(rightMovePlaceNo);


		//タップ領域非表示
		tapAreas[0].SetActive(false);
		tapAreas[1].SetActive(false);
		tapAreas[2].SetActive(false);

		//タップ領域表示
		if (FlagController.Instance.flagNo[41] == 0)
		{
			tapAreas[0].SetActive(true);
		}
		else if (FlagController.Instance.flagNo[41] == 1)
		{
			tapAreas[1].SetActive(true);
			tapAreas[2].SetActive(true);
		}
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
			switch(iTapNo)
			{
			case 0:
				gimmick1();
				break;
			case 1:
				gimmick2(0);
				break;
			case 2:
				gimmick2(1);
				break;
			}
		}
	}

	private void gimmick1()
	{
		// Flag 41 is checked again at tap time, so a tap only moves when its area matches the
		// current flag value.
		if (FlagController.Instance.flagNo[41] == 0)
		{
			GameObject.Find("GamesceneController").GetComponent<GamesceneController>().MovePlace(41);
		}
	}

	private void gimmick2(int _val)
	{
		if (FlagController.Instance.flagNo[41] == 1)
		{
			// Value 0 comes from tap area 1 and goes to place 43; value 1 comes from tap area 2
			// and goes to place 42.
			if (_val == 0)
			{
				GameObject.Find("GamesceneController").GetComponent<GamesceneController>().MovePlace(43);
			}
			else if (_val == 1)
			{
				GameObject.Find("GamesceneController").GetComponent<GamesceneController>().MovePlace(42);
			}
		}
	}
}
