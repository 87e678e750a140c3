/*
 * Runs the game-clear screen. On start it loads the shared dialog sprites, plays the clear sound,
 * and fills the review dialog in Japanese when the system language is Japanese and in English
 * otherwise. One button opens the store review page, and the other releases the sprites and loads
 * the title scene.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;


public class GameClearController : MonoBehaviour {
	public AudioSource audioSE;
	public AudioClip clearSE;
	public GameObject reviewDlg;
	private Sprite dlgBgImg;
	private Sprite dlgBtnImg;
	public Image dlgBg;
	public Image btnReviewBg;
	public Image btnCloseBg;
	public Text dlgHeaderText;
	public Text dlgText;
	public Text dlgBtnYesText;
	public Text dlgBtnNoText;

	/// <summary>
	/// The camera is adjusted in Awake so it is set before any Start runs.
	/// </summary>
	void Awake()
	{
		DisplayController.AdjustCamera();
	}

	void Start () {
		
		//背景画像
		dlgBgImg = Resources.Load<Sprite>("dialogImg/hintDlg/hintDlgBG");
		dlgBtnImg = Resources.Load<Sprite>("dialogImg/hintDlg/hintDlgBtn");
		dlgBg.sprite = dlgBgImg;
		btnReviewBg.sprite = dlgBtnImg;
		btnCloseBg.sprite = dlgBtnImg;

		//効果音再生
		audioSE.clip = clearSE;
		audioSE.Play();

		//レビューダイアログの文言
		string sysLanguage;
		sysLanguage = Application.systemLanguage.ToString();
		if(sysLanguage == "Japanese"){
			dlgHeaderText.text = "レビューのお願い";
			dlgText.text = "和っぽい部屋から脱出を遊んでいただき、ありがとうございました！\nよろしければゲームのレビューをお願い致します。";
			dlgBtnYesText.text = "評価する";
			dlgBtnNoText.text = "タイトル画面へ";
		}else{
			dlgHeaderText.text = "Rate this game";
			dlgText.text = "Thank you for playing Wappoi room Escape! Would you mind giving me your review?";
			dlgBtnYesText.text = "OK";
			dlgBtnNoText.text = "No, thanks";
		}
	}

	/// <summary>
	/// The sprites are detached from the Images before unloading, so UnloadUnusedAssets can free
	/// what they referenced before the scene changes.
	/// </summary>
	public void returnToTitle(){
		audioSE.Stop ();
		reviewDlg.SetActive (false);
		dlgBg.sprite = null;
		btnReviewBg.sprite = null;
		btnCloseBg.sprite = null;
		Resources.UnloadAsset(dlgBgImg);
		Resources.UnloadAsset(dlgBtnImg);
		Resources.UnloadUnusedAssets();
		SceneManager.LoadScene ("title");
	}
	/// <summary>
	/// Only the sound is stopped here. The dialog and its sprites stay in place while the store
	/// page opens.
	/// </summary>
	public void toReview(){
		audioSE.Stop ();
		Application.OpenURL("https://play.google.com/store/apps/details?id=com.synevia.wappoiesc&hl=ja");
	}
}
