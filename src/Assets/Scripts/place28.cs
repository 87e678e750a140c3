/*
 * Handles one place where using item 24 plays an eight-frame animation and then moves to place 27.
 * StartPlace loads the background and frames for bgDiffs[0], installs onFinished, and shows the
 * tap area only in state 0. gimmick1 saves state 1 before starting BoxAnim, so the item is used
 * once and later visits show no tap area. BoxAnim then steps the frames and calls onFinished,
 * which frees them, keeps the last frame on screen and calls MovePlace(27) after 0.5 s. EndPlace
 * clears and unloads the loaded sprites.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class place28:MonoBehaviour{
    //タップスクリプト
    public int placeNo;
    public GameObject placeObjects;
    Sprite roombg;
    public GameObject background;
    //タップできるオブジェクト
    public GameObject[] tapAreas;
    //違いを表示するオブジェクト
    public GameObject[] bgDiffs;
    //移動できるオブジェクト
    public GameObject leftMovePlaceNo;
    public GameObject centerMovePlaceNo; 
    public GameObject rightMovePlaceNo; 
    //個別ギミック用変数
    int placeFlagNo;
    //28→8-2アニメーション
    Sprite[] aniClip = new Sprite[8];
    private bool isLoop = false;

    public OnFinished onFinished;

    /// <summary>
    /// Seconds between frames. With the extra 1.1 s on frame 0, the eight frames take about 8 ×
    /// 0.065 + 1.1 ≈ 1.6 s.
    /// </summary>
    const float aniInterval = 0.065f;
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
		
		roombg = Resources.Load<Sprite>("roomBG/place28/place28");
		background.GetComponent<SpriteRenderer>().sprite = roombg;
		
		spriteRenderer = bgDiffs[0].GetComponent<SpriteRenderer>();
        spriteRenderer.sprite = null;

        for (int i = 0; i < aniClip.Length; i++)
        {
            string assetName = "aniFile/sonaedai/place28ani" + i;
            aniClip[i] = Resources.Load<Sprite>(assetName);
        }
		
        // Finish.
        if (destroyOnFinished)
        {
            // Frees all frames, then reloads only place28ani7 into aniClip[0] so the final pose
            // stays visible until the move. EndPlace later unloads it with the rest of aniClip.
            onFinished = delegate ()
            {
                spriteRenderer.sprite = null;
                for (int i = 0; i < aniClip.Length; i++)
                {
                    Resources.UnloadAsset(aniClip[i]);
                }
                Resources.UnloadUnusedAssets();
                aniClip[0] = Resources.Load<Sprite>("aniFile/sonaedai/place28ani7");
                spriteRenderer.sprite = aniClip[0];
                StartCoroutine("StartDelay2",0.5f);
            };
        }
        
        // Set before bgDiffs[0] is shown, so the animation starts from frame 0 when gimmick1
        // activates it.
        spriteRenderer.sprite = aniClip[0];
		
        //インタラクション起動
        placeObjects.SetActive(true);
        //こちらから移動時の指定した移動先番号設定
        GameObject.Find("MoveBtn").GetComponent<MoveBtnController>().SetLeftMovePlaceNo(leftMovePlaceNo);
        GameObject.Find("MoveBtn").GetComponent<MoveBtnController>().SetCenterMovePlaceNo(centerMovePlaceNo);
        GameObject.Find("MoveBtn").GetComponent<MoveBtnController>().SetRightMovePlaceNo(rightMovePlaceNo);
		bgDiffs[0].SetActive(false);
		
        tapAreas[0].SetActive(false);
		
        // The tap area appears only while item 24 has not been used here.
        if (placeFlagNo == 0)
        {//5番画像 カミダナタップ会話終了後
            tapAreas[0].SetActive(true);
        }
    }
    //インタラクション終了処理
	public void EndPlace(){
        placeObjects.SetActive(false);//終了時は自身を見えなくする
		background.GetComponent<SpriteRenderer>().sprite = null;
		Resources.UnloadAsset(roombg);
		bgDiffs[0].GetComponent<SpriteRenderer>().sprite = null;

        for (int i = 0; i < aniClip.Length; i++)
        {
            Resources.UnloadAsset(aniClip[i]);
        }
        
		Resources.UnloadUnusedAssets();
	}
    //ギミック処理
	public void doGimmick(GameObject _obj){
        // Only tap area 0 has a handler; the tap area is matched by name.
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
            }
        }
	}
    //個別ギミック
    private void gimmick1()
    {
        // Acts only in state 0 with item 24 selected. The new state is saved first, so leaving
        // during the animation does not bring the tap area back.
        if (placeFlagNo == 0 && GameObject.Find("ItemBoxes").GetComponent<ItemController>().selectedItemNo == 24)
        {
            placeFlagNo = 1;
            FlagController.Instance.saveFlag(placeNo, placeFlagNo);
            GameObject.Find("ItemBoxes").GetComponent<ItemController>().itemUse(24);
            tapAreas[0].SetActive(false);
            bgDiffs[0].SetActive(true);

            StartCoroutine("BoxAnim");
        }
    }
    

    private IEnumerator BoxAnim()
    {
        SoundController.Instance.PlaySE("shoulder-touch1");

        currentClip = 0;
        
        while (true)
        {
            yield return new WaitForSeconds(aniInterval);

            if (currentClip == 0)
            {//アニメ開始時のヒマ時間設定          
                yield return new WaitForSeconds(1.1f);
            }
            currentClip += 1;

            // With isLoop false, index 8 ends the loop, so frames 1 to 7 are each shown once after
            // frame 0.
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

    private IEnumerator StartDelay2(float _val)
    {
        yield return new WaitForSeconds(_val);
        // Runs once the last frame has held for 0.5 s.
        GameObject.Find("GamesceneController").GetComponent<GamesceneController>().MovePlace(27);
    }

    public delegate void OnFinished();
}
