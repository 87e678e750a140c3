/*
 * Shows a room with a single tap area that, in the room's initial state, accepts item 11, advances
 * the room's flag and then moves to place 5. StartPlace reads flagNo[placeNo] and enables the tap
 * area only while it is 0. gimmick1 checks the selected item, and any other tap opens comment 8.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class place32 : MonoBehaviour
{
    public int placeNo;
    public GameObject placeObjects;
    private Sprite roombg;
    public GameObject background;
    public GameObject[] tapAreas;
    public GameObject leftMovePlaceNo;
    public GameObject centerMovePlaceNo;
    public GameObject rightMovePlaceNo;
    public CommentController comController;
    private int placeFlagNo;

    public void InitialSetup()
    {
        placeObjects.SetActive(false);
    }

    public void StartPlace()
    {
        roombg = Resources.Load<Sprite>("roomBG/place32/place32");
        background.GetComponent<SpriteRenderer>().sprite = roombg;
        placeObjects.SetActive(true);
        GameObject.Find("MoveBtn").GetComponent<MoveBtnController>().SetLeftMovePlaceNo(leftMovePlaceNo);
        GameObject.Find("MoveBtn").GetComponent<MoveBtnController>().SetCenterMovePlaceNo(centerMovePlaceNo);
        GameObject.Find("MoveBtn").GetComponent<MoveBtnController>().SetRightMovePlaceNo(rightMovePlaceNo);
        // State is read after the move buttons are set; the tap area is shown only in state 0.
        placeFlagNo = FlagController.Instance.flagNo[placeNo];
        tapAreas[0].SetActive(false);
        if (placeFlagNo == 0) {
            tapAreas[0].SetActive(true);
        }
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
            }
        }
    }

    private void gimmick1()
    {
        // Needs both state 0 and item 11 selected; any other case falls through to comment 8.
        if (placeFlagNo == 0 && GameObject.Find("ItemBoxes").GetComponent<ItemController>().selectedItemNo == 11) {
            SoundController.Instance.PlaySE("key-in1");
            GameObject.Find("ItemBoxes").GetComponent<ItemController>().itemUse(11);
            placeFlagNo = 1;
            // State is saved and the tap area hidden before the delayed move, so re-entering the
            // room does not offer the tap again.
            FlagController.Instance.saveFlag(placeNo, placeFlagNo);
            tapAreas[0].SetActive(false);
            StartCoroutine("StartDelay", 0.8f);
        } else {
            comController.openComArea(8);
        }
    }

    private IEnumerator StartDelay(float _val)
    {
        // Waits _val seconds (0.8 as called) before moving to place 5.
        yield return new WaitForSeconds(_val);
        GameObject.Find("GamesceneController").GetComponent<GamesceneController>().MovePlace(5);
    }
}
