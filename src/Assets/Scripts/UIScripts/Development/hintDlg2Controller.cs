/*
 * Shows the picture hint for one hint flag: a main image plus one, two or three sub images, each
 * set placed on its own panel. openDlg2 builds the content for the given flag before activating
 * the object. closeDlg2 clears every Image so UnloadUnusedAssets can release the loaded sprites,
 * then hands control back to HintDlgController. Flags 107 to 114 each map to one fixed set of
 * resource paths.
 */
using UnityEngine;
using UnityEngine.UI;

public class hintDlg2Controller : MonoBehaviour {
	public GameObject mainBg;
	public GameObject subBg1;
	public GameObject subBg2;
	public GameObject subBg3;
	public GameObject btnClose;
	public Image mainImgBg;
	public Image subImgBg0;
	public Image subImgBg1;
	public Image subImgBg2;
	public Image mainImg;
	public Image sub1Img0;
	public Image sub2Img0;
	public Image sub2Img1;
	public Image sub3Img0;
	public Image sub3Img1;
	public Image sub3Img2;
	public Image btnCloseImg;
	public HintDlgController hintDlgController;

	/// <summary>
	/// All panels are hidden first so a panel left on by the previous hint does not stay visible.
	/// Only the close button and the panel matching the flag are turned back on.
	/// </summary>
	public void initialSetUp(int _flagNo){
		//一旦、すべてを非表示にしておく
		mainBg.SetActive(false);
		subBg1.SetActive(false);
		subBg2.SetActive(false);
		subBg3.SetActive(false);
		btnClose.SetActive(false);

		//CloseBtnの設定
		btnCloseImg.sprite = Resources.Load<Sprite>("dialogImg/hintDlg/hintDlgBtn");
		btnClose.SetActive(true);

		//ヒント画像の背景を指定
		mainImgBg.sprite = Resources.Load<Sprite>("dialogImg/hintDlg/dlgHintPic1BG");

		// Flags 109, 111 and 114 use the one-image panel subBg1. Flags 107, 110 and 113 use the
		// two-image panel subBg2, and flags 108 and 112 use the three-image panel subBg3. Any
		// other flag shows only the close button, with no hint panel.
		switch (_flagNo) {
			case 107:
				subImgBg1.sprite = Resources.Load<Sprite>("dialogImg/hintDlg/dlgHintPic2BG2");
				mainImg.sprite = Resources.Load<Sprite>("dialogImg/hintImg/hint0");
				sub2Img0.sprite = Resources.Load<Sprite>("dialogImg/hintSubImg/hint0_s0");
				sub2Img1.sprite = Resources.Load<Sprite>("dialogImg/hintSubImg/hint0_s1");

				mainBg.SetActive(true);
				subBg2.SetActive(true);
				break;
			case 108:
				subImgBg0.sprite = Resources.Load<Sprite>("dialogImg/hintDlg/dlgHintPic2BG3");
				mainImg.sprite = Resources.Load<Sprite>("dialogImg/hintImg/hint1");
				sub3Img0.sprite = Resources.Load<Sprite>("dialogImg/hintSubImg/hint1_s0");
				sub3Img1.sprite = Resources.Load<Sprite>("dialogImg/hintSubImg/hint1_s1");
				sub3Img2.sprite = Resources.Load<Sprite>("dialogImg/hintSubImg/hint1_s2");

				mainBg.SetActive(true);
				subBg3.SetActive(true);
				break;
			case 109:
				subImgBg1.sprite = Resources.Load<Sprite>("dialogImg/hintDlg/dlgHintPic2BG");
				mainImg.sprite = Resources.Load<Sprite>("dialogImg/hintImg/hint2");
				sub1Img0.sprite = Resources.Load<Sprite>("dialogImg/hintSubImg/hint2_s0");

				mainBg.SetActive(true);
				subBg1.SetActive(true);
				break;
			case 110:
				subImgBg2.sprite = Resources.Load<Sprite>("dialogImg/hintDlg/dlgHintPic2BG2");
				mainImg.sprite = Resources.Load<Sprite>("dialogImg/hintImg/hint3");
				sub2Img0.sprite = Resources.Load<Sprite>("dialogImg/hintSubImg/hint3_s0");
				sub2Img1.sprite = Resources.Load<Sprite>("dialogImg/hintSubImg/hint3_s1");

				mainBg.SetActive(true);
				subBg2.SetActive(true);
				break;
			case 111:
				subImgBg1.sprite = Resources.Load<Sprite>("dialogImg/hintDlg/dlgHintPic2BG");
				mainImg.sprite = Resources.Load<Sprite>("dialogImg/hintImg/hint4");
				sub1Img0.sprite = Resources.Load<Sprite>("dialogImg/hintSubImg/hint4_s0");

				mainBg.SetActive(true);
				subBg1.SetActive(true);
				break;
			case 112:
				subImgBg1.sprite = Resources.Load<Sprite>("dialogImg/hintDlg/dlgHintPic2BG3");
				mainImg.sprite = Resources.Load<Sprite>("dialogImg/hintImg/hint5");
				sub3Img0.sprite = Resources.Load<Sprite>("dialogImg/hintSubImg/hint5_s0");
				sub3Img1.sprite = Resources.Load<Sprite>("dialogImg/hintSubImg/hint5_s1");
				sub3Img2.sprite = Resources.Load<Sprite>("dialogImg/hintSubImg/hint5_s2");

				mainBg.SetActive(true);
				subBg3.SetActive(true);
				break;
			case 113:
				subImgBg1.sprite = Resources.Load<Sprite>("dialogImg/hintDlg/dlgHintPic2BG2");
				mainImg.sprite = Resources.Load<Sprite>("dialogImg/hintImg/hint6");
				sub2Img0.sprite = Resources.Load<Sprite>("dialogImg/hintSubImg/hint6_s0");
				sub2Img1.sprite = Resources.Load<Sprite>("dialogImg/hintSubImg/hint1_s2");

				mainBg.SetActive(true);
				subBg2.SetActive(true);
				break;
			case 114:
				subImgBg1.sprite = Resources.Load<Sprite>("dialogImg/hintDlg/dlgHintPic2BG");
				mainImg.sprite = Resources.Load<Sprite>("dialogImg/hintImg/hint7");
				sub1Img0.sprite = Resources.Load<Sprite>("dialogImg/hintSubImg/hint7_s0");

				mainBg.SetActive(true);
				subBg1.SetActive(true);
				break;
			default:
				break;
		}
	}

	/// <summary>
	/// The content is built while the object is still inactive and then shown in one step.
	/// </summary>
	public void openDlg2(int _flagNo){
		initialSetUp(_flagNo);
		this.gameObject.SetActive(true);
	}

	/// <summary>
	/// There is no per-asset UnloadAsset call here. Setting every Image to null drops the
	/// references, so UnloadUnusedAssets may free the sprites loaded in initialSetUp.
	/// </summary>
	public void closeDlg2(){
		this.gameObject.SetActive(false);
		btnCloseImg.sprite = null;
		mainImgBg.sprite = null;
		subImgBg0.sprite = null;
		subImgBg1.sprite = null;
		subImgBg2.sprite = null;
		mainImg.sprite = null;
		sub1Img0.sprite = null;
		sub2Img0.sprite = null;
		sub2Img1.sprite = null;
		sub3Img0.sprite = null;
		sub3Img1.sprite = null;
		sub3Img2.sprite = null;
		Resources.UnloadUnusedAssets();
		hintDlgController.closeHintDlg();
	}
}
