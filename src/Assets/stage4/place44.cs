/*
 * Runs a room with one overlay and one tap area. StartPlace loads the background and the overlay
 * sprite, sets the move targets, then shows overlay 0 and tap area 0 only while saved progress is
 * 0. A tap goes through doGimmick to gimmick1, which tries to obtain item 12; when itemGet returns
 * true it saves progress 1 and hides both, so later visits show neither.
 */
using UnityEngine;

public class place44 : MonoBehaviour {

    public int placeNo; //順に設定
    public GameObject placeObjects;
    Sprite roombg;
    public GameObject background;
    /// <summary>
    /// Single overlay sprite, kept so EndPlace can unload it.
    /// </summary>
    Sprite bgDiffsImg;
    public GameObject[] tapAreas;
    public GameObject[] bgDiffs;
    public GameObject leftMovePlaceNo;
    public GameObject centerMovePlaceNo;
    public GameObject rightMovePlaceNo;
    int placeFlagNo;

    // Use this for initialization
    public void InitialSetup()
    {
        placeObjects.SetActive(false);
    }

    public void StartPlace()
    {
        //背景画像のセット
        roombg = Resources.Load<Sprite>("roomBG/place44/place44");
        background.GetComponent<SpriteRenderer>().sprite = roombg;

        //差分用画像のセット
        bgDiffsImg = Resources.Load<Sprite>("roomBG/place44/place44diff0");
        bgDiffs[0].GetComponent<SpriteRenderer>().sprite = bgDiffsImg;

        placeObjects.SetActive(true);

        GameObject.Find("MoveBtn").GetComponent<MoveBtnController>().SetLeftMovePlaceNo(leftMovePlaceNo);
        GameObject.Find("MoveBtn").GetComponent<MoveBtnController>().SetCenterMovePlaceNo(centerMovePlaceNo);
        GameObject.Find("MoveBtn").GetComponent<MoveBtnController>().SetRightMovePlaceNo(rightMovePlaceNo);
        
        placeFlagNo = FlagController.Instance.flagNo[placeNo];

        // Both are hidden first and shown again only for progress 0, so any other saved value
        // leaves the room with no tappable area.
        bgDiffs[0].SetActive(false);
        tapAreas[0].SetActive(false);

        if (placeFlagNo == 0)
        {
            bgDiffs[0].SetActive(true);
            tapAreas[0].SetActive(true);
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

    public void doGimmick(GameObject _obj)
    {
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
                    gimmick1(0);
                    break;
                
            }
        }
    }

    //GIMMICK１
    void gimmick1(int _val)
    {
        if (placeFlagNo == 0)
        {
            // Progress advances only when itemGet(12) returns true; on false nothing changes and
            // the area stays tappable for another try.
            if (GameObject.Find("ItemBoxes").GetComponent<ItemController>().itemGet(12))
            {
                placeFlagNo = 1;
                FlagController.Instance.saveFlag(placeNo, placeFlagNo);
                bgDiffs[0].SetActive(false);
                tapAreas[0].SetActive(false);
            }
        }
    }
}
