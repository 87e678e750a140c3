/*
 * Runs the other half of the three-dial puzzle shared with place29, with the same nine-sprite
 * layout and tap logic. Its dials read and write flags 84–86 (divFlagNo[3..5]), while checkAns
 * still checks all six flags 81–86. StartPlace loads the art, restores the three dials from those
 * flags, and enables the tap areas only while flag 27 is 0. A tap accepted while flag 28 is 1
 * steps one dial through 0–3, saves it and checks the answer. A full match sets flag 27, disables
 * input and, after a short delay, moves to place 27, and EndPlace releases the loaded sprites.
 */
using UnityEngine;
using System.Collections;

public class place30 : MonoBehaviour
{
    public int placeNo;
    public GameObject placeObjects;
    private Sprite roombg;
    public GameObject background;
    public GameObject[] tapAreas;
    public GameObject[] bgDiffs;
    public GameObject leftMovePlaceNo;
    public GameObject centerMovePlaceNo;
    public GameObject rightMovePlaceNo;
    private int placeFlagNo;
    /// <summary>
    /// Three sprites per dial: dial d at value v (1–3) shows index v - 1 + d * 3, and value 0 shows
    /// nothing.
    /// </summary>
    private Sprite[] bgDiffsImg = new Sprite[9];
    /// <summary>
    /// Guards against overlapping taps; it remains true after a solve, so further taps are dropped.
    /// </summary>
    private bool checkingAns;
    /// <summary>
    /// Same six flag numbers as place29; indexes 3–5 belong to this room, so inputNums[0] maps to
    /// flag 84.
    /// </summary>
    private int[] divFlagNo = new int[] {81, 82, 83, 84, 85, 86};
    private int[] inputNums = new int[] {0, 0, 0};
    /// <summary>
    /// For a solve, this room's own dials must end at 1, 0 and 3, and place29's dials must also
    /// match.
    /// </summary>
    private int[] ansNums = new int[] {1, 0, 3, 1, 0, 3};

    public void InitialSetup()
    {
        placeObjects.SetActive(false);
    }

    public void StartPlace()
    {
        roombg = Resources.Load<Sprite>("roomBG/place30/place30");
        background.GetComponent<SpriteRenderer>().sprite = roombg;
        for (int i = 0; i < bgDiffsImg.Length; i++) {
            string file_name = "roomBG/place30/place30diff" + i;
            bgDiffsImg[i] = Resources.Load<Sprite>(file_name);
        }
        placeObjects.SetActive(true);
        GameObject.Find("MoveBtn").GetComponent<MoveBtnController>().SetLeftMovePlaceNo(leftMovePlaceNo);
        GameObject.Find("MoveBtn").GetComponent<MoveBtnController>().SetCenterMovePlaceNo(centerMovePlaceNo);
        GameObject.Find("MoveBtn").GetComponent<MoveBtnController>().SetRightMovePlaceNo(rightMovePlaceNo);
        bgDiffs[0].SetActive(true);
        bgDiffs[1].SetActive(true);
        bgDiffs[2].SetActive(true);
        // Taps stay disabled unless flag 27 is still 0, checked at the end of StartPlace.
        tapAreas[0].SetActive(false);
        tapAreas[1].SetActive(false);
        tapAreas[2].SetActive(false);
        // Reads flags 84–86 rather than 81–83; values must be within 0–3 for the sprite indexes to
        // stay in range.
        inputNums[0] = FlagController.Instance.flagNo[divFlagNo[3]];
        inputNums[1] = FlagController.Instance.flagNo[divFlagNo[4]];
        inputNums[2] = FlagController.Instance.flagNo[divFlagNo[5]];
        if (inputNums[0] == 0) {
            bgDiffs[0].GetComponent<SpriteRenderer>().sprite = null;
        } else {
            bgDiffs[0].GetComponent<SpriteRenderer>().sprite = bgDiffsImg[inputNums[0] - 1];
        }
        if (inputNums[1] == 0) {
            bgDiffs[1].GetComponent<SpriteRenderer>().sprite = null;
        } else {
            // Second dial offset by 3: a stored 1 selects bgDiffsImg[3].
            bgDiffs[1].GetComponent<SpriteRenderer>().sprite = bgDiffsImg[inputNums[1] - 1 + 3];
        }
        if (inputNums[2] == 0) {
            bgDiffs[2].GetComponent<SpriteRenderer>().sprite = null;
        } else {
            // Third dial offset by 6: a stored 2 selects bgDiffsImg[7].
            bgDiffs[2].GetComponent<SpriteRenderer>().sprite = bgDiffsImg[inputNums[2] - 1 + 6];
        }
        // 灯りを消してなかったら
        if (FlagController.Instance.flagNo[27] == 0) {
            tapAreas[0].SetActive(true);
            tapAreas[1].SetActive(true);
            tapAreas[2].SetActive(true);
        }
    }

