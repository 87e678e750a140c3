/*
 * Shows a room with one overlay and tap area that stay until an item check succeeds. StartPlace
 * copies this place's own flag into placeFlagNo and picks the background by flag 92. It shows the
 * overlay only while both flags are 0. gimmick1 saves the change through saveFlag, so later visits
 * start with it hidden. EndPlace empties the renderers and unloads both sprites.
 */
using UnityEngine;

public class place50 : MonoBehaviour
{
    public int placeNo;
    //配置物オブジェクト
    public GameObject placeObjects;
    //背景画像
    private Sprite roombg;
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
    /// <summary>
    /// This is the index of the flag that picks the background variant and also keeps the overlay
    /// hidden once it is 1.
    /// </summary>
    private int divFlagNo = 92;
    #region 初期設定
    //初期設定
    public void InitialSetup(){
        placeObjects.SetActive(false);
    }
    #endregion
    #region 開始時処理
    //開始時処理
    public void StartPlace(){
        // placeFlagNo is read once here and changed by gimmick1, so it mirrors the saved flag only
        // while this room is open.
        placeFlagNo=FlagController.Instance.flagNo[placeNo];
        if(FlagController.Instance.flagNo[divFlagNo] == 1){
            roombg = Resources.Load<Sprite>("roomBG/place50/place50a");
        }
        else{
            roombg = Resources.Load<Sprite>("roomBG/place50/place50");
        }
        background.GetComponent<SpriteRenderer>().sprite = roombg;
        bgDiffsImg = Resources.Load<Sprite>("roomBG/place50/place50diff0");
        bgDiffs[0].GetComponent<SpriteRenderer>().sprite = bgDiffsImg;
        placeObjects.SetActive(true);
        //移動ボタン設定
        GameObject.Find("MoveBtn").GetComponent<MoveBtnController>().SetLeftMovePlaceNo(leftMovePlaceNo);
        GameObject.Find("MoveBtn").GetComponent<MoveBtnController>().SetCenterMovePlaceNo(centerMovePlaceNo);
        GameObject.Find("MoveBtn").GetComponent<MoveBtnController>().SetRightMovePlaceNo(rightMovePlaceNo);

        // Both objects start hidden and come on only when this place's flag and flag 92 are both
        // 0; for example, 0 and 0 shows them, while 1 and 0 or 0 and 1 keeps them hidden.
        bgDiffs[0].SetActive(false);
        tapAreas[0].SetActive(false);
                //フラグ判定
        if(placeFlagNo==0 && FlagController.Instance.flagNo[divFlagNo] == 0){
            bgDiffs[0].SetActive(true);
            tapAreas[0].SetActive(true);
        }
    }
    #endregion
    #region 終了時処理
    //終了時処理
    public void EndPlace(){
        placeObjects.SetActive(false);
        background.GetComponent<SpriteRenderer>().sprite=null;
        Resources.UnloadAsset(roombg);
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
    //ギミック1 「土偶」クリック
    private void gimmick1(){
        // Because of &&, itemGet(28) is called only while placeFlagNo is 0. Once it returns true,
        // the flag is saved as 1 and the overlay and tap area are hidden now and on later visits.
        if(placeFlagNo==0 && GameObject.Find("ItemBoxes").GetComponent<ItemController>().itemGet(28)){
            placeFlagNo=1;
            FlagController.Instance.saveFlag(placeNo,placeFlagNo);
            bgDiffs[0].SetActive(false);
            tapAreas[0].SetActive(false);
        }
    }
    #endregion
}
