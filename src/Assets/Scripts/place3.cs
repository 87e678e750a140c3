/*
 * Shows a room with four tap areas, all always active, each leading to another place, and four
 * overlay sprites whose image and visibility come from saved flags. StartPlace loads the
 * background and six overlay sprites and picks each overlay's sprite from flags 14, 51, 22 and 23.
 * It then hides all overlays and re-shows each one whose controlling flag is still 0. doGimmick
 * maps a tapped object to its index and moves to place 10, 20, 21 or 22, and two of these first
 * write 0 to flag 101 or 103. EndPlace clears and unloads what StartPlace loaded.
 */
using UnityEngine;

public class place3 : MonoBehaviour
{
    public int placeNo;
    public GameObject placeObjects;
    private Sprite roombg;
    public GameObject background;
    public GameObject[] tapAreas;
    public GameObject[] bgDiffs;
    /// <summary>
    /// Overlays 0 and 1 always use sprites 0 and 1; overlay 2 chooses between sprites 2 and 3, and
    /// overlay 3 between sprites 4 and 5.
    /// </summary>
    private Sprite[] bgDiffsImg = new Sprite[6];
    public GameObject leftMovePlaceNo;
    public GameObject centerMovePlaceNo;
    public GameObject rightMovePlaceNo;
    private int divFlagNo = 101;
    private int divFlagNo2 = 103;

    public void InitialSetup()
    {
        placeObjects.SetActive(false);
    }

    public void StartPlace()
    {
        roombg = Resources.Load<Sprite>("roomBG/place3/place3");
        background.GetComponent<SpriteRenderer>().sprite = roombg;
        for (int i = 0; i < bgDiffsImg.Length; i++) {
            string file_name = "roomBG/place3/place3diff" + i;
            bgDiffsImg[i] = Resources.Load<Sprite>(file_name);
        }
        bgDiffs[0].GetComponent<SpriteRenderer>().sprite = bgDiffsImg[0];
        bgDiffs[1].GetComponent<SpriteRenderer>().sprite = bgDiffsImg[1];
        // Overlay 2 uses sprite 2 while flag 14 is 0, and sprite 3 when flag 14 is 1 and flag 51
        // is 0; in any other case its sprite is left unchanged.
        if (FlagController.Instance.flagNo[14] == 0) {
            bgDiffs[2].GetComponent<SpriteRenderer>().sprite = bgDiffsImg[2];
        }
        if (FlagController.Instance.flagNo[14] == 1 && FlagController.Instance.flagNo[51] == 0) {
            bgDiffs[2].GetComponent<SpriteRenderer>().sprite = bgDiffsImg[3];
        }
        // Overlay 3 works the same way: sprite 4 while flag 22 is below 3, and sprite 5 when flag
        // 22 is exactly 3 and flag 23 is 0.
        if (FlagController.Instance.flagNo[22] < 3) {
            bgDiffs[3].GetComponent<SpriteRenderer>().sprite = bgDiffsImg[4];
        }
        if (FlagController.Instance.flagNo[22] == 3 && FlagController.Instance.flagNo[23] == 0) {
            bgDiffs[3].GetComponent<SpriteRenderer>().sprite = bgDiffsImg[5];
        }
        placeObjects.SetActive(true);
        GameObject.Find("MoveBtn").GetComponent<MoveBtnController>().SetLeftMovePlaceNo(leftMovePlaceNo);
        GameObject.Find("MoveBtn").GetComponent<MoveBtnController>().SetCenterMovePlaceNo(centerMovePlaceNo);
        GameObject.Find("MoveBtn").GetComponent<MoveBtnController>().SetRightMovePlaceNo(rightMovePlaceNo);
        // All overlays are hidden first and then shown only when flags 21, 12, 51 and 23
        // respectively are 0; sprites set above stay on hidden overlays.
        bgDiffs[0].SetActive(false);
        bgDiffs[1].SetActive(false);
        bgDiffs[2].SetActive(false);
        bgDiffs[3].SetActive(false);
        // Unlike the overlays, every tap area is enabled here regardless of flags.
        tapAreas[0].SetActive(true);
        tapAreas[1].SetActive(true);
        tapAreas[2].SetActive(true);
        tapAreas[3].SetActive(true);
        if (FlagController.Instance.flagNo[21] == 0) {
            bgDiffs[0].SetActive(true);
        }
        if (FlagController.Instance.flagNo[12] == 0) {
            bgDiffs[1].SetActive(true);
        }
        if (FlagController.Instance.flagNo[51] == 0) {
            bgDiffs[2].SetActive(true);
        }
        if (FlagController.Instance.flagNo[23] == 0) {
            bgDiffs[3].SetActive(true);
        }
    }

    public void EndPlace()
    {
        placeObjects.SetActive(false);
        background.GetComponent<SpriteRenderer>().sprite = null;
        Resources.UnloadAsset(roombg);
        for (int i = 0; i < bgDiffs.Length; i++) {
            bgDiffs[i].GetComponent<SpriteRenderer>().sprite = null;
        }
        for (int i = 0; i < bgDiffsImg.Length; i++) {
            Resources.UnloadAsset(bgDiffsImg[i]);
        }
        Resources.UnloadUnusedAssets();
    }

    public void doGimmick(GameObject _obj)
    {
        int targetNo = -1;
        // Matches by GameObject name; a duplicate name resolves to the later index, and no match
        // leaves -1 so the tap is ignored.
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
        // Flag 101 is written as 0 before MovePlace is called, so the reset is already stored when
        // the move begins.
        FlagController.Instance.saveFlag(divFlagNo, 0);
        GameObject.Find("GamesceneController").GetComponent<GamesceneController>().MovePlace(10);
    }

    private void gimmick2()
    {
        GameObject.Find("GamesceneController").GetComponent<GamesceneController>().MovePlace(20);
    }

    private void gimmick3()
    {
        GameObject.Find("GamesceneController").GetComponent<GamesceneController>().MovePlace(21);
    }

    private void gimmick4()
    {
        // Flag 103 is reset the same way before moving to place 22.
        FlagController.Instance.saveFlag(divFlagNo2, 0);
        GameObject.Find("GamesceneController").GetComponent<GamesceneController>().MovePlace(22);
    }
}
