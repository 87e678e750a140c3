/*
 * Runs a room whose background changes with progress and with taps. StartPlace picks background
 * place47c, b or a for progress 0, 1 or 2, and chooses one of two center move targets from flag
 * 106. gimmick1 moves progress from 0 to 1 when item 19 is selected, and after that trades item 29
 * for item 20. gimmick2 switches to another background and leaves tap area 2 as the only active
 * area; gimmick3 goes back, restoring place47a at progress 2 and enabling areas 0 and 1 again.
 */
using UnityEngine;

public class place47 : MonoBehaviour {

    public int placeNo; //順に設定
    public GameObject placeObjects;
    Sprite roombg;
    public GameObject background;
    public GameObject[] tapAreas;
    public GameObject leftMovePlaceNo;
    public GameObject centerMovePlaceNo;
    public GameObject rightMovePlaceNo;
    public GameObject centerMovePlaceNo2;
    public CommentController comController;
    int placeFlagNo;
    int divFlagNo = 106;

    // Use this for initialization
    public void InitialSetup()
    {
        placeObjects.SetActive(false);
    }

    public void StartPlace()
    {
        // Each of the three progress values selects one background sprite below.
        placeFlagNo = FlagController.Instance.flagNo[placeNo];

        //背景画像のセット
        if (placeFlagNo == 0)
        {
            roombg = Resources.Load<Sprite>("roomBG/place47/place47c");
        }
        else if (placeFlagNo == 1)
        {
            roombg = Resources.Load<Sprite>("roomBG/place47/place47b");
        }
        else if (placeFlagNo == 2)
        {
            roombg = Resources.Load<Sprite>("roomBG/place47/place47a");
        }
        
        background.GetComponent<SpriteRenderer>().sprite = roombg;

        placeObjects.SetActive(true);

        GameObject.Find("MoveBtn").GetComponent<MoveBtnController>().SetLeftMovePlaceNo(leftMovePlaceNo);
        
        // divFlagNo chooses the center target: 0 uses centerMovePlaceNo, and any other value uses
        // centerMovePlaceNo2.
        if (FlagController.Instance.flagNo[divFlagNo] == 0)
        {
            GameObject.Find("MoveBtn").GetComponent<MoveBtnController>().SetCenterMovePlaceNo(centerMovePlaceNo);
        }
        else
        {
            GameObject.Find("MoveBtn").GetComponent<MoveBtnController>().SetCenterMovePlaceNo(centerMovePlaceNo2);
        }
        
        GameObject.Find("MoveBtn").GetComponent<MoveBtnController>().SetRightMovePlaceNo(rightMovePlaceNo);
        
        // Area 0 is always enabled, area 1 only once progress is above 0, and area 2 starts hidden
        // because only gimmick2 shows it.
        tapAreas[0].SetActive(true);
        tapAreas[1].SetActive(false);
        tapAreas[2].SetActive(false);

        if (placeFlagNo > 0)
        {
            tapAreas[1].SetActive(true);
        }
    }

    public void EndPlace()
    {
        placeObjects.SetActive(false);

        //背景のリソース解放
        background.GetComponent<SpriteRenderer>().sprite = null;
        Resources.UnloadAsset(roombg);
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
                    gimmick1();
                    break;
                case 1:
                    gimmick2();
                    break;
                case 2:
                    gimmick3();
                    break;
            }
        }
    }

    void gimmick1()
    {
        if (placeFlagNo == 0) {
            // Item 19 selected at progress 0 saves progress 1, shows background place47b and
            // enables area 1; any other item opens comment 12.
            if (GameObject.Find("ItemBoxes").GetComponent<ItemController>().selectedItemNo == 19)
            {
                placeFlagNo = 1;
                FlagController.Instance.saveFlag(placeNo, placeFlagNo);

                //効果音
                SoundController.Instance.PlaySE("fireworks2");

                //背景画像のセット
                roombg = Resources.Load<Sprite>("roomBG/place47/place47b");
                background.GetComponent<SpriteRenderer>().sprite = roombg;
                tapAreas[1].SetActive(true);
            }
            else
            {
                comController.openComArea(12);
                
            }
        }
        else if (placeFlagNo > 0)
        {
            // At any progress above 0, selecting item 29 uses it and requests item 20; this branch
            // does not change progress.
            if (GameObject.Find("ItemBoxes").GetComponent<ItemController>().selectedItemNo == 29)
            {
                //効果音
                SoundController.Instance.PlaySE("water-throw-stone2");
                GameObject.Find("ItemBoxes").GetComponent<ItemController>().itemUse(29);
                GameObject.Find("ItemBoxes").GetComponent<ItemController>().itemGet(20);
            }
            else
            {
                comController.openComArea(15);
            }
        }
    }

    void gimmick2()
    {
        // At progress 1 the first tap saves 2 and shows place47d, and at progress 2 the same tap
        // shows place47e instead. Both branches hide areas 0 and 1, so area 2 is the only way
        // back.
        if (placeFlagNo == 1)
        {
            placeFlagNo = 2;
            FlagController.Instance.saveFlag(placeNo, placeFlagNo);

            //背景画像のセット
            roombg = Resources.Load<Sprite>("roomBG/place47/place47d");
            background.GetComponent<SpriteRenderer>().sprite = roombg;
            tapAreas[0].SetActive(false);
            tapAreas[1].SetActive(false);
            tapAreas[2].SetActive(true);
        }
        else if (placeFlagNo == 2)
        {
            //背景画像のセット
            roombg = Resources.Load<Sprite>("roomBG/place47/place47e");
            background.GetComponent<SpriteRenderer>().sprite = roombg;
            tapAreas[0].SetActive(false);
            tapAreas[1].SetActive(false);
            tapAreas[2].SetActive(true);
        }
    }

    void gimmick3()
    {
        // Only the background depends on progress; the tap-area reset runs at every progress. For
        // example, at progress 2 tap area 1 shows place47e with area 2 active, and tap area 2 then
        // restores place47a with areas 0 and 1.
        if (placeFlagNo == 2)
        {
            //背景画像のセット
            roombg = Resources.Load<Sprite>("roomBG/place47/place47a");
            background.GetComponent<SpriteRenderer>().sprite = roombg;
        }
        tapAreas[2].SetActive(false);
        tapAreas[0].SetActive(true);
        tapAreas[1].SetActive(true);

    }
}
