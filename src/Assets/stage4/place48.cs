/*
 * Runs a room with a one-time item use that leads to another place. StartPlace loads the
 * background and two overlay sprites, gives only the first to overlay 0, keeps that overlay
 * hidden, and enables tap area 0 only at progress 0. With item 26 selected, gimmick1 plays a
 * sound, uses the item, saves progress 1, hides the tap area, shows overlay 0 and starts
 * StartDelay. StartDelay swaps the overlay to the second sprite after 0.5 s and calls MovePlace(6)
 * after _val more seconds. Any other item opens comment 16.
 */
using UnityEngine;
using System.Collections;

public class place48 : MonoBehaviour {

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
    /// Both sprites are loaded on entry because StartDelay swaps in the second one later, and
    /// EndPlace unloads both.
    /// </summary>
    Sprite[] bgDiffsImg = new Sprite[2];

    // Use this for initialization
    public void InitialSetup()
    {
        placeObjects.SetActive(false);
    }

    public void StartPlace()
    {
        placeFlagNo = FlagController.Instance.flagNo[placeNo];
        
        //背景画像のセット
        roombg = Resources.Load<Sprite>("roomBG/place48/place48");
        background.GetComponent<SpriteRenderer>().sprite = roombg;

        for (int i = 0; i < bgDiffsImg.Length; i++)
        {
            string sName = "roomBG/place48/place48diff" + i;
            bgDiffsImg[i] = Resources.Load<Sprite>(sName);   //差分用PNG
        }
        // Only the first sprite is assigned now; the second goes onto the same overlay from
        // StartDelay.
        bgDiffs[0].GetComponent<SpriteRenderer>().sprite = bgDiffsImg[0];

        placeObjects.SetActive(true);

        GameObject.Find("MoveBtn").GetComponent<MoveBtnController>().SetLeftMovePlaceNo(leftMovePlaceNo);
        GameObject.Find("MoveBtn").GetComponent<MoveBtnController>().SetCenterMovePlaceNo(centerMovePlaceNo);
        GameObject.Find("MoveBtn").GetComponent<MoveBtnController>().SetRightMovePlaceNo(rightMovePlaceNo);

        bgDiffs[0].SetActive(false);

        tapAreas[0].SetActive(false);

        // The tap area is shown only at progress 0, so once progress 1 is saved the room offers
        // nothing to tap.
        if (placeFlagNo == 0)
        {
            tapAreas[0].SetActive(true);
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
            if (GameObject.Find("ItemBoxes").GetComponent<ItemController>().selectedItemNo == 26)
            {
                //効果音
                SoundController.Instance.PlaySE("key-in1");
                GameObject.Find("ItemBoxes").GetComponent<ItemController>().itemUse(26);


                placeFlagNo = 1;
                // Progress is saved before the coroutine starts, so the change is already stored
                // by the time MovePlace runs.
                FlagController.Instance.saveFlag(placeNo, placeFlagNo);

                tapAreas[0].SetActive(false);
                bgDiffs[0].SetActive(true);
                // Started by method name with argument 1f, so _val is 1 and the move happens about
                // 1.5 s after the tap (0.5 s plus 1 s).
                StartCoroutine("StartDelay", 1f);
            }
            else
            {
                comController.openComArea(16);
            }
        }
    }

    IEnumerator StartDelay(float _val)
    {
        yield return new WaitForSeconds(0.5f);
        bgDiffs[0].GetComponent<SpriteRenderer>().sprite = bgDiffsImg[1];
        yield return new WaitForSeconds(_val);
        GameObject.Find("GamesceneController").GetComponent<GamesceneController>().MovePlace(6);
    }

}
