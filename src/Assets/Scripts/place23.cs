/*
 * Drives a location with one tap area and a saved two-state flag, showing background place23a at 0
 * and place23 at 1. StartPlace picks the background from the flag and wires the move buttons.
 * doGimmick sends area 0 taps to gimmick1, which can advance the flag.
 */
using UnityEngine;

public class place23 : MonoBehaviour
{
	public int placeNo;
	
	public GameObject placeObjects;
	Sprite roombg;
	public GameObject background;
	
	public GameObject[] tapAreas;
	
	public GameObject leftMovePlaceNo;
	public GameObject centerMovePlaceNo;
	public GameObject rightMovePlaceNo;
	public TalkDlgController talkDlgController;
	
	int placeFlagNo;
	
	public void InitialSetup()
	{
		placeObjects.SetActive(false);
	}
	
	public void StartPlace()
	{
		placeFlagNo = FlagController.Instance.flagNo[placeNo];
		
		// The flag is read before loading, so the background matches the saved state on entry.
		if(placeFlagNo==0)
		{
			roombg = Resources.Load<Sprite>("roomBG/place23/place23a");
		}
		else
		{
			roombg = Resources.Load<Sprite>("roomBG/place23/place23");
		}
		
		background.GetComponent<SpriteRenderer>().sprite = roombg;
		
		
		placeObjects.SetActive(true);
		
		GameObject.Find("MoveBtn").GetComponent<MoveBtnController>().SetLeftMovePlaceNo(leftMovePlaceNo);
		GameObject.Find("MoveBtn").GetComponent<MoveBtnController>().SetCenterMovePlaceNo(centerMovePlaceNo);
		GameObject.Find("MoveBtn").GetComponent<MoveBtnController>().SetRightMovePlaceNo(rightMovePlaceNo);
		
		tapAreas[0].SetActive(true);
		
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
		int tapAreaNum = -1;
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
			}
		}
	}
	
	void gimmick1()
	{
		// Only state 0 with item 16 selected advances. The flag is saved as 1 and the background
		// is swapped without leaving the place. Item 16 is used, item 29 is given and a sound
		// plays.
		if(placeFlagNo==0 && GameObject.Find("ItemBoxes").GetComponent<ItemController>().selectedItemNo==16)
		{
			placeFlagNo = 1;
			FlagController.Instance.saveFlag(placeNo, placeFlagNo);
			
			roombg = Resources.Load<Sprite>("roomBG/place23/place23");
			background.GetComponent<SpriteRenderer>().sprite = roombg;
			
			GameObject.Find("ItemBoxes").GetComponent<ItemController>().itemUse(16);
			GameObject.Find("ItemBoxes").GetComponent<ItemController>().itemGet(29);
			
			SoundController.Instance.PlaySE("bath-out1");
			
		}
		else if(placeFlagNo==0)
		{
			talkDlgController.openTalkArea(8);
		}
		else if(placeFlagNo==1)
		{
			talkDlgController.openTalkArea(9);
		}
	}
}
