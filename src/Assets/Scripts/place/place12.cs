/*
 * Runs a four-counter puzzle scene. StartPlace loads the background, 21 overlay sprites and 10
 * animation frames, wires the move buttons, and uses saved flags to decide which tap areas and
 * overlays to show. Taps arrive through doGimmick, which maps the tapped object to
 * gimmick1–gimmick6. gimmick2 to gimmick5 each step one counter in inputNums, save it to flags
 * 115–118, swap its overlays, play BoxAnim on the renderer of bgDiffs[21] and call checkAns. When
 * all four counters equal ansNums, the place is marked solved and every tap area is turned off.
 */
using UnityEngine;
using System.Collections;

public class place12 : MonoBehaviour
{
	public int placeNo;

	public GameObject placeObjects;

	private Sprite roombg;
	public GameObject background;

	public GameObject[] tapAreas;

	/// <summary>
	/// Sprites for bgDiffs[0] to [20]. bgDiffs needs at least 22 entries, because index 21 holds
	/// the animation renderer and is not given one of these sprites.
	/// </summary>
	private Sprite[] bgDiffsImg = new Sprite[21];
	public GameObject[] bgDiffs;

	public GameObject leftMovePlaceNo;
	public GameObject centerMovePlaceNo;
	public GameObject rightMovePlaceNo;

	public CommentController comController;

	private int placeFlagNo;

	/// <summary>
	/// Flag indexes that persist the four counters, in the same order as inputNums and ansNums.
	/// </summary>
	private int[] divFlagNo = new int[4]{115,116,117,118};
	private Sprite[] aniClip = new Sprite[10];
	/// <summary>
	/// Seconds between animation frames; with 10 frames, BoxAnim runs about 10 × 0.065 = 0.65 s.
	/// </summary>
	private float aniInterval = 0.065f;
    private bool isLoop = false;
    private bool destroyOnFinished = true;
    private int[] inputNums = new int[4];
    /// <summary>
    /// Target counter values; checkAns needs all four to match, so inputNums must read {1,3,2,3}.
    /// </summary>
    private int[] ansNums = new int[4]{1,3,2,3};

    public delegate void OnFinished();
    public OnFinished onFinished;
    private SpriteRenderer spriteRenderer;
    private int currentClip;

    /// <summary>
    /// Set while a counter tap is processed. checkAns clears it again unless the answer matched, so
    /// it stays set only after the puzzle is solved.
    /// </summary>
    private bool checkingAns;


    public void InitialSetup()
	{
        placeObjects.SetActive(false);
    }

