/*
 * Shows one place whose diff sprites reflect flags 81-86 and flag 28, and plays a one-time box
 * animation when the place's own flag is 1 and flag 96 is still 0. StartPlace loads the
 * background, 28 diff sprites and 11 frames, picks sprites from the flags and then sets
 * visibility. BoxAnim steps the frames on bgDiffs[10] and finishes by calling onFinished, which
 * sets flag 96, unloads the frames and re-enables the move buttons. Taps go through doGimmick to
 * gimmick1-3, which change place or open comment 13, and EndPlace unloads everything loaded.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class place27:MonoBehaviour{
    //インタラクション外箱スクリプト
    public MainUIManager mainUIManager;
    //タップスクリプト
    public int placeNo;
    public GameObject placeObjects;
    Sprite roombg;
    public GameObject background;
    //タップできるオブジェクト
    public GameObject[] tapAreas;
    Sprite[] bgDiffsImg = new Sprite[28];
    //違いを表示するオブジェクト
    public GameObject[] bgDiffs;
    //移動できるオブジェクト
    public GameObject leftMovePlaceNo;
    public GameObject centerMovePlaceNo; 
    public GameObject rightMovePlaceNo; 
    //個別ギミック用変数
    public CommentController comController;
    int placeFlagNo;
    int divFlagNo2=96;
    /// <summary>
    /// Each of these six flags chooses one of four sprites for the bgDiffs entry at the same index.
    /// </summary>
    int[] divFlagNo = new int[]{81,82,83,84,85,86};
	//6→27アニメーション
    Sprite[] aniClip = new Sprite[11];
    private bool isLoop = false;

    public OnFinished onFinished;

    const float aniInterval = 0.145f;
    SpriteRenderer spriteRenderer;
    int currentClip;
	//完了時の破棄 デフォルトはtrue
	private bool destroyOnFinished = true;
	
	//初期化処理
	public void InitialSetup(){
		placeObjects.SetActive(false);
	}
    //インタラクション開始処理
    public void StartPlace()
    {
        //インタラクションを起動したタイミングでフラグ情報をインスタンスに入れる
        placeFlagNo = FlagController.Instance.flagNo[placeNo];
		
		roombg = Resources.Load<Sprite>("roomBG/place27/place27");
		background.GetComponent<SpriteRenderer>().sprite = roombg;
		
		for(int i =0; i<bgDiffsImg.Length; i++){
			string assetName = "roomBG/place27/place27diff"+i;
			bgDiffsImg[i] = Resources.Load<Sprite>(assetName);
		}
		
		for(int i = 0; i<divFlagNo.Length; i++){
			// The sprite index is the flag value + 4*i, so each value must stay within 0..3; e.g.
			// flag 83 (i=2) at 1 picks diff9.
			bgDiffs[i].GetComponent<SpriteRenderer>().sprite = bgDiffsImg[FlagController.Instance.flagNo[divFlagNo[i]]+i*4];
		}
		
		bgDiffs[6].GetComponent<SpriteRenderer>().sprite = bgDiffsImg[24];
		bgDiffs[7].GetComponent<SpriteRenderer>().sprite = bgDiffsImg[25];
		bgDiffs[8].GetComponent<SpriteRenderer>().sprite = bgDiffsImg[26];
		bgDiffs[9].GetComponent<SpriteRenderer>().sprite = bgDiffsImg[27];
		
		//ここから箱アニメーション
		spriteRenderer = bgDiffs[10].GetComponent<SpriteRenderer>();
        spriteRenderer.sprite = null;

        for (int i = 0; i < aniClip.Length; i++)
        {
            string assetName = "aniFile/kamidana/place27ani" + i;
            aniClip[i] = Resources.Load<Sprite>(assetName);
        }

        spriteRenderer.sprite = aniClip[0];
		
        // Finish.
        if (destroyOnFinished)
        {
            // Runs after BoxAnim passes the last frame. It sets flag 96 so the animation is not
            // replayed, frees the frames, hides bgDiffs[7], and restores the tap area and move
            // buttons that were disabled for the animation.
            onFinished = delegate ()
            {
                FlagController.Instance.saveFlag(divFlagNo2,1); //フラグ変更 アニメーション終了	
                spriteRenderer.sprite = null;
                for (int i = 0; i < aniClip.Length; i++)
                {
                    Resources.UnloadAsset(aniClip[i]);
                }
                Resources.UnloadUnusedAssets();
                bgDiffs[7].SetActive(false);
                tapAreas[0].SetActive(true); 
                for(int i = 0; i<mainUIManager.moveBtns.Length; i++){
                    mainUIManager.moveBtns[i].enabled = true;
                }
            };
        }

		
		//ここまで箱アニメーション		
        //インタラクション起動
        placeObjects.SetActive(true);
        //こちらから移動時の指定した移動先番号設定
        GameObject.Find("MoveBtn").GetComponent<MoveBtnController>().SetLeftMovePlaceNo(leftMovePlaceNo);
        GameObject.Find("MoveBtn").GetComponent<MoveBtnController>().SetCenterMovePlaceNo(centerMovePlaceNo);
        GameObject.Find("MoveBtn").GetComponent<MoveBtnController>().SetRightMovePlaceNo(rightMovePlaceNo);
		
        tapAreas[0].SetActive(true); //オクリビトタップ 常時表示
        tapAreas[1].SetActive(false);
        tapAreas[2].SetActive(false);

        //違い画像の一括表示
		for(int i = 0; i<bgDiffs.Length; i++){
             bgDiffs[i].SetActive(true);  
		}		
        bgDiffs[10].SetActive(false); //6画像 非表示
        //フラグで場所の状態を振り分ける処理ここから
        if (FlagController.Instance.flagNo[28]==1)
        {
            //ここからアニメーション終了時処理
            bgDiffs[6].SetActive(false);
            bgDiffs[7].SetActive(true);
            bgDiffs[8].SetActive(false);
            bgDiffs[9].SetActive(false);
            //ここまで
        }
        
        if (placeFlagNo == 1)
        {
            //ここからアニメーション終了時処理
            bgDiffs[7].SetActive(false);
            //ここまで
        }


        // On entry in state 1 before flag 96 is set, the move buttons are disabled, so the place
        // cannot be left until onFinished re-enables them.
        if (placeFlagNo == 1 && FlagController.Instance.flagNo[divFlagNo2] == 0)
        { //6番画像 箱 アニメ処理制御
            bgDiffs[10].SetActive(true);//6番画像 箱 表示
            tapAreas[0].SetActive(false); //報酬未獲得オクリビトタップ 制御  flag0→2
            StartCoroutine("BoxAnim");
            for(int i = 0; i<mainUIManager.moveBtns.Length; i++){
                mainUIManager.moveBtns[i].enabled = false;
            }
        }

        // Tap areas 1 and 2 are reachable only in state 0.
        if (placeFlagNo == 0)
        {//5番画像 カミダナタップ会話終了後

            tapAreas[1].SetActive(true); 
            tapAreas[2].SetActive(true);     
        }
    }
    //インタラクション終了処理
	public void EndPlace(){
        placeObjects.SetActive(false);//終了時は自身を見えなくする
		background.GetComponent<SpriteRenderer>().sprite = null;
		Resources.UnloadAsset(roombg);
		for(int i=0; i< bgDiffs.Length; i++){
			bgDiffs[i].GetComponent<SpriteRenderer>().sprite = null;
		}
		for(int i =0; i<bgDiffsImg.Length; i++){
			Resources.UnloadAsset(bgDiffsImg[i]);
		}
        for (int i = 0; i < aniClip.Length; i++)
        {
            Resources.UnloadAsset(aniClip[i]);
        }
		Resources.UnloadUnusedAssets();
	}
    //ギミック処理
	public void doGimmick(GameObject _obj){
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

    private void gimmick1()
    { //6/27番画像へ
        // State 0 with flag 28 at 0 goes to place 28, and state 1 goes to place 46; other
        // combinations do nothing.
        if (placeFlagNo == 0 && FlagController.Instance.flagNo[28]==0)
        {
            GameObject.Find("GamesceneController").GetComponent<GamesceneController>().MovePlace(28);
        }
        else if (placeFlagNo == 1)
        {
            //6-2→28番→6-3へ
            GameObject.Find("GamesceneController").GetComponent<GamesceneController>().MovePlace(46);
        }

    }
    private void gimmick2()
    { //6-11選択肢3と6-15分岐
        // Until flag 28 is set, both this and gimmick3 open comment 13. After that, gimmick2 goes
        // to place 29 and gimmick3 to place 30.
        if (FlagController.Instance.flagNo[28]==0)
        {
            comController.openComArea(13);
        }
        else
        {
            GameObject.Find("GamesceneController").GetComponent<GamesceneController>().MovePlace(29);
        }
       
    }
    private void gimmick3()
    {
        if (FlagController.Instance.flagNo[28] == 0)
        {
            comController.openComArea(13); //6-11選択肢2
        }
        else
        {
            GameObject.Find("GamesceneController").GetComponent<GamesceneController>().MovePlace(30);
        }
    }




    private IEnumerator BoxAnim()
    {

        // Each pass waits 0.145 s, frame 0 holds an extra 1 s, and frame 7 holds an extra 0.6 s
        // with a sound. In total 11 × 0.145 + 1.6 ≈ 3.2 s pass before onFinished runs.
        currentClip = 0;

        while (true)
        {
            yield return new WaitForSeconds(aniInterval);

            if (currentClip == 0)
            {//アニメ開始時のヒマ時間設定          
                yield return new WaitForSeconds(1);
            }
            if (currentClip == 7)
            {
                SoundController.Instance.PlaySE("drum-japanese2");
                yield return new WaitForSeconds(0.6f);
            }




            currentClip += 1;

            // isLoop is false, so reaching index 11 ends the loop instead of reading past the
            // array.
            if (currentClip >= aniClip.Length)
            {
                // last frame
                if (isLoop)
                {
                    currentClip = 0;
                }
                else
                {
                    break;
                }
            }
            spriteRenderer.sprite = aniClip[currentClip];


        }

        if (onFinished != null)
        {
            onFinished();
        }
    }



    /// <summary>
    /// Type of the handler BoxAnim calls when it finishes.
    /// </summary>
    public delegate void OnFinished();
}
