/*
 * Drives a location whose one overlay and tap area exist only while its saved flag is 0.
 * StartPlace loads both sprites whatever the flag, wires the move buttons, then reads the flag to
 * decide visibility. A tap on that area calls gimmick1, and EndPlace clears and unloads both
 * sprites.
 */
using UnityEngine;

public class place24 : MonoBehaviour
{
	public int placeNo;
	
	public GameObject placeObjects;
	Sprite roombg;
	public GameObject background;
	
	Sprite bgDiffsImg;
	public GameObject[] tapAreas;
	public GameObject[] bgDiffs;
	
	public GameObject leftMovePlaceNo;
	public GameObject centerMovePlaceNo;
	public GameObject rightMovePlaceNo;
	
	int placeFlagNo;
	
	public void InitialSetup()
	{
		placeObjects.SetActive(false);
	}
	
	public void StartPlace()
	{
		roombg = Resources.Load<Sprite>("roomBG/place24/place24");
		background.GetComponent<SpriteRenderer>().sprite = roombg;
		
		bgDiffsImg = Resources.Load<Sprite>("roomBG/place24/place24diff0");
		bgDiffs[0].GetComponent<SpriteRenderer>().sprite = bgDiffsImg;
		
		
		placeObjects.SetActive(true);
		
		GameObject.Find("MoveBtn").GetComponent<MoveBtnController>().SetLeftMovePlaceNo(leftMovePlaceNo);
		GameObject.Find("MoveBtn").GetComponent<MoveBtnController>().SetCenterMovePlaceNo(centerMovePlaceNo);
		GameObject.Find("MoveBtn").GetComponent<MoveBtnController>().SetRightMovePlaceNo(rightMovePlaceNo);
		
		placeFlagNo = FlagController.Instance.flagNo[placeNo];
		
		// Both start hidden, so a nonzero flag leaves no overlay and no tap target.
		bgDiffs[0].SetActive(false);
		tapAreas[0].SetActive(false);
		
		if(placeFlagNo==0)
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
		bgDiffs[0].GetComponent<SpriteRenderer>().sprite = null;
		Resources.UnloadAsset(bgDiffsImg);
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
		// && short-circuits, so itemGet(7) runs only at flag 0. Only a true result saves the flag
		// as 1 and hides the overlay and area; otherwise the tap changes nothing.
		if(placeFlagNo==0 && GameObject.Find("ItemBoxes").GetComponent<ItemController>().itemGet(7))
		{
			placeFlagNo = 1;
			FlagController.Instance.saveFlag(placeNo, placeFlagNo);
			
			bgDiffs[0].SetActive(false);
			tapAreas[0].SetActive(false);
		}
	}
}
