/*
 * Runs a room with three tap areas. StartPlace loads the background and one overlay, sets the move
 * targets and enables all three areas, and bases the overlay on flag 50 rather than on this room's
 * progress. Tap 0 runs gimmick1: with item 28 selected at progress 0 it uses the item, saves
 * progress 1, hides that area and moves to place 55; otherwise it opens talk 10. Taps 1 and 2 both
 * run gimmick2, which stores 0 or 1 in flag divFlagNo and then moves to place 50.
 */
using UnityEngine;
using System.Collections;

public class place46 : MonoBehaviour {

    public int placeNo; //順に設定
    public GameObject placeObjects;
    Sprite roombg;
    public GameObject background;
    Sprite bgDiffsImg;
    public GameObject[] tapAreas;
    public GameObject[] bgDiffs;
    public GameObject leftMovePlaceNo;
    public GameObject centerMovePlaceNo;
    public GameObject rightMovePlaceNo;
    public TalkDlgController talkDlgController;

    int placeFlagNo;
    /// <summary>
    /// Flag index that gimmick2 writes to record which of tap areas 1 and 2 was used.
    /// </summary>
    int divFlagNo = 92;

    // Use this for initialization
    public void InitialSetup()
    {
        placeObjects.SetActive(false);
    }

    public void StartPlace()
    {
        placeFlagNo = FlagController.Instance.flagNo[placeNo];

        //背景画像のセット
        roombg = Resources.Load<Sprite>("roomBG/place46/place46");
        background.GetComponent<SpriteRenderer>().sprite = roombg;

        bgDiffsImg = Resources.Load<Sprite>("roomBG/place46/place46diff0");
        bgDiffs[0].GetComponent<SpriteRenderer>().sprite = bgDiffsImg;

        placeObjects.SetActive(true);

        GameObject.Find("MoveBtn").GetComponent<MoveBtnController>().SetLeftMovePlaceNo(leftMovePlaceNo);
        GameObject.Find("MoveBtn").GetComponent<MoveBtnController>().SetCenterMovePlaceNo(centerMovePlaceNo);
        GameObject.Find("MoveBtn").GetComponent<MoveBtnController>().SetRightMovePlaceNo(rightMovePlaceNo);

        bgDiffs[0].SetActive(false);
        tapAreas[0].SetActive(true);
        tapAreas[1].SetActive(true);
        tapAreas[2].SetActive(true);

		// Overlay visibility depends on flagNo entry 50, not on this room's placeFlagNo.
		if (FlagController.Instance.flagNo[50] == 0)
		{
			bgDiffs[0].SetActive(true);
		}
    }

    public void EndPlace()
    {
        placeObjects.SetActive(false);

        //背景のリソース解放
        background.GetComponent<SpriteRenderer>().sprite = null;
        Resources.UnloadAsset(roombg);

        //差分用画像のリソース解放
        bgDiffs[0].GetComponent<SpriteRenderer>().sprite = null;
        Resources.UnloadAsset(bgDiffsImg);

        Resources.UnloadUnusedAssets();
    }

    public void doGimmick(GameObject _obj) {
        //どのタップエリアが選択されたか判定
        int pushNo = -1;
        for (int i = 0; i < tapAreas.Length; i++)
        {
            if (tapAreas[i].name == _obj.name)
            {
                pushNo = i;
            }
        }

        if (pushNo != -1)
        {
            switch (pushNo)
            {
                case 0:
                    gimmick1();
                    break;
                case 1:
                    // Tap areas 1 and 2 share one handler, and the argument tells them apart.
                    gimmick2(0);
                    break;
                case 2:
                    gimmick2(1);
                    break;
            }
        }
    }

    //GIMMICK１
    void gimmick1()
    {
		if (placeFlagNo == 0 && GameObject.Find("ItemBoxes").GetComponent<ItemController>().selectedItemNo == 28)
		{
			GameObject.Find("ItemBoxes").GetComponent<ItemController>().itemUse(28);
			placeFlagNo = 1;
			FlagController.Instance.saveFlag(placeNo, placeFlagNo);
			tapAreas[0].SetActive(false);
            // The new progress is saved before MovePlace, so it is already stored when the room
            // changes.
            GameObject.Find("GamesceneController").GetComponent<GamesceneController>().MovePlace(55);
		}
		else
		{
			talkDlgController.openTalkArea(10);
		}
    }

    //GIMMICK２
    void gimmick2(int _val)
    {
        if (_val == 0)
        {
            // Area 1 stores 0 and area 2 stores 1; in both cases the value is written before
            // MovePlace(50).
            FlagController.Instance.saveFlag(divFlagNo, 0);
        }
        else
        {
            FlagController.Instance.saveFlag(divFlagNo, 1);
        }
        GameObject.Find("GamesceneController").GetComponent<GamesceneController>().MovePlace(50);
    }

    /// <summary>
    /// Shows overlay 1 for one second, hides both overlays, waits _val more seconds and then moves
    /// to place 51; it needs bgDiffs to hold at least two entries.
    /// </summary>
    IEnumerator StartDelay(float _val)
    {
        bgDiffs[1].SetActive(true);
        yield return new WaitForSeconds(1);
        bgDiffs[0].SetActive(false);
        bgDiffs[1].SetActive(false);

        yield return new WaitForSeconds(_val);
        GameObject.Find("GamesceneController").GetComponent<GamesceneController>().MovePlace(51);
    }
}