	public void StartPlace()
	{
		// 0 means unsolved and 1 solved; checkAns writes the 1.
		placeFlagNo = FlagController.Instance.flagNo[placeNo];

        roombg = Resources.Load<Sprite>("roomBG/place12/place12");
        background.GetComponent<SpriteRenderer>().sprite = roombg;

        for(int i=0;i<bgDiffsImg.Length;i++)
		{
			string tmpStr = "roomBG/place12/place12diff"+i;
			bgDiffsImg[i] = Resources.Load<Sprite>(tmpStr);
            bgDiffs[i].GetComponent<SpriteRenderer>().sprite = bgDiffsImg[i];
        }

        // The 22nd object shows the animation. Its sprite starts empty, so nothing is drawn until
        // BoxAnim sets a frame.
        spriteRenderer = bgDiffs[21].GetComponent<SpriteRenderer> ();
        spriteRenderer.sprite = null;

        for(int j=0;j < aniClip.Length;j++)
        {
			string tmp = "aniFile/mizugei/place12mdiff" + j;
			aniClip[j] = Resources.Load<Sprite>(tmp);
        }

        // With destroyOnFinished true, the callback is an empty lambda, so BoxAnim's onFinished
        // call does nothing but never sees null.
        if( destroyOnFinished ){
            this.onFinished = ()=>
            {
            };

        }

        placeObjects.SetActive(true);

		GameObject.Find("MoveBtn").GetComponent<MoveBtnController>().SetLeftMovePlaceNo(leftMovePlaceNo);
		GameObject.Find("MoveBtn").GetComponent<MoveBtnController>().SetCenterMovePlaceNo(centerMovePlaceNo);
		GameObject.Find("MoveBtn").GetComponent<MoveBtnController>().SetRightMovePlaceNo(rightMovePlaceNo);


		// Tap area 5, which opens a comment, is always available; areas 0 to 4 depend on flag 13
		// below.
		tapAreas [0].SetActive (false);
		tapAreas [1].SetActive (false);
		tapAreas [2].SetActive (false);
		tapAreas [3].SetActive (false);
		tapAreas [4].SetActive (false);
		tapAreas [5].SetActive (true);

		// Hide every overlay first, so only the ones chosen from flags below end up visible.
		for (int j = 0; j < bgDiffs.Length; j++) {
			bgDiffs [j].SetActive (false);
		}

		// With flag 13 at 0, only tap area 0 is offered, and it leads to place 13. With flag 13 at
		// 1, the four counter taps are enabled.
		if (FlagController.Instance.flagNo [13] == 0) {
			tapAreas [0].SetActive (true);
		} 

		if (FlagController.Instance.flagNo [13] == 1) {

			tapAreas [1].SetActive (true);
			tapAreas [2].SetActive (true);
			tapAreas [3].SetActive (true);
			tapAreas [4].SetActive (true);

			// Counters are restored from flags 115–118 only in this branch; otherwise inputNums
			// keeps whatever values it already held.
			for(int i = 0 ;i< inputNums.Length;i ++)
			{
				inputNums[i] = FlagController.Instance.flagNo[divFlagNo[i]];
			}

			if (placeFlagNo == 0) {
				// Each counter value v in 1..4 maps to overlays. Counter 0 uses index v-1 (0–3),
				// counter 1 uses v+3 (4–7) and counter 2 uses v+7 (8–11). Counter 3 uses the pair
				// 2v+10 and 2v+11, e.g. v=3 gives 16 and 17, covering 12–19. A value of 0 shows
				// nothing.
				if (inputNums [0] > 0) {
					bgDiffs [(inputNums [0] - 1) ].SetActive (true);

				} 
				if (inputNums [1] > 0) {
					bgDiffs [(inputNums [1] - 1 + 4) ].SetActive (true);

				}
				if (inputNums [2] > 0) {
					bgDiffs [(inputNums [2] - 1 + 8) ].SetActive (true);
				}

				if (inputNums [3] > 0) {
					bgDiffs [(inputNums [3] *2 + 10) ].SetActive (true);
					bgDiffs [(inputNums [3] *2 + 11) ].SetActive (true);
				}
			}

			checkingAns = false;


        }

		// Overlay 20 marks the unsolved state and is hidden by checkAns; overlay 21, the animation
		// holder, is always activated.
		if (placeFlagNo == 0) {
			bgDiffs [20].SetActive(true);
		}
        bgDiffs [21].SetActive(true);
    }

	public void EndPlace()
	{
		placeObjects.SetActive(false);

        // Sprites are detached from their renderers before their assets are unloaded.
        background.GetComponent<SpriteRenderer>().sprite = null;
		Resources.UnloadAsset(roombg);

        for(int i = 0; i < bgDiffs.Length; i++)
        {
            bgDiffs[i].GetComponent<SpriteRenderer>().sprite = null;
        }

		for(int i=0;i<bgDiffsImg.Length;i++)
		{
			Resources.UnloadAsset(bgDiffsImg[i]);
		}

		for(int j=0;j < aniClip.Length;j++)
		{
			Resources.UnloadAsset(aniClip[j]);
		}
			
        Resources.UnloadUnusedAssets();
	}


	public void doGimmick(GameObject _obj)
	{
		// Finds the tapped object's index by name. If names repeat, the last match wins; an
		// unknown name leaves -1 and nothing runs.
		int tapNo = -1;
		for (var i = 0; i < tapAreas.Length; i++) {
			if (tapAreas [i].name == _obj.name) {
				tapNo = i;
			}
		}

		if (tapNo != -1) {
			switch (tapNo) {
			case 0:
				gimmick1 ();
				break;
			case 1:
				gimmick2 ();
				break;
			case 2:
				gimmick3 ();
				break;
			case 3:
				gimmick4 ();
				break;
			case 4:
				gimmick5 ();
				break;
			case 5:
				gimmick6 ();
				break;
			}

		}
	}


