/*
 * Runs one place with a two-stage puzzle whose progress lives in FlagController. placeFlagNo is
 * read once in StartPlace and written back when it advances, and flags 60 and 61 record which
 * item, 1 or 2, sits in each of two holders. StartPlace rebuilds every sprite and visibility from
 * those flags, doGimmick routes taps to gimmick1-3, and EndPlace blanks and unloads what
 * StartPlace loaded. Putting item 1 in the first holder and item 2 in the second raises the place
 * to state 2. In state 2 the same two taps enter a five-step code that checkAns compares; a match
 * sets state 3.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class place26:MonoBehaviour{
    //タップスクリプト
    public int placeNo;
    public GameObject placeObjects;
    Sprite roombg;
    public GameObject background;
    //タップできるオブジェクト
    public GameObject[] tapAreas;
    /// <summary>
    /// Holds place26diff0 to place26diff16, loaded in StartPlace and indexed directly by number
    /// everywhere else, so the 17 entries must line up with those asset names.
    /// </summary>
    Sprite[] bgDiffsImg = new Sprite[17];
    //違いを表示するオブジェクト
    public GameObject[] bgDiffs;
    //移動できるオブジェクト
    public GameObject leftMovePlaceNo;
    public GameObject centerMovePlaceNo; 
    public GameObject rightMovePlaceNo; 
    //個別ギミック用変数
    public CommentController comController;
    public TalkDlgController talkDlgController;
    /// <summary>
    /// Local copy of this place's progress. It stays 0 until the pre-placed item 2 is taken from
    /// the first holder (then 1), becomes 2 when both holders are filled correctly and 3 once the
    /// code is solved.
    /// </summary>
    int placeFlagNo;
    /// <summary>
    /// Flag slots for the first and second holders; each stores 0 when empty, otherwise the item
    /// number (1 or 2) placed in it.
    /// </summary>
    int divFlagNo=60;
    int divFlagNo2=61;
	//暗号鍵用
	int[] inputNums = new int[5];
	int inputCnt;
	int[] ansNums = new int[]{1,2,2,1,2};
	/// <summary>
	/// Set for 0.2 s after each code tap until StartDelay clears it, so taps during the flash are
	/// ignored.
	/// </summary>
	bool checkingAns;
	
	//初期化処理
	public void InitialSetup(){
		placeObjects.SetActive(false);
	}
    //インタラクション開始処理
	public void StartPlace(){
        //インタラクションを起動したタイミングでフラグ情報をインスタンスに入れる
        placeFlagNo = FlagController.Instance.flagNo[placeNo];
		//違い画像を一度読み込んでおく
		for(int i =0; i<bgDiffsImg.Length; i++){
			// A missing asset leaves that entry null, which later just shows nothing.
			string assetName = "roomBG/place26/place26diff"+i;
			bgDiffsImg[i] = Resources.Load<Sprite>(assetName);
		}
		//一瞬発光しない違い画像を書き換える
		bgDiffs[2].GetComponent<SpriteRenderer>().sprite = bgDiffsImg[5];
		for(int i =3; i<8; i++){
			bgDiffs[i].GetComponent<SpriteRenderer>().sprite = null;
		}
        //インタラクション起動
		placeObjects.SetActive(true);
        //こちらから移動時の指定した移動先番号設定
        GameObject.Find("MoveBtn").GetComponent<MoveBtnController>().SetLeftMovePlaceNo(leftMovePlaceNo);
        GameObject.Find("MoveBtn").GetComponent<MoveBtnController>().SetCenterMovePlaceNo(centerMovePlaceNo);
        GameObject.Find("MoveBtn").GetComponent<MoveBtnController>().SetRightMovePlaceNo(rightMovePlaceNo);
		//フラグで場所の状態を振り分ける処理ここから//////////////////////////
        if(placeFlagNo == 0){
			// On a visit in state 0 the first holder is refilled with item 2. Taking it moves the
			// state to 1, so later visits skip this.
			FlagController.Instance.saveFlag(divFlagNo,2);
		}

		// Any partly entered code is discarded on each visit.
		for(int i=0;i<inputNums.Length;i++){
			inputNums[i]=0;
		}
		inputCnt = 0;
		checkingAns = false;
		//背景絵の切り替え
        if(placeFlagNo < 2){
			//暗号鍵が得られていないとき
			roombg = Resources.Load<Sprite>("roomBG/place26/place26");
		}else{
			//暗号鍵が得られている場合
			roombg = Resources.Load<Sprite>("roomBG/place26/place26a");
		}
		background.GetComponent<SpriteRenderer>().sprite = roombg;
        //読み込まれている違い画像の割り当て
		//1枚目
		if(placeFlagNo < 2){
			// Holder sprites come from the flags: flag 60 value 1 shows diff2 and value 2 shows
			// diff0, and flag 61 value 1 shows diff1 and value 2 shows diff3. From state 2 on both
			// start blank, because gimmick1/2 then use these objects only for tap flashes.
			if( FlagController.Instance.flagNo[divFlagNo] == 1 ){
				bgDiffs[0].GetComponent<SpriteRenderer>().sprite = bgDiffsImg[2];
			}else if( FlagController.Instance.flagNo[divFlagNo] == 2 ){
				bgDiffs[0].GetComponent<SpriteRenderer>().sprite = bgDiffsImg[0];
			}else{
				bgDiffs[0].GetComponent<SpriteRenderer>().sprite = null;
			}
		}else{
			bgDiffs[0].GetComponent<SpriteRenderer>().sprite = null;
		}
		//2枚目
		if(placeFlagNo < 2){
			if( FlagController.Instance.flagNo[divFlagNo2] == 1 ){
				bgDiffs[1].GetComponent<SpriteRenderer>().sprite = bgDiffsImg[1];
			}else if( FlagController.Instance.flagNo[divFlagNo2] == 2 ){
				bgDiffs[1].GetComponent<SpriteRenderer>().sprite = bgDiffsImg[3];
			}else{
				bgDiffs[1].GetComponent<SpriteRenderer>().sprite = null;
			}
		}else{
			bgDiffs[1].GetComponent<SpriteRenderer>().sprite = null;
		}
		//暗号鍵のみ
		bgDiffs[2].GetComponent<SpriteRenderer>().sprite = bgDiffsImg[6];
		//暗号鍵入力
		for(int i=3;i<8;i++){
			bgDiffs[i].GetComponent<SpriteRenderer>().sprite = null;
		}
        //違い画像の表示・非表示切り替え
        bgDiffs[0].SetActive(false);
        bgDiffs[1].SetActive(false);
		bgDiffs[2].SetActive(false);
		bgDiffs[3].SetActive(true);
		bgDiffs[4].SetActive(true);
		bgDiffs[5].SetActive(true);
		bgDiffs[6].SetActive(true);
		bgDiffs[7].SetActive(true);
        //タップ可能オブジェの表示・非表示切り替え
        tapAreas[0].SetActive(true);
        tapAreas[1].SetActive(true);
        tapAreas[2].SetActive(true);
		//フラグで場所の状態を振り分ける処理ここまで//////////////////////////
        //第1エリアのオブジェクトの表示
        if(placeFlagNo < 3){
            bgDiffs[0].SetActive(true);
            bgDiffs[1].SetActive(true);
		}
        if(placeFlagNo < 3){
            bgDiffs[2].SetActive(true);
        }
        // Slot k shows diff(7+2k) for a 1 and diff(8+2k) for a 2, so the answer 1,2,2,1,2 gives
        // 7,10,12,13,16, the same sprites gimmick1 and gimmick2 draw.
        if(placeFlagNo == 3){
			bgDiffs[3].GetComponent<SpriteRenderer>().sprite = bgDiffsImg[7];
			bgDiffs[4].GetComponent<SpriteRenderer>().sprite = bgDiffsImg[10];
			bgDiffs[5].GetComponent<SpriteRenderer>().sprite = bgDiffsImg[12];
			bgDiffs[6].GetComponent<SpriteRenderer>().sprite = bgDiffsImg[13];
			bgDiffs[7].GetComponent<SpriteRenderer>().sprite = bgDiffsImg[16];
		}
		//フラグで場所の状態を振り分ける処理ここまで//////////////////////////
    }
    //インタラクション終了処理
	public void EndPlace(){
        placeObjects.SetActive(false);//終了時は自身を見えなくする
		background.GetComponent<SpriteRenderer>().sprite = null;
		// roombg is whichever background was loaded last, including place26a loaded by a gimmick.
		Resources.UnloadAsset(roombg);
		for(int i=0; i< bgDiffs.Length; i++){
			bgDiffs[i].GetComponent<SpriteRenderer>().sprite = null;
		}
		for(int i =0; i<bgDiffsImg.Length; i++){
			Resources.UnloadAsset(bgDiffsImg[i]);
		}
		Resources.UnloadUnusedAssets();
	}
    //ギミック処理
	public void doGimmick(GameObject _obj){
        // The last tap area whose name equals the tapped object's name wins; no match, or an index
        // above 2, does nothing.
        int targetNo = -1;
        for ( int i=0; i<tapAreas.Length; i++ ) {
            if ( tapAreas[i].name == _obj.name ) {
                targetNo = i;
            }
        }
        if ( targetNo != -1 ) {
            switch ( targetNo ) {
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
    //個別ギミック
    private void gimmick1(){
		//フラグで場所の状態を振り分ける処理ここから//////////////////////////
        if( placeFlagNo < 2 ){
            // With the holder empty and item 1 or 2 selected, the item is used and placed, and
            // flag 60 records which one.
            if( FlagController.Instance.flagNo[divFlagNo] == 0 && (GameObject.Find("ItemBoxes").GetComponent<ItemController>().selectedItemNo == 1 || GameObject.Find("ItemBoxes").GetComponent<ItemController>().selectedItemNo == 2) ){

				SoundController.Instance.PlaySE("key-in1");
                if(GameObject.Find("ItemBoxes").GetComponent<ItemController>().selectedItemNo == 1){
                    GameObject.Find("ItemBoxes").GetComponent<ItemController>().itemUse(1);
                    FlagController.Instance.saveFlag(divFlagNo,1);
				    bgDiffs[0].GetComponent<SpriteRenderer>().sprite = bgDiffsImg[2];
                }else if( GameObject.Find("ItemBoxes").GetComponent<ItemController>().selectedItemNo == 2 ){
                    GameObject.Find("ItemBoxes").GetComponent<ItemController>().itemUse(2);
                    FlagController.Instance.saveFlag(divFlagNo,2);
				    bgDiffs[0].GetComponent<SpriteRenderer>().sprite = bgDiffsImg[0];
                }
				// Item 1 in the first holder plus item 2 in the second moves the place to state 2,
				// swaps in the place26a background and blanks both holders. gimmick2 repeats this
				// check, so the two holders can be filled in either order.
				if(FlagController.Instance.flagNo[divFlagNo] == 1 && FlagController.Instance.flagNo[divFlagNo2] == 2){
					placeFlagNo = 2;
					FlagController.Instance.saveFlag(placeNo,placeFlagNo);
					
					roombg = Resources.Load<Sprite>("roomBG/place26/place26a");		
					background.GetComponent<SpriteRenderer>().sprite = roombg;
					
					bgDiffs[0].GetComponent<SpriteRenderer>().sprite = null;
					bgDiffs[1].GetComponent<SpriteRenderer>().sprite = null;
				}
            }else if( FlagController.Instance.flagNo[divFlagNo] == 1){
                if( GameObject.Find("ItemBoxes").GetComponent<ItemController>().itemGet(1) ){
                    FlagController.Instance.saveFlag(divFlagNo,0);
                    bgDiffs[0].GetComponent<SpriteRenderer>().sprite = null;
                }
            }else if( FlagController.Instance.flagNo[divFlagNo] == 2){
                if( GameObject.Find("ItemBoxes").GetComponent<ItemController>().itemGet(2) ){
                    FlagController.Instance.saveFlag(divFlagNo,0);
					// Taking the pre-placed item 2 moves state 0 to 1, so StartPlace stops
					// refilling the holder.
					if (placeFlagNo == 0){//フラグクリア処理
						placeFlagNo = 1;
						FlagController.Instance.saveFlag(placeNo, placeFlagNo);
					}
                    bgDiffs[0].GetComponent<SpriteRenderer>().sprite = null;
                }
            }
        }else if(placeFlagNo == 2 && !checkingAns){
			SoundController.Instance.PlaySE("shoulder-touch1");
			
			checkingAns = true;
			inputNums[inputCnt]=1;
			bgDiffs[inputCnt+3].GetComponent<SpriteRenderer>().sprite = bgDiffsImg[7+inputCnt*2];
			inputCnt++;
			
			// Short flash on the tapped holder; StartDelay clears it after 0.2 s along with
			// checkingAns.
			bgDiffs[0].GetComponent<SpriteRenderer>().sprite = bgDiffsImg[4];
			StartCoroutine("StartDelay",0.2f);
			
			if(inputCnt == 5){
				checkAns();
			}
        }
		//フラグで場所の状態を振り分ける処理ここまで//////////////////////////
	}
	
	private void gimmick2(){
		// Same flow as gimmick1 for the second holder, using flag 61 and the sprites diff1 and
		// diff3.
		if( placeFlagNo < 2 ){
            if( FlagController.Instance.flagNo[divFlagNo2] == 0 && (GameObject.Find("ItemBoxes").GetComponent<ItemController>().selectedItemNo == 1 || GameObject.Find("ItemBoxes").GetComponent<ItemController>().selectedItemNo == 2) ){
				
				SoundController.Instance.PlaySE("key-in1");
                if(GameObject.Find("ItemBoxes").GetComponent<ItemController>().selectedItemNo == 1){
                    GameObject.Find("ItemBoxes").GetComponent<ItemController>().itemUse(1);
                    FlagController.Instance.saveFlag(divFlagNo2,1);
				    bgDiffs[1].GetComponent<SpriteRenderer>().sprite = bgDiffsImg[1];
                }else if( GameObject.Find("ItemBoxes").GetComponent<ItemController>().selectedItemNo == 2 ){
                    GameObject.Find("ItemBoxes").GetComponent<ItemController>().itemUse(2);
                    FlagController.Instance.saveFlag(divFlagNo2,2);
				    bgDiffs[1].GetComponent<SpriteRenderer>().sprite = bgDiffsImg[3];
                }
				if(FlagController.Instance.flagNo[divFlagNo] == 1 && FlagController.Instance.flagNo[divFlagNo2] == 2){
					placeFlagNo = 2;
					FlagController.Instance.saveFlag(placeNo,placeFlagNo);
					
					roombg = Resources.Load<Sprite>("roomBG/place26/place26a");		
					background.GetComponent<SpriteRenderer>().sprite = roombg;
					
					bgDiffs[0].GetComponent<SpriteRenderer>().sprite = null;
					bgDiffs[1].GetComponent<SpriteRenderer>().sprite = null;
				}
            }else if( FlagController.Instance.flagNo[divFlagNo2] == 1){
                if( GameObject.Find("ItemBoxes").GetComponent<ItemController>().itemGet(1) ){
                    FlagController.Instance.saveFlag(divFlagNo2,0);
                    bgDiffs[1].GetComponent<SpriteRenderer>().sprite = null;
                }
            }else if( FlagController.Instance.flagNo[divFlagNo2] == 2){
                if( GameObject.Find("ItemBoxes").GetComponent<ItemController>().itemGet(2) ){
                    FlagController.Instance.saveFlag(divFlagNo2,0);
                    bgDiffs[1].GetComponent<SpriteRenderer>().sprite = null;
                }
            }
		}else if( placeFlagNo == 2 && !checkingAns ){
			SoundController.Instance.PlaySE("shoulder-touch1");
			
			checkingAns = true;
			inputNums[inputCnt]=2;
			bgDiffs[inputCnt+3].GetComponent<SpriteRenderer>().sprite = bgDiffsImg[8+inputCnt*2];
			inputCnt++;
			
			bgDiffs[1].GetComponent<SpriteRenderer>().sprite = bgDiffsImg[5];
			StartCoroutine("StartDelay",0.2f);
			
			if(inputCnt == 5){
				checkAns();
			}
			
		}else if( placeFlagNo == 3 ){
            talkDlgController.openTalkArea(7);
        }
	}
	
	private void gimmick3(){
        comController.openComArea(3);
	}
	
	/// <summary>
	/// Counts the positions where the input equals ansNums; only all five matching solves the code.
	/// </summary>
	private void checkAns(){
		int cnt=0;
		for(int i=0; i<inputNums.Length; i++){
			if(inputNums[i]==ansNums[i]){
				cnt++;
			}
		}
		if(cnt==5){
			placeFlagNo = 3;
			FlagController.Instance.saveFlag(placeNo,placeFlagNo);
			// Hides bgDiffs[2] and plays a sound after 0.35 s. The StartDelay started by the fifth
			// tap still clears the flash and checkingAns.
			bgDiffs[2].SetActive(false);
			StartCoroutine("StartDelay2",0.35f);
		}else{
			// A wrong code clears all five entries and their slot sprites, so entry restarts at
			// slot 0.
			inputCnt=0;
			for(int i=0; i<inputNums.Length; i++){
				inputNums[i]=0;
				bgDiffs[i+3].GetComponent<SpriteRenderer>().sprite = null;
			}
		}
	}
	
    private IEnumerator StartDelay(float _val){
        yield return new WaitForSeconds(_val);
			
        bgDiffs[0].GetComponent<SpriteRenderer>().sprite = null;
        bgDiffs[1].GetComponent<SpriteRenderer>().sprite = null;
		checkingAns = false;
    }
	
    private IEnumerator StartDelay2(float _val){
        yield return new WaitForSeconds(_val);
		
		SoundController.Instance.PlaySE("drum-japanese2");
    }
}
