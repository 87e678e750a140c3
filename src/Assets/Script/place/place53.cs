/*
 * Plays an 11-frame ending animation, then settles on a still background where a tap opens a
 * comment. StartPlace loads ed0 to ed10 into aniClip, installs onFinished and starts the BoxAnim
 * coroutine, which changes the overlay sprite every 0.145 s. When the frames run out, onFinished
 * unloads them, loads the place53 background and hides the overlay. EndPlace empties the renderers
 * and unloads the frames and whatever background roombg holds.
 */
using UnityEngine;

public class place53 : MonoBehaviour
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

    public CommentController comController;
    /// <summary>
    /// This is never assigned in this class, so it stays false and the animation plays once.
    /// </summary>
    private bool isLoop;//ループ判定
    public OnFinished onFinished; //OnFinishedの中身をプロパティに入れてあげると処理実行された時にやりたい処理が出来る

    private SpriteRenderer spriteRenderer;   //スプライト・レンダラー
    private int currentClip;                 //現在のクリップ
    private Sprite[] aniClip = new Sprite[11];
    private float aniInterval = 0.145f;      //アニメーションの間隔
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
        //エンドロール
        //差分
        spriteRenderer = bgDiffs[0].GetComponent<SpriteRenderer>(); //スプライト・レンダラを取得（Imageコンポーネントの取得も可能）
        // StartPlace loads no background itself; roombg is set only by onFinished after the last
        // frame.
        spriteRenderer.sprite = null; //最初は指定のスプライト画像を設定しない
        for (int i = 0; i < aniClip.Length; i++){            //指定した数の画像の確保
            string filename="aniFile/ed/ed"+i;
            aniClip[i] = Resources.Load<Sprite>(filename);        //指定した名前のファイルを読み込んで配列に入れる
        }
        if (destroyOnFinished){ //指定ファイル数回したらレソースの破棄
            // Unloads every frame, then shows the still background and hides the animation
            // overlay, so the room ends on one image.
            onFinished = delegate(){
                spriteRenderer.sprite = null;
                for(int i=0;i<aniClip.Length;i++){
                    Resources.UnloadAsset(aniClip[i]);
                }
                Resources.UnloadUnusedAssets();
                roombg = Resources.Load<Sprite>("roomBG/place53/place53");
                background.GetComponent<SpriteRenderer>().sprite = roombg;
                bgDiffs[0].SetActive(false);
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
        // Opens comment entry 17 through the CommentController held in comController.
        comController.openComArea(17);
    }
    #endregion
    /// <summary>
    /// Each pass waits 0.145 s, then advances and shows the next frame, so aniClip[1] appears
    /// first. At clip 6 an extra 1.5 s wait and a sound come before frame 7. Frame 10 is last: the
    /// next pass reaches 11, leaves the loop and calls onFinished. That takes about 11 × 0.145 +
    /// 1.5 = 3.095 s in all.
    /// </summary>
    private System.Collections.IEnumerator BoxAnim(){
        currentClip = 0;                     //現在のクリップを0にリセット
        while(true){
            yield return new WaitForSeconds(aniInterval);//指定間隔待ち
            if(currentClip==6){
                yield return new WaitForSeconds(1.5f);
                SoundController.Instance.PlaySE("magic-cure4");
            }
            currentClip++;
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
