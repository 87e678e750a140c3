/*
 * Drives one game location from saved flags. StartPlace loads a background and six overlay
 * sprites, points the shared MoveBtn at the neighbouring places, and shows overlays and tap areas.
 * doGimmick routes taps to handlers, and EndPlace hides and unloads everything. Three tap areas
 * each take one step of an item chain that raises the saved counter from 0 to 3. Only at 3 does
 * the sixth area lead to place 23.
 */
using UnityEngine;

public class place22 : MonoBehaviour
{
	public int placeNo;
	
	public GameObject placeObjects;
	Sprite roombg;
	public GameObject background;
	
	/// <summary>
	/// Keeps the six loaded overlay sprites so EndPlace can unload them; bgDiffs needs at least six
	/// entries to match.
	/// </summary>
	Sprite[] bgDiffsImg = new Sprite[6];
	public GameObject[] tapAreas;
	public GameObject[] bgDiffs;
	
	public GameObject leftMovePlaceNo;
	public GameObject centerMovePlaceNo;
	public GameObject rightMovePlaceNo;
	public GameObject centerMovePlaceNo2;
	public TalkDlgController talkDlgController;
	
	/// <summary>
	/// Cached flagNo[placeNo], counting cleared overlays; gimmick3 raises it only while it is below
	/// 3 and saves it at once.
	/// </summary>
	int placeFlagNo;
	
	/// <summary>
	/// One saved flag per overlay 0–2, set to 1 when that overlay is cleared.
	/// </summary>
	int divFlagNo = 78;
	int divFlagNo2 = 79;
	int divFlagNo3 = 80;
	int divFlagNo4 = 103;
	
	public void InitialSetup()
	{
		placeObjects.SetActive(false);
	}
	
