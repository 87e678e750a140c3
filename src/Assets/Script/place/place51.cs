/*
 * Runs a room with a quilt the player can dive into, look at and cover again, plus a window exit.
 * StartPlace reads this place's flag. At 0 it shows the place51a background and tap area 0, and at
 * 1 it shows the plain background and window tap area 3. Taps on areas 1 and 2 swap with each
 * other and toggle the overlay without saving anything. EndPlace empties the renderers and unloads
 * the sprites held at that moment.
 */
using UnityEngine;

public class place51 : MonoBehaviour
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
        if(placeFlagNo==0){
            roombg = Resources.Load<Sprite>("roomBG/place51/place51a");
        }
        else{
            roombg = Resources.Load<Sprite>("roomBG/place51/place51");
        }
        background.GetComponent<SpriteRenderer>().sprite = roombg;
        bgDiffsImg = Resources.Load<Sprite>("roomBG/place51/place51diff0");
        bgDiffs[0].GetComponent<SpriteRenderer>().sprite = bgDiffsImg;
        placeObjects.SetActive(true);
        //移動ボタン設定
        GameObject.Find("MoveBtn").GetComponent<MoveBtnController>().SetLeftMovePlaceNo(leftMovePlaceNo);
        GameObject.Find("MoveBtn").GetComponent<MoveBtnController>().SetCenterMovePlaceNo(centerMovePlaceNo);
        GameObject.Find("MoveBtn").GetComponent<MoveBtnController>().SetRightMovePlaceNo(rightMovePlaceNo);

        // All four tap areas are reset before the flag checks; area 1 is always on, and a flag of
        // 2 or more turns on area 1 alone.
        bgDiffs[0].SetActive(false);
        tapAreas[0].SetActive(false);
        tapAreas[1].SetActive(true);
        tapAreas[2].SetActive(false);
        tapAreas[3].SetActive(false);
        //フラグ判定
        if(placeFlagNo==0){
            tapAreas[0].SetActive(true);
        }
        else if(placeFlagNo==1){
            tapAreas[3].SetActive(true);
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
                    //布団にもぐる
                    gimmick1();
                    break;
                case 1:
                    //布団見つめる
                    gimmick2();
                    break;
                case 2:
                    //布団をかけなおす
                    gimmick3();
                    break;
                case 3:
                    //窓
                    gimmick4();
                    break;
            }            
        }
        else{
        }
    }
    #endregion
    #region ギミック
    //ギミック1  【布団】クリック
    private void gimmick1(){
        // Saves 1 so the dive is remembered, swaps tap area 0 for window area 3, and loads the
        // plain background, matching what StartPlace picks for flag 1.
        placeFlagNo=1;
        FlagController.Instance.saveFlag(placeNo,placeFlagNo);
        tapAreas[0].SetActive(false);
        tapAreas[3].SetActive(true);
        SoundController.Instance.PlaySE("futon-dive1");
        roombg = Resources.Load<Sprite>("roomBG/place51/place51");
        background.GetComponent<SpriteRenderer>().sprite = roombg;
    }
    //ギミック2
    private void gimmick2(){
        // Shows the overlay and replaces tap area 1 with area 2, so only one of the pair is
        // active; gimmick3 reverses both steps. Nothing is saved, so StartPlace resets the pair on
        // the next visit.
        bgDiffs[0].SetActive(true);
        tapAreas[1].SetActive(false);
        tapAreas[2].SetActive(true);
    }
    //ギミック3
    private void gimmick3(){
        bgDiffs[0].SetActive(false);
        tapAreas[1].SetActive(true);
        tapAreas[2].SetActive(false);
    }
    //ギミック4
    private void gimmick4(){
        // Moves to place 15 through GamesceneController, which is found by name.
        GameObject.Find("GamesceneController").GetComponent<GamesceneController>().MovePlace(15);
    }
    #endregion
}