	private void gimmick1()
	{
		// Moves to place 13 only while flag 13 is still 0.
		if (FlagController.Instance.flagNo [13] == 0) {
			GameObject.Find("GamesceneController").GetComponent<GamesceneController>().MovePlace(13);
		} 
	}
	private void gimmick2()
	{
		if (!checkingAns) {
			// Counter taps need item 0 selected and retItemImgInfo(0) returning true; otherwise
			// the tap is ignored.
			if (GameObject.Find ("ItemBoxes").GetComponent<ItemController> ().selectedItemNo == 0 && GameObject.Find ("ItemBoxes").GetComponent<ItemController> ().retItemImgInfo (0)) {
				
				checkingAns = true;

				// The counter cycles 0→1→2→3→4→0. The new value is saved at once, so it survives
				// leaving the place.
				inputNums [0]++;
				if (inputNums [0] == 5) {
					inputNums [0] = 0;
				}

				FlagController.Instance.saveFlag (divFlagNo [0], inputNums [0]);
				// Moves the animation renderer over this counter's column before the animation
				// starts. The other counters use x = -78, 75 and 201.
				bgDiffs [21].transform.position = new Vector3 (-207, 113, 0);

				StartCoroutine ("BoxAnim");

				// Overlay swap: going to 1 shows index 0, and going to v>1 hides v-2 and shows v-1
				// (e.g. 3 hides 1 and shows 2). Wrapping to 0 hides all of 0–3.
				if (inputNums [0] != 0) {
					if (inputNums [0] == 1) {
						bgDiffs [(inputNums [0] - 1) ].SetActive (true);
					} else {
						bgDiffs [(inputNums [0] - 2) ].SetActive (false);
						bgDiffs [(inputNums [0] - 1) ].SetActive (true);

					}
				} else if (inputNums [0] == 0) {
					for (int i = 0; i < 4; i++) {
						bgDiffs [i].SetActive (false);
					}
				}
				checkAns ();

	        }
		}
	}
	private void gimmick3()
	{
		if (!checkingAns) {
			if (GameObject.Find ("ItemBoxes").GetComponent<ItemController> ().selectedItemNo == 0 && GameObject.Find ("ItemBoxes").GetComponent<ItemController> ().retItemImgInfo (0)) {

				checkingAns = true;

				inputNums [1]++;
				if (inputNums [1] == 5) {
					inputNums [1] = 0;
				}

				FlagController.Instance.saveFlag (divFlagNo [1], inputNums [1]);
				bgDiffs [21].transform.position = new Vector3 (-78, 113, 0);

				StartCoroutine ("BoxAnim");

				// Same swap as gimmick2 shifted by 4, using overlays 4–7.
				if (inputNums [1] != 0) {
					if (inputNums [1] == 1) {
						bgDiffs [(inputNums [1] - 1 + 4) ].SetActive (true);
					} else {
						bgDiffs [(inputNums [1] - 2 + 4) ].SetActive (false);
						bgDiffs [(inputNums [1] - 1 + 4) ].SetActive (true);
					}
				} else if (inputNums [1] == 0) {
					for (int i = 4; i < 8; i++) {
						bgDiffs [i].SetActive (false);
					}
				}
				checkAns ();

			}
		}
	}

	private void gimmick4()
	{
		if (!checkingAns) {
			if (GameObject.Find ("ItemBoxes").GetComponent<ItemController> ().selectedItemNo == 0 && GameObject.Find ("ItemBoxes").GetComponent<ItemController> ().retItemImgInfo (0)) {

				checkingAns = true;

				inputNums [2]++;
				if (inputNums [2] == 5) {
					inputNums [2] = 0;
				}

				FlagController.Instance.saveFlag (divFlagNo [2], inputNums [2]);
				bgDiffs [21].transform.position = new Vector3 (75, 113, 0);

				StartCoroutine ("BoxAnim");

				// Same swap shifted by 8, using overlays 8–11.
				if (inputNums [2] != 0) {
					if (inputNums [2] == 1) {
						bgDiffs [(inputNums [2] - 1 + 8) ].SetActive (true);
					} else {
						bgDiffs [(inputNums [2] - 2 + 8) ].SetActive (false);
						bgDiffs [(inputNums [2] - 1 + 8) ].SetActive (true);
					}
				} else if (inputNums [2] == 0) {
					for (int i = 8; i < 12; i++) {
						bgDiffs [i].SetActive (false);
					}
				}
				checkAns ();
			}
		}
	}

