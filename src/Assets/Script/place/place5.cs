/*
 * Builds one room from shared game flags and sends taps in it to other places. StartPlace reads
 * FlagController.Instance.flagNo to choose a background and eleven overlay sprites, shows or hides
 * the overlay objects, and passes the three move targets to the MoveBtn object. doGimmick maps a
 * tapped object to a tap area index and runs one of four handlers. Each handler may save a flag,
 * then asks GamesceneController to move to another place. EndPlace hides the room and unloads what
 * StartPlace loaded.
 */
using UnityEngine;

public class place5 : MonoBehaviour
{
    public int placeNo;
    //配置物オブジェクト
    public GameObject placeObjects;
    //背景画像
    private Sprite roombg;
    public GameObject background;
    //反応エリア
    public GameObject[] tapAreas;
    //背景画像
    public GameObject[] bgDiffs;
    //画像
    private Sprite[] bgDiffsImg= new Sprite[11];
    //画像変動判定
    private int divFlagNo = 102;
    private int divFlagNo2 = 104;
    //移動先
    public GameObject leftMovePlaceNo;
    public GameObject centerMovePlaceNo;
    public GameObject rightMovePlaceNo;
    #region 初期設定
    //初期設定
    public void InitialSetup(){
        placeObjects.SetActive(false);
    }
    #endregion
    #region 開始時処理
    //開始時処理
    public void StartPlace(){
        // Flag 32 at 0 gives the place5a background, and any other value gives the plain one.
        if(FlagController.Instance.flagNo[32]==0){
            roombg = Resources.Load<Sprite>("roomBG/place5/place5a");
        }
        else{
            roombg = Resources.Load<Sprite>("roomBG/place5/place5");
        }
        background.GetComponent<SpriteRenderer>().sprite = roombg;
        //差分
        for(int i=0;i<bgDiffsImg.Length;i++){
            string filename="roomBG/place5/place5diff"+i;
            bgDiffsImg[i] = Resources.Load<Sprite>(filename);
        }
        //壁紙の上
        if (FlagController.Instance.flagNo[26] == 3&&FlagController.Instance.flagNo[31]==0) {
            bgDiffs[0].GetComponent<SpriteRenderer>().sprite = bgDiffsImg[2];
        }
        else if (FlagController.Instance.flagNo[31] == 4){
            bgDiffs[0].GetComponent<SpriteRenderer>().sprite = bgDiffsImg[0];
        }
        else if (FlagController.Instance.flagNo[31] == 5){
            bgDiffs[0].GetComponent<SpriteRenderer>().sprite = bgDiffsImg[1];
        }
        else{
            bgDiffs[0].GetComponent<SpriteRenderer>().sprite =null;
        }
        //カーテン
        if(FlagController.Instance.flagNo[33] == 0){
            bgDiffs[1].GetComponent<SpriteRenderer>().sprite = bgDiffsImg[3];
        }
        else if(FlagController.Instance.flagNo[33] == 1){
            bgDiffs[1].GetComponent<SpriteRenderer>().sprite = bgDiffsImg[4];
        }
        else if(FlagController.Instance.flagNo[33] == 2){
            // With flag 33 at 2, the curtain overlay is emptied when flag 34 is 1 and shows diff5
            // otherwise.
            if(FlagController.Instance.flagNo[34]==1){ 
                bgDiffs[1].GetComponent<SpriteRenderer>().sprite =null;
            }
            else{
                bgDiffs[1].GetComponent<SpriteRenderer>().sprite = bgDiffsImg[5];
            }
        }
        //毛布
        bgDiffs[2].GetComponent<SpriteRenderer>().sprite = bgDiffsImg[6];
        //箪笥
        bgDiffs[3].GetComponent<SpriteRenderer>().sprite = bgDiffsImg[7];
        //ハンガーラック
        bgDiffs[4].GetComponent<SpriteRenderer>().sprite = bgDiffsImg[8];
        //本棚
        bgDiffs[5].GetComponent<SpriteRenderer>().sprite = bgDiffsImg[9];
        //ベッド下
        bgDiffs[6].GetComponent<SpriteRenderer>().sprite = bgDiffsImg[10];
        placeObjects.SetActive(true);
        //移動ボタン設定
        GameObject.Find("MoveBtn").GetComponent<MoveBtnController>().SetLeftMovePlaceNo(leftMovePlaceNo);
        GameObject.Find("MoveBtn").GetComponent<MoveBtnController>().SetCenterMovePlaceNo(centerMovePlaceNo);
        GameObject.Find("MoveBtn").GetComponent<MoveBtnController>().SetRightMovePlaceNo(rightMovePlaceNo);

        //オブジェクトを有効に
        bgDiffs[0].SetActive(true);
        bgDiffs[1].SetActive(true);
        bgDiffs[2].SetActive(false);
        bgDiffs[3].SetActive(false);
        bgDiffs[4].SetActive(false);
        bgDiffs[5].SetActive(false);
        bgDiffs[6].SetActive(false);
        tapAreas[0].SetActive(true);
        tapAreas[1].SetActive(true);
        tapAreas[2].SetActive(true);
        tapAreas[3].SetActive(true);
        //フラグ判定
        //フラグの数判定のオブジェクト有効判定
        //毛布
        if(FlagController.Instance.flagNo[26]<3 ){
            bgDiffs[2].SetActive(true);
        }
        //箪笥
        if(FlagController.Instance.flagNo[21]==0){
            bgDiffs[3].SetActive(true);
        }
        //ハンガーラック
        if(FlagController.Instance.flagNo[14]==0){
            bgDiffs[4].SetActive(true);
        }
        //本棚
        if(FlagController.Instance.flagNo[12]==0){
            bgDiffs[5].SetActive(true);
        }
        //ベッド下
        if(FlagController.Instance.flagNo[27]==0){
            bgDiffs[6].SetActive(true);
        }
    }
    #endregion
    #region 終了時処理
    //終了時処理
    public void EndPlace(){
        // Renderers are emptied before their sprites are unloaded so none still points at them;
        // UnloadUnusedAssets then frees anything left unreferenced.
        placeObjects.SetActive(false);
        background.GetComponent<SpriteRenderer>().sprite=null;
        Resources.UnloadAsset(roombg);
        for(int i=0;i<bgDiffs.Length;i++){
            bgDiffs[i].GetComponent<SpriteRenderer>().sprite=null;
        }
        for(int i=0;i<bgDiffsImg.Length;i++){
            Resources.UnloadAsset(bgDiffsImg[i]);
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
                case 1:
                    gimmick2();
                    break;
                case 2:
                    gimmick3();
                    break;
                case 3:
                    gimmick4();
                    break;
            }            
        }
        else{
        }
    }
    #endregion
    #region ギミック
    //ギミック1 箪笥
    private void gimmick1(){
        FlagController.Instance.saveFlag(divFlagNo2,1);
        GameObject.Find("GamesceneController").GetComponent<GamesceneController>().MovePlace(31);
    }
    //ギミック2 ハンガーラック
    private void gimmick2(){
        //時計を調べたか
        if(FlagController.Instance.flagNo[32]==1){
            GameObject.Find("GamesceneController").GetComponent<GamesceneController>().MovePlace(6);
        }
        else{
            GameObject.Find("GamesceneController").GetComponent<GamesceneController>().MovePlace(32);
        }
    }
    //ギミック3 本棚
    private void gimmick3(){
        // Flag 33 at 2 leads to place 34, and any other value leads to place 33.
        if(FlagController.Instance.flagNo[33] ==2){
            GameObject.Find("GamesceneController").GetComponent<GamesceneController>().MovePlace(34);
        }
        else{
            GameObject.Find("GamesceneController").GetComponent<GamesceneController>().MovePlace(33);
        }
    }    //ギミック4 ベット下
    private void gimmick4(){
        FlagController.Instance.saveFlag(divFlagNo,0);
        GameObject.Find("GamesceneController").GetComponent<GamesceneController>().MovePlace(35);
    }
    #endregion
}
