/*
 * Runs a location that toggles between two background sprites using two tap areas, keeping no
 * saved state. Tap area 0 switches to place42a and shows tap area 1; tap area 1 switches back and
 * shows tap area 0.
 */
using UnityEngine;

public class place42 : MonoBehaviour {
	public int placeNo = 0;
	public GameObject placeObjects;
	private Sprite roombg;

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
		roombg = Resources.Load<Sprite>("roomBG/place42/place42");
		background.GetComponent<SpriteRenderer>().sprite = roombg;

		placeObjects.SetActive(true);
		GameObject.Find("MoveBtn").GetComponent<MoveBtnController>().SetLeftMovePlaceNo(leftMovePlaceNo);
		GameObject.Find("MoveBtn").GetComponent<MoveBtnController>().SetCenterMovePlaceNo(centerMovePlaceNo);
		GameObject.Find("MoveBtn").GetComponent<MoveBtnController>().SetRightMovePlaceNo(rightMovePlaceNo);

		// Each visit starts in the first view, whatever was shown when the player left.
		tapAreas[0].SetActive(true);
		tapAreas[1].SetActive(false);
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
				gimmick2();
				break;

			}
		}
	}

	private void gimmick1()
	{
		// Each switch loads a sprite into roombg. EndPlace unloads only the sprite held there
		// last, before calling UnloadUnusedAssets.
		roombg = Resources.Load<Sprite>("roomBG/place42/place42a");
		background.GetComponent<SpriteRenderer>().sprite = roombg;

		// Swapping the active tap areas keeps exactly one of the two usable at a time.
		tapAreas[0].SetActive(false);
		tapAreas[1].SetActive(true);
	}

	private void gimmick2()
	{
		roombg = Resources.Load<Sprite>("roomBG/place42/place42");
		background.GetComponent<SpriteRenderer>().sprite = roombg;

		tapAreas[0].SetActive(true);
		tapAreas[1].SetActive(false);
	}
}
