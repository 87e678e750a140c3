/*
 * Runs a two-step room. StartPlace loads the background and two overlays, then shows the overlay
 * and tap area pair that matches saved progress: 0 shows pair 0, 1 shows pair 1, and 2 shows
 * neither. gimmick1 accepts item 18 at progress 0, uses it, saves 1 and swaps to pair 1; gimmick2
 * at progress 1 tries to obtain item 19 and, on success, saves 2 and hides pair 1. doGimmick
 * routes tap area 0 and 1 to these two methods.
 */
using UnityEngine;

public class place45 : MonoBehaviour {

    public int placeNo; //順に設定
    public GameObject placeObjects;
    Sprite roombg;
    public GameObject background;
    public GameObject[] tapAreas;
    public GameObject[] bgDiffs;
    public GameObject leftMovePlaceNo;
    public GameObject centerMovePlaceNo;
    public GameObject rightMovePlaceNo;
    public CommentController comController;
    /// <summary>
    /// Length 2 sets how many overlays StartPlace loads and EndPlace unloads; bgDiffs must hold at
    /// least that many entries.
    /// </summary>
    Sprite[] bgDiffsImg = new Sprite[2];
    int placeFlagNo;

    // Use this for initialization
    public void InitialSetup()
    {
        placeObjects.SetActive(false);
    }

    public void StartPlace()
    {
        //背景画像のセット
        roombg = Resources.Load<Sprite>("roomBG/place45/place45");
        background.GetComponent<SpriteRenderer>().sprite = roombg;

        for (int i = 0; i < bgDiffsImg.Length; i++)
        {
            string sName = "roomBG/place45/place45diff" + i;
            bgDiffsImg[i] = Resources.Load<Sprite>(sName);   //差分用PNG
            bgDiffs[i].GetComponent<SpriteRenderer>().sprite = bgDiffsImg[i];
        }

        placeObjects.SetActive(true);

        GameObject.Find("MoveBtn").GetComponent<MoveBtnController>().SetLeftMovePlaceNo(leftMovePlaceNo);
        GameObject.Find("MoveBtn").GetComponent<MoveBtnController>().SetCenterMovePlaceNo(centerMovePlaceNo);
        GameObject.Find("MoveBtn").GetComponent<MoveBtnController>().SetRightMovePlaceNo(rightMovePlaceNo);

        placeFlagNo = FlagController.Instance.flagNo[placeNo];

        // Everything is hidden first, then one overlay and its tap area are shown for progress 0
        // or 1; progress 2 or any other value shows neither pair.
        bgDiffs[0].SetActive(false);
        bgDiffs[1].SetActive(false);
        tapAreas[0].SetActive(false);
        tapAreas[1].SetActive(false);

        if (placeFlagNo == 0)
        {
            bgDiffs[0].SetActive(true);
            tapAreas[0].SetActive(true);
        }
        else if (placeFlagNo == 1)
        {
            bgDiffs[1].SetActive(true);
            tapAreas[1].SetActive(true);
        }
    }

    public void EndPlace()
    {
        placeObjects.SetActive(false);

        //背景のリソース解放
        background.GetComponent<SpriteRenderer>().sprite = null;
        Resources.UnloadAsset(roombg);

        //差分用画像のリソース解放
        for (int i = 0; i < bgDiffsImg.Length; i++)
        {
            bgDiffs[i].GetComponent<SpriteRenderer>().sprite = null;
            Resources.UnloadAsset(bgDiffsImg[i]);
        }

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
                    gimmick2();
                    break;
            }
        }
    }

    //GIMMICK１
    void gimmick1()
    {
        // Both conditions must hold; a tap with another item selected, or at any progress other
        // than 0, falls to the else branch and opens comment 12.
        if (placeFlagNo == 0 && GameObject.Find("ItemBoxes").GetComponent<ItemController>().selectedItemNo == 18)
        {
            placeFlagNo = 1;
            FlagController.Instance.saveFlag(placeNo, placeFlagNo);

            //効果音
            SoundController.Instance.PlaySE("key-in1");
            // The item is used only after the new progress is saved and the sound starts.
            GameObject.Find("ItemBoxes").GetComponent<ItemController>().itemUse(18);

            // This swap leaves the same pair that StartPlace shows for progress 1, so the room
            // looks the same whether the player stays or comes back.
            bgDiffs[0].SetActive(false);
            bgDiffs[1].SetActive(true);
            tapAreas[0].SetActive(false);
            tapAreas[1].SetActive(true);
        }
        else
        {
            comController.openComArea(12);
        }
    }

    //GIMMICK２
    void gimmick2()
    {
        if (placeFlagNo == 1)
        {
            // Only a true result from itemGet(19) advances progress to 2; on false the pair stays
            // visible.
            if (GameObject.Find("ItemBoxes").GetComponent<ItemController>().itemGet(19))
            {
                placeFlagNo = 2;
                FlagController.Instance.saveFlag(placeNo, placeFlagNo);
                bgDiffs[1].SetActive(false);
                tapAreas[1].SetActive(false);
            }
        }
    }

}
