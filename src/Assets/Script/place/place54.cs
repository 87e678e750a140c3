/*
 * Runs a room where repeated taps on one area raise a counter kept as this place's flag.
 * StartPlace loads the seven backgrounds place540 to place546 and the end letter sprite. It then
 * shows the background for the counter, or the letter when the counter is 7. gimmick1 raises and
 * saves the counter and updates dialog and background. When the counter reaches 8, it clears all
 * PlayerPrefs and loads the gameClear scene.
 */
using UnityEngine;

public class place54 : MonoBehaviour
{
    public int placeNo;
    //配置物オブジェクト
    public GameObject placeObjects;
    //背景画像
    private Sprite[] roombg= new Sprite[7];
    public GameObject background;
    //画像
    private Sprite bgDiffsImg;
    //反応エリア
    public GameObject[] tapAreas;
    //背景画像
    public GameObject[] bgDiffs;
    private int placeFlagNo;
    //移動先
    public GameObject leftMovePlaceNo;
    public GameObject centerMovePlaceNo;
    public GameObject rightMovePlaceNo;

    public TalkDlgController talkDlgController;
    #region 初期設定
    //初期設定
    public void InitialSetup(){
        placeObjects.SetActive(false);
    }
    #endregion
    #region 開始時処理
    //開始時処理
    public void StartPlace(){
        placeFlagNo=FlagController.Instance.flagNo[placeNo];
        //背景画像
        for(int i=0;i<roombg.Length;i++){
            string filename="roomBG/place54/place54"+i;
            roombg[i]=Resources.Load<Sprite>(filename);
        }
        // For example, a counter of 3 shows roombg[3]; 7 or more leaves the background empty, and
        // 7 also shows the letter below.
        if(placeFlagNo==0){
            background.GetComponent<SpriteRenderer>().sprite = roombg[0];
        }
        else if(placeFlagNo<7){
            background.GetComponent<SpriteRenderer>().sprite = roombg[placeFlagNo];
        }
        else{
            background.GetComponent<SpriteRenderer>().sprite = null;
        }
        bgDiffsImg = Resources.Load<Sprite>("ed/endLetter");
        bgDiffs[0].GetComponent<SpriteRenderer>().sprite = bgDiffsImg;
        placeObjects.SetActive(true);
        //移動ボタン設定
        GameObject.Find("MoveBtn").GetComponent<MoveBtnController>().SetLeftMovePlaceNo(leftMovePlaceNo);
        GameObject.Find("MoveBtn").GetComponent<MoveBtnController>().SetCenterMovePlaceNo(centerMovePlaceNo);
        GameObject.Find("MoveBtn").GetComponent<MoveBtnController>().SetRightMovePlaceNo(rightMovePlaceNo);
        tapAreas[0].SetActive(true);
        bgDiffs[0].SetActive(false);
        //フラグをみてオブジェクトを消す　手紙の処理
        if(placeFlagNo==7){
            bgDiffs[0].SetActive(true);
        }
    }
    #endregion
    #region 終了時処理
    //終了時処理
    public void EndPlace(){
        placeObjects.SetActive(false);
        background.GetComponent<SpriteRenderer>().sprite=null;
        for(int i=0;i<roombg.Length;i++){
            Resources.UnloadAsset(roombg[i]);
        }
        bgDiffs[0].GetComponent<SpriteRenderer>().sprite=null;
        Resources.UnloadAsset(bgDiffsImg); 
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
    //ギミック1 本棚のクリックでうおおなる
    private void gimmick1(){
        // The new value is saved first. Going from 4 to 5 opens talk entry 15 and shows roombg[5];
        // 5 to 6 shows roombg[6] with no dialog; 6 to 7 empties the background and shows the
        // letter.
        placeFlagNo++;
        FlagController.Instance.saveFlag(placeNo,placeFlagNo);
        //セリフを出そう
        if(placeFlagNo<6){
            talkDlgController.openTalkArea(10+placeFlagNo);
        }
        if(placeFlagNo<7){
            background.GetComponent<SpriteRenderer>().sprite = roombg[placeFlagNo];
        }
        //手紙
        if(placeFlagNo==7){
            //オブジェ有効に
            bgDiffs[0].SetActive(true);
            //背景は消す
            background.GetComponent<SpriteRenderer>().sprite = null;
        }
        // Reaching 8 deletes all PlayerPrefs data, then loads the gameClear scene by name.
        if(placeFlagNo==8){
            //フラグ削除
            PlayerPrefs.DeleteAll();
            //エンドロールに飛ぶ
            UnityEngine.SceneManagement.SceneManager.LoadScene("gameClear");
        }
    }

    #endregion
}
