/*
 * Runs one room of the scene. StartPlace reads the room's saved progress value, loads the base
 * background and three overlay sprites from Resources, and gives the three move targets to the
 * MoveBtn object. EndPlace hides the room and unloads the sprites. Taps go through doGimmick to
 * gimmick1, which moves placeFlagNo from 0 to 1 to 2 and saves each step through FlagController.
 * Which overlay in bgDiffs is active acts as a sub-state, and gimmick1 checks it to decide what a
 * tap does, so StartPlace must run before any tap.
 */
using UnityEngine;

public class place43 : MonoBehaviour {

    /// <summary>
    /// Index into FlagController.Instance.flagNo and the key passed to saveFlag, so each room reads
    /// and writes its own progress entry.
    /// </summary>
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
    int placeFlagNo;
    /// <summary>
    /// Keeps the loaded overlay sprites so EndPlace can unload them; its length of 3 sets how many
    /// bgDiffs entries StartPlace fills, so bgDiffs needs at least three items.
    /// </summary>
    Sprite[] bgDiffsImg = new Sprite[3];    //差分用スプライト

    // Use this for initialization
    public void InitialSetup()
    {
        placeObjects.SetActive(false);
    }

    public void StartPlace()
    {
        placeFlagNo = FlagController.Instance.flagNo[placeNo];
        
        //背景画像のセット
        roombg = Resources.Load<Sprite>("roomBG/place43/place43");
        background.GetComponent<SpriteRenderer>().sprite = roombg;

        for (int i = 0; i < bgDiffsImg.Length; i++)
        {
            string sName = "roomBG/place43/place43diff" + i;
            bgDiffsImg[i] = Resources.Load<Sprite>(sName);   //差分用PNG
            bgDiffs[i].GetComponent<SpriteRenderer>().sprite = bgDiffsImg[i];
        }

        placeObjects.SetActive(true);

        GameObject.Find("MoveBtn").GetComponent<MoveBtnController>().SetLeftMovePlaceNo(leftMovePlaceNo);
        GameObject.Find("MoveBtn").GetComponent<MoveBtnController>().SetCenterMovePlaceNo(centerMovePlaceNo);
        GameObject.Find("MoveBtn").GetComponent<MoveBtnController>().SetRightMovePlaceNo(rightMovePlaceNo);
        
        // All overlays start hidden and only overlay 0 is shown back at progress 0, so a later
        // visit at progress 1 or 2 shows the plain base background.
        bgDiffs[0].SetActive(false);
        bgDiffs[1].SetActive(false);
        bgDiffs[2].SetActive(false);
        
        tapAreas[0].SetActive(true);

        if (placeFlagNo == 0)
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

        for (int i = 0; i < bgDiffs.Length; i++)
        {
            bgDiffs[i].GetComponent<SpriteRenderer>().sprite = null;
        }
        for (int i = 0; i < bgDiffsImg.Length; i++)
        {
            Resources.UnloadAsset(bgDiffsImg[i]);
        }
        Resources.UnloadUnusedAssets();
    }

    public void doGimmick(GameObject _obj) {
        //どのタップエリアが選択されたか判定
        int pushNo = -1;
        // Matching is by GameObject name and the loop never breaks, so if two tap areas share a
        // name the later index wins; -1 means no match and the tap is ignored.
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
            }
        }
    }
    
    //GIMMICK１
    void gimmick1()
    {
        if (placeFlagNo == 0)
        {
            // At progress 0 the sequence is: the first tap swaps overlay 0 for overlay 1, then a
            // tap with item 4 selected saves progress 1, hides overlay 1, switches to background
            // place43a and shows overlay 2; any other item opens comment 11.
            if (bgDiffs[1].activeInHierarchy)
            {
                if (GameObject.Find("ItemBoxes").GetComponent<ItemController>().selectedItemNo == 4){
                    placeFlagNo = 1;
                    FlagController.Instance.saveFlag(placeNo, placeFlagNo);

                    //効果音
                    SoundController.Instance.PlaySE("go-piece1");

                    bgDiffs[1].SetActive(false);

                    //背景画像のセット
                    roombg = Resources.Load<Sprite>("roomBG/place43/place43a");
                    background.GetComponent<SpriteRenderer>().sprite = roombg;
                    bgDiffs[2].SetActive(true);
                }
                else {
                    comController.openComArea(11);
                }
            }
            else
            {
                bgDiffs[0].SetActive(false);
                bgDiffs[1].SetActive(true);
            }
        }
        else if (placeFlagNo == 1)
        {
            // At progress 1, a tap while overlay 2 shows tries itemGet(23), and progress becomes 2
            // only when that returns true; a tap with overlay 2 hidden reloads place43a and shows
            // overlay 2 first.
            if (bgDiffs[2].activeInHierarchy)
            {
                if (GameObject.Find("ItemBoxes").GetComponent<ItemController>().itemGet(23))
                {
                    placeFlagNo = 2;
                    FlagController.Instance.saveFlag(placeNo, placeFlagNo);
                    bgDiffs[2].SetActive(false);
                }
            }
            else
            {
                //背景画像のセット
                roombg = Resources.Load<Sprite>("roomBG/place43/place43a");
                background.GetComponent<SpriteRenderer>().sprite = roombg;
                bgDiffs[2].SetActive(true);
            }
        }
        else if (placeFlagNo == 2)
        {
            //背景画像のセット
            roombg = Resources.Load<Sprite>("roomBG/place43/place43a");
            background.GetComponent<SpriteRenderer>().sprite = roombg;
        }
    }

}
