/*
 * Plays a one-shot 53-frame animation, then leaves the room by itself. StartPlace loads the
 * background and frames place52ani0 to place52ani52 and sets onFinished. It then shows the overlay
 * and starts the BoxAnim coroutine. BoxAnim steps the overlay sprite through the frames, plays
 * sounds at set frames and calls onFinished after the last frame. onFinished unloads the frames,
 * keeps frame 52 on screen and moves to place 53 or place 1 depending on flag 93.
 */
using UnityEngine;

public class place52 : MonoBehaviour
{
    public int placeNo;
    public delegate void OnFinished(); //ディレリゲート（他メソッドに引き継ぎたい引数の型を定義できる）
    //配置物オブジェクト
    public GameObject placeObjects;
    //背景画像
    private Sprite roombg;
    public GameObject background;
    //反応エリア
    public GameObject[] tapAreas;
    //背景画像
    public GameObject[] bgDiffs;
    //移動先
    public GameObject leftMovePlaceNo;
    public GameObject centerMovePlaceNo;
    public GameObject rightMovePlaceNo;
    /// <summary>
    /// This is never assigned in this class, so it stays false and BoxAnim plays the frames once.
    /// </summary>
    private bool isLoop;//ループ判定
    public OnFinished onFinished; //OnFinishedの中身をプロパティに入れてあげると処理実行された時にやりたい処理が出来る

    private SpriteRenderer spriteRenderer;   //スプライト・レンダラー
    private int currentClip;                 //現在のクリップ
    private int divFlagNo=93;
    /// <summary>
    /// This is a frame cache; its length of 53 sets how many files StartPlace loads and where
    /// BoxAnim stops.
    /// </summary>
    private Sprite[] aniClip = new Sprite[53];
    private float aniInterval = 0.055f;      //アニメーションの間隔
    private float aniInterval2 = 0.125f;      //アニメーションの間隔
    private bool destroyOnFinished = true;   //終わった時リソースを破棄するか
    #region 初期設定
    //初期設定
    public void InitialSetup(){
        placeObjects.SetActive(false);
    }
    #endregion
    #region 開始時処理
    //開始時処理
    public void StartPlace(){
        roombg = Resources.Load<Sprite>("roomBG/place52/place52");
        background.GetComponent<SpriteRenderer>().sprite = roombg;
        //差分
        spriteRenderer = bgDiffs[0].GetComponent<SpriteRenderer>(); //スプライト・レンダラを取得（Imageコンポーネントの取得も可能）
        spriteRenderer.sprite = null; //最初は指定のスプライト画像を設定しない
        for (int i = 0; i < aniClip.Length; i++){            //指定した数の画像の確保
            string filename="aniFile/tengu1/place52ani"+i;
            aniClip[i] = Resources.Load<Sprite>(filename);        //指定した名前のファイルを読み込んで配列に入れる
        }
        // destroyOnFinished is always true here, so each StartPlace installs this handler and
        // replaces any handler set before.
        if (destroyOnFinished){ //指定ファイル数回したらレソースの破棄
            onFinished = delegate(){
                spriteRenderer.sprite = null;
                for(int i=0;i<aniClip.Length;i++){
                    Resources.UnloadAsset(aniClip[i]);
                }
                Resources.UnloadUnusedAssets();
                // After every frame is unloaded, only the last frame is loaded again into slot 0,
                // so it stays visible while the move is requested.
                aniClip[0] = Resources.Load<Sprite>("aniFile/tengu1/place52ani52");
                spriteRenderer.sprite = aniClip[0];
                //フラグ判定
                if(FlagController.Instance.flagNo[divFlagNo] == 1 ){
                  GameObject.Find("GamesceneController").GetComponent<GamesceneController>().MovePlace(53);
                }
                else{
                  GameObject.Find("GamesceneController").GetComponent<GamesceneController>().MovePlace(1);
                }
            };
        }
        placeObjects.SetActive(true);
        //移動ボタン設定
        GameObject.Find("MoveBtn").GetComponent<MoveBtnController>().SetLeftMovePlaceNo(leftMovePlaceNo);
        GameObject.Find("MoveBtn").GetComponent<MoveBtnController>().SetCenterMovePlaceNo(centerMovePlaceNo);
        GameObject.Find("MoveBtn").GetComponent<MoveBtnController>().SetRightMovePlaceNo(rightMovePlaceNo);
        bgDiffs[0].SetActive(true);
        StartCoroutine("BoxAnim");
    }
    #endregion
    #region 終了時処理
    //終了時処理
    public void EndPlace(){
        placeObjects.SetActive(false);
        background.GetComponent<SpriteRenderer>().sprite=null;
        Resources.UnloadAsset(roombg);
        bgDiffs[0].GetComponent<SpriteRenderer>().sprite=null;
        for(int i=0;i<aniClip.Length;i++){
            Resources.UnloadAsset(aniClip[i]);
        }
        Resources.UnloadUnusedAssets();
    }
    #endregion
    #region 初期処理
    //ギミック追加、同じオブジェクトはこの場所で
    public void doGimmick(GameObject _obj){
        int goNum_=-1;
        //反応エリアにタップした対象コイツかチェック
        for(var i=0;i<tapAreas.Length;i++){
            if(tapAreas[i].name ==_obj.name){
                goNum_=i;
            }
        }
        if(goNum_!=-1){
            switch(goNum_){
                case 0:
                    gimmick1();
                    break;
            }            
        }
        else{
        }
    }
    #endregion
    #region ギミック
    //ギミック1 
    private void gimmick1(){
    }
    #endregion
    private System.Collections.IEnumerator BoxAnim(){
        // Each pass waits first, then advances currentClip and shows that frame. Passes for clips
        // 0 to 17 wait 0.055 s and later ones wait 0.125 s. Clip 0 adds 0.3 s, so the first frame
        // shown is aniClip[1] after about 0.355 s. Clip 14 adds a 0.5 s hold after its sound.
        currentClip = 0;                     //現在のクリップを0にリセット
        while(true){
            if(currentClip < 18){
                yield return new WaitForSeconds(aniInterval);//指定間隔待ち
            }
            else{
                yield return new WaitForSeconds(aniInterval2);//指定間隔待ち
            }
            // Sound checks use currentClip before the increment, so the clip 12 sound plays just
            // before frame 13 appears.
            if(currentClip == 0){
                yield return new WaitForSeconds(0.3f); //一旦アニメ無
                SoundController.Instance.PlaySE("futon-dive1");
            }
            if(currentClip==14){
                SoundController.Instance.PlaySE("monster-footstep1");
                yield return new WaitForSeconds(0.5f); //一旦アニメ無
            }
            if(currentClip==12){
                SoundController.Instance.PlaySE("magic-quake1");
            }
            if(currentClip==41){
                SoundController.Instance.PlaySE("wing1");
            }
            currentClip++;
            // With 53 clips, frame 52 is shown when currentClip reaches 52; the next pass makes it
            // 53 and, with isLoop false, leaves the loop.
            if(currentClip >= aniClip.Length){ //クリップ数が上限を超える時
                if(isLoop == true){                //ループyesだったら
                    currentClip = 0;               //現在のクリップを0にもどす
                }else{                             //ループnoだったら
                    break;                         //ループ処理を抜ける
                }
            }
            spriteRenderer.sprite = aniClip[currentClip]; //スプライトにクリップを順に設定する
        }
        if(onFinished != null){ //メソッドが空じゃなかったら
            onFinished();      //処理した時にやりたい処理
        }
    }
}