	public void StartPlace()
	{
		placeFlagNo = FlagController.Instance.flagNo[placeNo];
		
		if(FlagController.Instance.flagNo[23]==1)//配電室に謎の装置設置済みなら
		{
			roombg = Resources.Load<Sprite>("roomBG/place22/place22a");
		}
		else
		{
			roombg = Resources.Load<Sprite>("roomBG/place22/place22");
		}
		
		background.GetComponent<SpriteRenderer>().sprite = roombg;
		
		for(int i=0;i<bgDiffsImg.Length;i++)
		{
			string tmpImgName = "roomBG/place22/place22diff" + i;
			bgDiffsImg[i] = Resources.Load<Sprite>(tmpImgName);
			bgDiffs[i].GetComponent<SpriteRenderer>().sprite = bgDiffsImg[i];
		}
		
		placeObjects.SetActive(true);
		
		GameObject.Find("MoveBtn").GetComponent<MoveBtnController>().SetLeftMovePlaceNo(leftMovePlaceNo);
		// Zero keeps the first center destination; any other value switches to centerMovePlaceNo2.
		if(FlagController.Instance.flagNo[divFlagNo4]==0)
		{
			GameObject.Find("MoveBtn").GetComponent<MoveBtnController>().SetCenterMovePlaceNo(centerMovePlaceNo);
		}
		else
		{
			GameObject.Find("MoveBtn").GetComponent<MoveBtnController>().SetCenterMovePlaceNo(centerMovePlaceNo2);
		}
		
		GameObject.Find("MoveBtn").GetComponent<MoveBtnController>().SetRightMovePlaceNo(rightMovePlaceNo);
		// Everything is reset first so the flag checks below only switch things on; areas 0 and 1
		// stay available in every state.
		bgDiffs[0].SetActive(false);
		bgDiffs[1].SetActive(false);
		bgDiffs[2].SetActive(false);
		bgDiffs[3].SetActive(false);
		bgDiffs[4].SetActive(false);
		bgDiffs[5].SetActive(false);
		tapAreas[0].SetActive(true);
		tapAreas[1].SetActive(true);
		tapAreas[2].SetActive(false);
		tapAreas[3].SetActive(false);
		tapAreas[4].SetActive(false);
		tapAreas[5].SetActive(false);
		
		// With flagNo[23] nonzero all six overlays stay hidden. Otherwise overlays 3–5 mirror the
		// counter; at 2, overlays 3 and 4 show.
		if(FlagController.Instance.flagNo[23]==0)
		{
			if(FlagController.Instance.flagNo[divFlagNo]==0)
			{
				bgDiffs[0].SetActive(true);
				tapAreas[2].SetActive(true);
			}
			if(FlagController.Instance.flagNo[divFlagNo2]==0)
			{
				bgDiffs[1].SetActive(true);
				tapAreas[3].SetActive(true);
			}
			if(FlagController.Instance.flagNo[divFlagNo3]==0)
			{
				bgDiffs[2].SetActive(true);
				tapAreas[4].SetActive(true);
			}
			
			if(placeFlagNo==1)
			{
				bgDiffs[3].SetActive(true);
			}
			else if(placeFlagNo==2)
			{
				bgDiffs[3].SetActive(true);
				bgDiffs[4].SetActive(true);
			}
			else if(placeFlagNo==3)
			{
				bgDiffs[3].SetActive(true);
				bgDiffs[4].SetActive(true);
				bgDiffs[5].SetActive(true);
			}
		}
		
		// Outside the flagNo[23] check, so the exit area works at counter 3 whichever background
		// was loaded.
		if(placeFlagNo==3)
		{
			tapAreas[5].SetActive(true);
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
		int tapAreaNum = -1;
		// The scan never stops early, so with repeated names the last match wins; no match leaves
		// -1 and the tap is ignored.
		for(int i=0;i<tapAreas.Length;i++)
		{
			if(tapAreas[i].name==_obj.name)
			{
				tapAreaNum = i;
			}
		}
		
		if(tapAreaNum!=-1)
		{
			switch(tapAreaNum)
			{
			case 0:
				gimmick1();
				break;
			case 1:
				gimmick2();
				break;
			case 2:
				gimmick3(0);
				break;
			case 3:
				gimmick3(1);
				break;
			case 4:
				gimmick3(2);
				break;
			case 5:
				gimmick4();
				break;
			}
		}
	}
	
	void gimmick1()
	{
		GameObject.Find("GamesceneController").GetComponent<GamesceneController>().MovePlace(24);
	}
	
	void gimmick2()
	{
		GameObject.Find("GamesceneController").GetComponent<GamesceneController>().MovePlace(25);
	}
	
	void gimmick3(int _val)
	{
		if(placeFlagNo < 3)
		{
			// Any of items 14, 30 or 31 works on any overlay; the item consumed follows the new
			// counter, not the selection.
			if(GameObject.Find("ItemBoxes").GetComponent<ItemController>().selectedItemNo==14 || GameObject.Find("ItemBoxes").GetComponent<ItemController>().selectedItemNo==30 || GameObject.Find("ItemBoxes").GetComponent<ItemController>().selectedItemNo==31)
			{
				switch(_val)
				{
				case 0:
					placeFlagNo++;
					FlagController.Instance.saveFlag(placeNo, placeFlagNo);
					FlagController.Instance.saveFlag(divFlagNo, 1);
					bgDiffs[0].SetActive(false);
					tapAreas[2].SetActive(false);
					break;
				case 1:
					placeFlagNo++;
					FlagController.Instance.saveFlag(placeNo, placeFlagNo);
					FlagController.Instance.saveFlag(divFlagNo2, 1);
					bgDiffs[1].SetActive(false);
					tapAreas[3].SetActive(false);
					break;
				case 2:
					placeFlagNo++;
					FlagController.Instance.saveFlag(placeNo, placeFlagNo);
					FlagController.Instance.saveFlag(divFlagNo3, 1);
					bgDiffs[2].SetActive(false);
					tapAreas[4].SetActive(false);
					break;
				}
				
				// Example: counter 0, item 14, tap area 3 (val 1) gives counter 1 and flag 79
				// saved as 1. Overlay 1 and its area hide, item 14 is used, item 30 is given and
				// overlay 3 appears.
				if(placeFlagNo==1)
				{
					GameObject.Find("ItemBoxes").GetComponent<ItemController>().itemUse(14);
					GameObject.Find("ItemBoxes").GetComponent<ItemController>().itemGet(30);
					bgDiffs[3].SetActive(true);
				}
				else if(placeFlagNo==2)
				{
					GameObject.Find("ItemBoxes").GetComponent<ItemController>().itemUse(30);
					GameObject.Find("ItemBoxes").GetComponent<ItemController>().itemGet(31);
					bgDiffs[4].SetActive(true);
				}
				else if(placeFlagNo==3)
				{
					GameObject.Find("ItemBoxes").GetComponent<ItemController>().itemUse(31);
					tapAreas[5].SetActive(true);
					bgDiffs[5].SetActive(true);
				}
			}
			else
			{
				// Without one of those items each overlay opens its own talk entry: area 2 gives
				// 5, area 3 gives 4, area 4 gives 6.
				switch(_val)
				{
				case 0:
					talkDlgController.openTalkArea(5);
					break;
				case 1:
					talkDlgController.openTalkArea(4);
					break;
				case 2:
					talkDlgController.openTalkArea(6);
					break;
				}
			}
		}
	}
	
	void gimmick4()
	{
		// The move needs counter 3, the same state that enables tap area 5.
		if(placeFlagNo==3)
		{
			GameObject.Find("GamesceneController").GetComponent<GamesceneController>().MovePlace(23);
		}
	}
}
