/*
 * Displays a static place. StartPlace loads and shows the background and points the move buttons
 * at this place's neighbours, and EndPlace hides the objects and unloads that background. No flags
 * are read or saved here.
 */
using UnityEngine;

public class place15 : MonoBehaviour
{
	public int placeNo;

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
		
		roombg = Resources.Load<Sprite>("roomBG/place15/place15");
        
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
		// Tapping area 0 reaches gimmick1, whose body is empty, so taps on this place have no
		// effect.
		int tapNo = -1;
		for (var i = 0; i < tapAreas.Length; i++) {
			if (tapAreas [i].name == _obj.name) {
				tapNo = i;
			}
		}

		if (tapNo != -1) {
			switch (tapNo) {
			case 0:
				gimmick1 ();
				break;
			default:
				break;
			}

		}
	}
	private void gimmick1()
	{
	}

}
