/*
 * Drives a location with a fixed background and no saved flag. StartPlace loads the sprite and
 * wires the three move buttons, and EndPlace clears and unloads it.
 */
using UnityEngine;

public class place25 : MonoBehaviour
{
	public int placeNo;
	
	public GameObject placeObjects;
	Sprite roombg;
	public GameObject background;
	
	public GameObject[] tapAreas;
	
	public GameObject leftMovePlaceNo;
	public GameObject centerMovePlaceNo;
	public GameObject rightMovePlaceNo;
	
	public void InitialSetup()
	{
		placeObjects.SetActive(false);
	}
	
	public void StartPlace()
	{
		roombg = Resources.Load<Sprite>("roomBG/place25/place25");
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
		// A tap on area 0 reaches gimmick1 with 0; names matching no area are ignored.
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
				gimmick1(0);
				break;
			}
		}
	}
	
	/// <summary>
	/// The body is empty, so a tap here changes no state and shows nothing.
	/// </summary>
	void gimmick1(int _val)
	{
	}
}
