/*
 * Shows a three-page tutorial (pages 0 to 2) with previous and next buttons, one image per page in
 * Japanese or English. Opening resets to page 0, enters dialog mode and disables the move buttons.
 * Closing reverses that and releases the loaded sprites.
 */
using UnityEngine;
using UnityEngine.UI;

public class TutDlgController : MonoBehaviour {
	public MainUIManager mainUIManager;
	private Sprite tutImgSp;
	public Image tutImg;
	public Image btnClose;
	public GameObject btnPre;
	public GameObject btnNext;
	private int langNo;
	/// <summary>
	/// Current page, kept within 0..2 by pagePre and pageNext.
	/// </summary>
	private int tutPage;

	public void openTutDlg(){
		tutPage = 0;
		initialSetUp();
	}

	public void closeTutDlg(){
		this.gameObject.SetActive(false);
		tutImg.sprite = null;
		btnClose.sprite = null;
		Resources.UnloadAsset(tutImgSp);
		Resources.UnloadUnusedAssets();
		GameObject.Find ("GamesceneController").GetComponent<GamesceneController> ().isDialogMode = false;
		for(int i = 0; i < mainUIManager.moveBtns.Length; i++){
			mainUIManager.moveBtns[i].enabled = true;
		}
	}

	private void initialSetUp(){
		GameObject.Find ("GamesceneController").GetComponent<GamesceneController> ().isDialogMode = true;
		for(int i = 0; i < mainUIManager.moveBtns.Length; i++){
			mainUIManager.moveBtns[i].enabled = false;
		}
		string sysLanguage;
		sysLanguage = Application.systemLanguage.ToString();
		//日本語か英語か
		if(sysLanguage == "Japanese"){
			langNo = 0;
		}else{
			langNo = 1;
		}

		setTutImg(langNo);
		btnPre.SetActive(false);
		btnNext.SetActive(true);
		btnClose.sprite = Resources.Load<Sprite>("dialogImg/hintDlg/hintDlgBtn");
		this.gameObject.SetActive(true);
	}

	/// <summary>
	/// Builds the resource path from the page and the language. For example, page 2 with langNo 1
	/// loads dialogImg/tutDlg/tutImg2_en. A page outside 0..2 keeps the previous sprite.
	/// </summary>
	private void setTutImg(int _langNo){
		string langS;
		if(_langNo == 0){
			langS = "_ja";
		}else{
			langS = "_en";
		}

		switch (tutPage) {
			case 0:
				tutImgSp = Resources.Load<Sprite>("dialogImg/tutDlg/tutImg0" + langS);
				break;
			case 1:
				tutImgSp = Resources.Load<Sprite>("dialogImg/tutDlg/tutImg1" + langS);
				break;
			case 2:
				tutImgSp = Resources.Load<Sprite>("dialogImg/tutDlg/tutImg2" + langS);
				break;
			default:
				break;
		}
		tutImg.sprite = tutImgSp;
	}

	/// <summary>
	/// Button visibility is updated before the page changes, so the checks refer to the page being
	/// left. Leaving page 1 hides "previous", and leaving page 2 shows "next".
	/// </summary>
	public void pagePre(){
		if(tutPage > 0){
			//ページが1なら戻るボタン無効化
			if(tutPage == 1){
				btnPre.SetActive(false);
			}
			//ページが2なら⇒ボタン有効化
			if(tutPage == 2){
				btnNext.SetActive(true);
			}
			tutPage--;
			setTutImg(langNo);
		}
	}

	/// <summary>
	/// Going from page 1 to page 2 hides "next", and going from page 0 to page 1 shows "previous".
	/// </summary>
	public void pageNext(){
		if(tutPage < 2){
			if(tutPage == 1){
				btnNext.SetActive(false);
			}
			if(tutPage == 0){
				btnPre.SetActive(true);
			}
			tutPage++;
			setTutImg(langNo);
		}
	}
}
