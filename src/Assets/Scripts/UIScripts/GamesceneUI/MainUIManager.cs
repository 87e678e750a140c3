/*
 * Shows and hides the door-open overlay and blocks the move buttons while it is up.
 */
using UnityEngine;
using UnityEngine.UI;

public class MainUIManager : MonoBehaviour {

	public GameObject doorOpenImg;
	public Sprite[] doorImgs;
	public Sprite[] openTexts;
	public Image openText;
	private int closeMode;
	public Button[] moveBtns;

	/// <summary>
	/// _val indexes doorImgs and openTexts. A value of 0 sets closeMode to 2, so closing wipes
	/// PlayerPrefs and loads the title scene. A value of 1 sets closeMode to 0, and any other value
	/// keeps the last mode.
	/// </summary>
	public void ShowDoorOpenImg(int _val){
		switch (_val) {
			case 0:
				closeMode = 2;
				break;
			case 1:
				closeMode = 0;
				break;
			default:
				break;
		}
		doorOpenImg.GetComponent<Image> ().sprite = doorImgs [_val];
		openText.sprite = openTexts [_val];
		this.doorOpenImg.SetActive(true);
		for(int i = 0; i < moveBtns.Length; i++){
			moveBtns[i].enabled = false;
		}
	}

	public void CloseDoorOpenImg(){
		for(int i = 0; i < moveBtns.Length; i++){
			moveBtns[i].enabled = true;
		}
		this.doorOpenImg.SetActive(false);
		//クリア時の動き３
		if(closeMode == 2){
			PlayerPrefs.DeleteAll ();
			UnityEngine.SceneManagement.SceneManager.LoadScene ("title");
		}
	}
}
