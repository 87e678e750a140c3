/*
 * Drives a multi-step item sequence in one room, with progress stored as the room's own flag,
 * flagNo[placeNo], in values 0 to 6. StartPlace reads that value into placeFlagNo, picks the
 * center move target from flag 104, and shows the overlays and tap areas that fit the current
 * step. gimmick2, gimmick3 and gimmick4 each move placeFlagNo one step forward, save it, and
 * update the same overlays and tap areas directly. Tap area 0 always opens talk dialog 3. EndPlace
 * clears and unloads the four overlay sprites.
 */
using UnityEngine;

public class place31 : MonoBehaviour
{
    public int placeNo;
    public GameObject placeObjects;
    private Sprite roombg;
    public GameObject background;
    public GameObject[] tapAreas;
    public GameObject[] bgDiffs;
    /// <summary>
    /// One sprite per overlay: StartPlace assigns sprite i to bgDiffs[i], so bgDiffs needs at least
    /// four entries.
    /// </summary>
    private Sprite[] bgDiffsImg = new Sprite[4];
    public GameObject leftMovePlaceNo;
    public GameObject centerMovePlaceNo;
    public GameObject rightMovePlaceNo;
    public GameObject centerMovePlaceNo2;
    public TalkDlgController talkDlgController;
    /// <summary>
    /// Working copy of flagNo[placeNo]; every change is saved immediately so the two stay equal.
    /// </summary>
    private int placeFlagNo;
    private int divFlagNo = 104;

    public void InitialSetup()
    {
        placeObjects.SetActive(false);
    }

    public void StartPlace()
    {
        placeFlagNo = FlagController.Instance.flagNo[placeNo];
        roombg = Resources.Load<Sprite>("roomBG/place31/place31");
        background.GetComponent<SpriteRenderer>().sprite = roombg;
        for (int i = 0; i < bgDiffsImg.Length; i++) {
            string file_name = "roomBG/place31/place31diff" + i;
            bgDiffsImg[i] = Resources.Load<Sprite>(file_name);
            bgDiffs[i].GetComponent<SpriteRenderer>().sprite = bgDiffsImg[i];
        }
        placeObjects.SetActive(true);
        GameObject.Find("MoveBtn").GetComponent<MoveBtnController>().SetLeftMovePlaceNo(leftMovePlaceNo);
        // The center move target switches to centerMovePlaceNo2 once flag 104 is nonzero.
        if (FlagController.Instance.flagNo[divFlagNo] == 0) {
            GameObject.Find("MoveBtn").GetComponent<MoveBtnController>().SetCenterMovePlaceNo(centerMovePlaceNo);
        } else {
            GameObject.Find("MoveBtn").GetComponent<MoveBtnController>().SetCenterMovePlaceNo(centerMovePlaceNo2);
        }
        GameObject.Find("MoveBtn").GetComponent<MoveBtnController>().SetRightMovePlaceNo(rightMovePlaceNo);
        // Everything except tap area 0 starts hidden, and the checks below re-enable what the
        // current step needs.
        bgDiffs[0].SetActive(false);
        bgDiffs[1].SetActive(false);
        bgDiffs[2].SetActive(false);
        bgDiffs[3].SetActive(false);
        tapAreas[0].SetActive(true);
        tapAreas[1].SetActive(false);
        tapAreas[2].SetActive(false);
        tapAreas[3].SetActive(false);
        // Step 0: overlay 0 and tap area 1 appear only once flag 26 is 3.
        if (placeFlagNo == 0 && FlagController.Instance.flagNo[26] == 3) {
            bgDiffs[0].SetActive(true);
            tapAreas[1].SetActive(true);
        }
        // Any step above 0 enables tap area 2; steps 3, 4 and 5 each show one of overlays 1–3.
        if (placeFlagNo > 0) {
            tapAreas[2].SetActive(true);
            if (placeFlagNo == 3) {
                bgDiffs[1].SetActive(true);
            } else if (placeFlagNo == 4) {
                bgDiffs[2].SetActive(true);
            } else if (placeFlagNo == 5) {
                bgDiffs[3].SetActive(true);
            }
        }
        // Step 5 swaps tap area 2 for tap area 3; this must run after the block above, which
        // enabled tap area 2 for every step above 0.
        if (placeFlagNo == 5) {
            tapAreas[2].SetActive(false);
            tapAreas[3].SetActive(true);
        }
        // Step 6 leaves only tap area 0 active.
        if (placeFlagNo == 6) {
            tapAreas[2].SetActive(false);
        }
    }