    public void EndPlace()
    {
        placeObjects.SetActive(false);
        background.GetComponent<SpriteRenderer>().sprite = null;
        // References are nulled first, then each loaded asset is unloaded, followed by a sweep of
        // unused assets.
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
        // Name-based lookup; an unmatched object leaves targetNo at -1 and nothing runs.
        for (int i = 0; i < tapAreas.Length; i++) {
            if (tapAreas[i].name == _obj.name) {
                targetNo = i;
            }
        }
        if (targetNo != -1) {
            switch (targetNo) {
                case 0:
                    gimmick1(0);
                    break;
                case 1:
                    gimmick1(1);
                    break;
                case 2:
                    gimmick1(2);
                    break;
            }
        }
    }

    private void gimmick1(int _val)
    {
        // Nothing happens unless flag 28 is 1.
        if (FlagController.Instance.flagNo[28] == 1) {
            if (!checkingAns) {
                SoundController.Instance.PlaySE("refrigerator-open1");
                checkingAns = true;
                switch (_val) {
                    case 0:
                    if (inputNums[0] == 3) {
                        inputNums[0] = 0;
                        bgDiffs[_val].GetComponent<SpriteRenderer>().sprite = null;
                    } else {
                        inputNums[0]++;
                        // Increments and wraps: at 3 the dial returns to 0 with no sprite; third
                        // dial going 1→2 shows bgDiffsImg[2 - 1 + 6] = bgDiffsImg[7].
                        bgDiffs[_val].GetComponent<SpriteRenderer>().sprite = bgDiffsImg[inputNums[0] - 1 + _val * 3];
                    }
                    // Writes to divFlagNo[3..5] so that checkAns, which reads the flags, sees the
                    // new value.
                    FlagController.Instance.saveFlag(divFlagNo[3], inputNums[0]);
                    break;
                    case 1:
                    if (inputNums[1] == 3) {
                        inputNums[1] = 0;
                        bgDiffs[_val].GetComponent<SpriteRenderer>().sprite = null;
                    } else {
                        inputNums[1]++;
                        bgDiffs[_val].GetComponent<SpriteRenderer>().sprite = bgDiffsImg[inputNums[1] - 1 + _val * 3];
                    }
                    FlagController.Instance.saveFlag(divFlagNo[4], inputNums[1]);
                    break;
                    case 2:
                    if (inputNums[2] == 3) {
                        inputNums[2] = 0;
                        bgDiffs[_val].GetComponent<SpriteRenderer>().sprite = null;
                    } else {
                        inputNums[2]++;
                        bgDiffs[_val].GetComponent<SpriteRenderer>().sprite = bgDiffsImg[inputNums[2] - 1 + _val * 3];
                    }
                    FlagController.Instance.saveFlag(divFlagNo[5], inputNums[2]);
                    break;
                }
                checkAns();
            }
        } else {
            // 灯りがついてないとき
        }
    }

    private void checkAns()
    {
        int countCorrect = 0;
        for (int i = 0; i < ansNums.Length; i++) {
            // Counts matches across both rooms' flags; only a count of 6 counts as solved.
            if (ansNums[i] == FlagController.Instance.flagNo[divFlagNo[i]]) {
                countCorrect++;
            }
        }
        if (countCorrect == 6) {
            FlagController.Instance.saveFlag(27, 1);
            for (int i = 0; i < tapAreas.Length; i++) {
                tapAreas[i].SetActive(false);
            }
            // Input is shut off now, and the scene change follows after the coroutine's waits.
            StartCoroutine("StartDelay", 0.8f);
        } else {
            checkingAns = false;
        }
    }

    private IEnumerator StartDelay(float _val)
    {
        // A 0.4 s pause, a sound, then _val seconds (0.8 as called) before moving to place 27.
        yield return new WaitForSeconds(0.4f);
        SoundController.Instance.PlaySE("go-piece1");
        yield return new WaitForSeconds(_val);
        GameObject.Find("GamesceneController").GetComponent<GamesceneController>().MovePlace(27);
    }
}
