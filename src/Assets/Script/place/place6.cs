/*
 * Place 6's script shows its objects and background, points the move buttons at the places it is
 * given, and turns a tapped area into a gimmick call.
 */
using UnityEngine;

public class place6 : MonoBehaviour {

    /// <summary>
    /// Scenes.BuildPlace fills these public fields by name. The three move fields hold place
    /// objects, which MoveBtnController turns into indexes.
    /// </summary>
    public int placeNo; //順に設定
    public GameObject placeObjects;
    /// <summary>
    /// Kept so that EndPlace can unload the sprite StartPlace loaded.
    /// </summary>
    Sprite roombg;
    public GameObject background;
    public GameObject[] tapAreas;
    public GameObject leftMovePlaceNo;
    public GameObject centerMovePlaceNo;
    public GameObject rightMovePlaceNo;

    // Use this for initialization
    public void InitialSetup()
    {
        placeObjects.SetActive(false);
    }

    public void StartPlace()
    {
        //背景画像のセット
        roombg = Resources.Load<Sprite>("roomBG/place6/place6");
        background.GetComponent<SpriteRenderer>().sprite = roombg;

        placeObjects.SetActive(true);

        // A null target leaves that button as it was.
        GameObject.Find("MoveBtn").GetComponent<MoveBtnController>().SetLeftMovePlaceNo(leftMovePlaceNo);
        GameObject.Find("MoveBtn").GetComponent<MoveBtnController>().SetCenterMovePlaceNo(centerMovePlaceNo);
        GameObject.Find("MoveBtn").GetComponent<MoveBtnController>().SetRightMovePlaceNo(rightMovePlaceNo);
    }

    public void EndPlace()
    {
        placeObjects.SetActive(false);

        //背景のリソース解放
        background.GetComponent<SpriteRenderer>().sprite = null;
        // Unloads the background loaded in StartPlace, after the renderer has already let go of
        // it.
        Resources.UnloadAsset(roombg);
        Resources.UnloadUnusedAssets();
    }

    public void doGimmick(GameObject _obj) {
        //どのタップエリアが選択されたか判定
        int pushNo = -1;
        // Tap areas are matched by object name. An unknown name leaves pushNo at -1, and nothing
        // happens.
        for (int i = 0; i < tapAreas.Length; i++)
        {
            if (tapAreas[i].name == _obj.name)
            {
                pushNo = i;
            }
        }

        if (pushNo != -1)
        {
            switch (pushNo)
            {
                case 0:
                    gimmick1(0);
                    break;
            }
        }
    }

    void gimmick1(int _val)
    {
        
    }
}