    public void EndPlace()
    {
        placeObjects.SetActive(false);
        background.GetComponent<SpriteRenderer>().sprite = null;
        Resources.UnloadAsset(roombg);
        for (int i = 0; i < bgDiffsImg.Length; i++) {
            bgDiffs[i].GetComponent<SpriteRenderer>().sprite = null;
            Resources.UnloadAsset(bgDiffsImg[i]);
        }
        Resources.UnloadUnusedAssets();
    }

    public void doGimmick(GameObject _obj)
    {
        int targetNo = -1;
        for (int i = 0; i < tapAreas.Length; i++) {
            if (tapAreas[i].name == _obj.name) {
                targetNo = i;
            }
        }
        if (targetNo != -1) {
            switch (targetNo) {
                case 0:
                    gimmick1();
                    break;
                case 1:
                    gimmick2();
                    break;
                case 2:
                    gimmick3();
                    break;
                case 3:
                    gimmick4();
                    break;
            }
        }
    }

    private void gimmick1()
    {
        talkDlgController.openTalkArea(3);
    }

    private void gimmick2()
    {
        if (placeFlagNo == 0 && FlagController.Instance.flagNo[26] == 3) {
            // Advances only when itemGet(5) returns true; otherwise the step stays 0 and tap area
            // 1 remains.
            if (GameObject.Find("ItemBoxes").GetComponent<ItemController>().itemGet(5)) {
                placeFlagNo = 1;
                FlagController.Instance.saveFlag(placeNo, placeFlagNo);
                bgDiffs[0].SetActive(false);
                tapAreas[1].SetActive(false);
                tapAreas[2].SetActive(true);
            }
        }
    }

    private void gimmick3()
    {
        // Step 1 needs item 23 selected; it is used up and the step becomes 2.
        if (placeFlagNo == 1 && GameObject.Find("ItemBoxes").GetComponent<ItemController>().selectedItemNo == 23) {
            placeFlagNo = 2;
            FlagController.Instance.saveFlag(placeNo, placeFlagNo);
            GameObject.Find("ItemBoxes").GetComponent<ItemController>().itemUse(23);
        } else if (GameObject.Find("ItemBoxes").GetComponent<ItemController>().selectedItemNo == 20) {
            if (placeFlagNo == 2) {
                placeFlagNo = 3;
                FlagController.Instance.saveFlag(placeNo, placeFlagNo);
                GameObject.Find("ItemBoxes").GetComponent<ItemController>().itemUse(20);
                GameObject.Find("ItemBoxes").GetComponent<ItemController>().itemGet(29);
                bgDiffs[1].SetActive(true);
            } else if (placeFlagNo == 3) {
                placeFlagNo = 4;
                FlagController.Instance.saveFlag(placeNo, placeFlagNo);
                GameObject.Find("ItemBoxes").GetComponent<ItemController>().itemUse(20);
                GameObject.Find("ItemBoxes").GetComponent<ItemController>().itemGet(29);
                bgDiffs[1].SetActive(false);
                bgDiffs[2].SetActive(true);
            } else if (placeFlagNo == 4) {
                placeFlagNo = 5;
                FlagController.Instance.saveFlag(placeNo, placeFlagNo);
                GameObject.Find("ItemBoxes").GetComponent<ItemController>().itemUse(20);
                GameObject.Find("ItemBoxes").GetComponent<ItemController>().itemGet(29);
                bgDiffs[2].SetActive(false);
                bgDiffs[3].SetActive(true);
                // On reaching step 5, input moves from tap area 2 to tap area 3.
                tapAreas[2].SetActive(false);
                tapAreas[3].SetActive(true);
            }
        }
    }

    private void gimmick4()
    {
        if (placeFlagNo == 5) {
            // The last step runs only if itemGet(24) returns true, after which overlay 3 and tap
            // area 3 are hidden.
            if (GameObject.Find("ItemBoxes").GetComponent<ItemController>().itemGet(24)) {
                placeFlagNo = 6;
                FlagController.Instance.saveFlag(placeNo, placeFlagNo);
                bgDiffs[3].SetActive(false);
                tapAreas[3].SetActive(false);
            }
        }
    }
}
