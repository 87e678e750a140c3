/*
 * Runs the dialog that asks whether to watch a short video in exchange for a hint. openDlg1 calls
 * initialSetUp, which stores the hint flag, loads the dialog sprites and fills in Japanese or
 * English text. "No" goes through closeDlg1, which releases the sprites and hands back to
 * HintDlgController. "Yes" goes through watchVideo1, which saves the hint flag, requests a
 * Chartboost interstitial and asks the parent to pick a dialog again. The ad listeners are
 * attached in OnEnable and removed in OnDisable.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using ChartboostSDK;

public class HintDlg1Controller : MonoBehaviour {
	public HintDlgController hintDlgController;
	public Text textDlg;
	public Text textWatch;
	public Text textDontwatch;
	public GameObject btnWatch;
	public GameObject btnDWatch;
	private Sprite dlg1BgImg;
	private Sprite dlg1BtnBgImg;
	public Image dlg1Bg;
	public Image btnDlg1Yes;
	public Image btnDlg1No;
	/// <summary>
	/// Hint flag index handed in by HintDlgController. watchVideo1 saves it as 1 so that the next
	/// showHintDlg call opens the picture hint.
	/// </summary>
	private int flagNo;
	/// <summary>
	/// Returned to the ad library's shouldDisplayInterstitial query. Nothing here reassigns it, so
	/// it stays true.
	/// </summary>
	private bool showInterstitial = true;

	/// <summary>
	/// Listeners are attached on every enable and removed in OnDisable. Because the two are paired,
	/// repeated opening and closing does not stack duplicate handlers.
	/// </summary>
	private void OnEnable()
    {
        SetupDelegates();
    }

	void Start () {
		
	}
	void SetupDelegates(){
		Chartboost.didInitialize += didInitialize;
        Chartboost.didFailToLoadInterstitial += didFailToLoadInterstitial;
        Chartboost.didDismissInterstitial += didDismissInterstitial;
        Chartboost.didCloseInterstitial += didCloseInterstitial;
        Chartboost.shouldDisplayInterstitial += shouldDisplayInterstitial;
        Chartboost.didDisplayInterstitial += didDisplayInterstitial;
		Chartboost.didFailToRecordClick += didFailToRecordClick;
	}

	/// <summary>
	/// _val 0 selects Japanese text and any other value selects English. Both sprites are loaded
	/// again on each open and released in closeDlg1 or watchVideo1.
	/// </summary>
	public void initialSetUp(int _val, int _flagNo){
		flagNo = _flagNo;

		//背景画像
		dlg1BgImg = Resources.Load<Sprite>("dialogImg/hintDlg/hintDlgBG");
		dlg1BtnBgImg = Resources.Load<Sprite>("dialogImg/hintDlg/hintDlgBtn");
		dlg1Bg.sprite = dlg1BgImg;
		btnDlg1Yes.sprite = dlg1BtnBgImg;
		btnDlg1No.sprite = dlg1BtnBgImg;
		btnWatch.SetActive(false);
		btnDWatch.SetActive(false);
		btnWatch.SetActive(true);
		btnDWatch.SetActive(true);

		if(_val == 0){
			//日本語表記
			textDlg.text = "短い動画を見てヒントを入手しますか？";
			textWatch.text = "見る";
			textDontwatch.text = "やめておく";
		}else{
			//英語表記
			textDlg.text = "Watch a short video and get free hint?";
			textWatch.text = "Yes";
			textDontwatch.text = "No thanks";
		}
	}

	public void openDlg1(int _val, int _val2){
		initialSetUp(_val, _val2);
		this.gameObject.SetActive(true);
	}

	public void closeDlg1(){
		this.gameObject.SetActive(false);
		dlg1Bg.sprite = null;
		btnDlg1Yes.sprite = null;
		btnDlg1No.sprite = null;
		Resources.UnloadAsset(dlg1BgImg);
		Resources.UnloadAsset(dlg1BtnBgImg);
		Resources.UnloadUnusedAssets();
		hintDlgController.closeHintDlg();
	}

	/// <summary>
	/// The flag is saved before showHintDlg runs. The parent therefore reads 1 for this hint and
	/// opens the picture dialog instead of this prompt.
	/// </summary>
	public void watchVideo1(){
		this.gameObject.SetActive(false);
		hintDlgController.updateHintStatus(flagNo);
		dlg1Bg.sprite = null;
		btnDlg1Yes.sprite = null;
		btnDlg1No.sprite = null;
		Resources.UnloadAsset(dlg1BgImg);
		Resources.UnloadAsset(dlg1BtnBgImg);
		Resources.UnloadUnusedAssets();
		Chartboost.showInterstitial(CBLocation.Default);
		hintDlgController.showHintDlg();
	}

	private void OnDisable(){
		// リスナ登録解除.
		Chartboost.didInitialize -= didInitialize;
    	Chartboost.didFailToLoadInterstitial -= didFailToLoadInterstitial;
    	Chartboost.didDismissInterstitial -= didDismissInterstitial;
    	Chartboost.didCloseInterstitial -= didCloseInterstitial;
        Chartboost.shouldDisplayInterstitial -= shouldDisplayInterstitial;
    	Chartboost.didDisplayInterstitial -= didDisplayInterstitial;
		Chartboost.didFailToRecordClick -= didFailToRecordClick;
	}

	void didInitialize(bool status) {
	}

	void didFailToLoadInterstitial(CBLocation location, CBImpressionError error) {
	}

	void didDismissInterstitial(CBLocation location) {
		Debug.Log("didDismissInterstitial");
	}

	void didCloseInterstitial(CBLocation location) {
		Debug.Log("didCloseInterstitial");
	}

	void didClickInterstitial(CBLocation location) {
	}

	void didCacheInterstitial(CBLocation location) {
	}

	bool shouldDisplayInterstitial(CBLocation location) {
		return(showInterstitial);
	}

	void didDisplayInterstitial(CBLocation location) {
		Debug.Log("didDisplayInterstitial");
	}
	void didFailToRecordClick(CBLocation location, CBClickError error) {
	}
	void willDisplayVideo(CBLocation location) {
		Debug.Log("willDisplayVideo");
	}
}