	private void gimmick5()
	{
		if (!checkingAns) {
			if (GameObject.Find ("ItemBoxes").GetComponent<ItemController> ().selectedItemNo == 0 && GameObject.Find ("ItemBoxes").GetComponent<ItemController> ().retItemImgInfo (0)) {

				checkingAns = true;

				inputNums [3]++;
				if (inputNums [3] == 5) {
					inputNums [3] = 0;
				}

				FlagController.Instance.saveFlag (divFlagNo [3], inputNums [3]);
				bgDiffs [21].transform.position = new Vector3 (201, 113, 0);

				StartCoroutine ("BoxAnim");

				// Counter 3 drives overlay pairs: value v shows 2v+10 and 2v+11 and hides the
				// previous pair, while 0 hides all of 12–19.
				switch (inputNums [3]) {
				case 0:
					for (int i = 12; i < 20; i++) {
						bgDiffs [i].SetActive (false);
					}
					break;
				case 1:
					bgDiffs [12].SetActive (true);
					bgDiffs [13].SetActive (true);
					break;
				case 2:
					bgDiffs [12].SetActive (false);
					bgDiffs [13].SetActive (false);
					bgDiffs [14].SetActive (true);
					bgDiffs [15].SetActive (true);
					break;
				case 3:
					bgDiffs [14].SetActive (false);
					bgDiffs [15].SetActive (false);
					bgDiffs [16].SetActive (true);
					bgDiffs [17].SetActive (true);
					break;
				case 4:
					bgDiffs [16].SetActive (false);
					bgDiffs [17].SetActive (false);
					bgDiffs [18].SetActive (true);
					bgDiffs [19].SetActive (true);
					break;
				}
				checkAns ();
			
			}
		}
	}

	private void gimmick6()
	{
		// Tap area 5 only opens comment 4.
		comController.openComArea (4);

	}


    private void checkAns()
	{
		int count = 0;
		for (int i = 0; i < inputNums.Length; i++) {
			if (inputNums [i] == ansNums [i]) {
				count ++;
			}
		}
			

		// All four counters match: save the solved flag, consume item 0, play the drum after 0.5 s
		// via StartDelay, hide overlay 20 and disable every tap area. checkingAns is left true.
		if (count == 4) {

			placeFlagNo =1;
			FlagController.Instance.saveFlag(placeNo,placeFlagNo);

			GameObject.Find ("ItemBoxes").GetComponent<ItemController> ().itemUse (0);

			StartCoroutine ("StartDelay",0.5f);
			bgDiffs [20].SetActive(false);

			for (var i = 0; i < tapAreas.Length; i++) {
				tapAreas [i].SetActive (false);
			}
		} else {
			// Not solved yet, so the next tap is accepted immediately, even while the animation
			// may still be playing.
			checkingAns = false;
		}
	}

    //アニメーション
    IEnumerator BoxAnim()
    {
		SoundController.Instance.PlaySE("water-drop3");
        // The index starts at 0 but is incremented before each draw, so frames 1 to 9 are shown,
        // one per interval. After the tenth wait the index reaches 10, and with isLoop false the
        // loop ends, leaving frame 9 on the renderer.
        currentClip = 0;

        while (true)
        {
            yield return new WaitForSeconds(aniInterval);

            currentClip++;
            if (currentClip >= aniClip.Length)
            {
                if (isLoop)
                    currentClip = 0;
                else
                    break;
            }

            spriteRenderer.sprite = aniClip[currentClip];
        }

		// Runs once the frames end; StartPlace sets this to an empty lambda.
		if(onFinished != null)
		{
			onFinished();
		}

    }



	IEnumerator StartDelay(float _val)
	{
		// Delays the drum sound played on solving by _val seconds; checkAns passes 0.5.
		yield return new WaitForSeconds(_val);

		SoundController.Instance.PlaySE ("drum-japanese2");

	}

}
