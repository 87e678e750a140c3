/*
 * Chooses which hint to offer by walking an ordered chain of game-progress flags and stopping at
 * the first stage that is not met. Each stage owns one hint flag from divFlagNo. If that hint flag
 * is already 1, the picture hint opens directly; otherwise the watch-video prompt opens with the
 * stored language. initialSetUp must run first, because it enters dialog mode, disables the move
 * buttons and sets langNo. Both child dialogs end by calling closeHintDlg, which undoes that
 * setup.
 */
using UnityEngine;

public class HintDlgController : MonoBehaviour {
	public MainUIManager mainUIManager;
	public HintDlg1Controller hintDlg1;
	public hintDlg2Controller hintDlg2;
	private int langNo;
	/// <summary>
	/// Holds one hint flag per stage, in the same order as the branches of showHintDlg: index 0
	/// belongs to the first branch and index 7 to the last.
	/// </summary>
	private int[] divFlagNo = { 107,108,109,110,111,112,113,114 };

	/// <summary>
	/// Example: if flagNo[26] is 3 or more and flagNo[33] is 0, the second branch runs and checks
	/// flag 108. With flag 108 at 1, the picture hint for 108 opens.
	/// </summary>
	public void showHintDlg(){
		//ゲームクリア前
		if(FlagController.Instance.flagNo[26] < 3){
			if(FlagController.Instance.flagNo[divFlagNo[0]] == 1){
				hintDlg2.openDlg2(divFlagNo[0]);
			}else{
				hintDlg1.openDlg1(langNo, divFlagNo[0]);
			}
		}else if(FlagController.Instance.flagNo[33] == 0 || FlagController.Instance.flagNo[24] == 0 || FlagController.Instance.flagNo[31] == 0){
			if(FlagController.Instance.flagNo[divFlagNo[1]] == 1){
				hintDlg2.openDlg2(divFlagNo[1]);
			}else{
				hintDlg1.openDlg1(langNo, divFlagNo[1]);
			}
		}else if(FlagController.Instance.flagNo[21] == 0 &&
		FlagController.Instance.flagNo[33] > 0 && FlagController.Instance.flagNo[24] > 0 && FlagController.Instance.flagNo[31] > 0){
			if(FlagController.Instance.flagNo[divFlagNo[2]] == 1){
				hintDlg2.openDlg2(divFlagNo[2]);
			}else{
				hintDlg1.openDlg1(langNo, divFlagNo[2]);
			}
		}else if(FlagController.Instance.flagNo[17] == 0){
			if(FlagController.Instance.flagNo[divFlagNo[3]] == 1){
				hintDlg2.openDlg2(divFlagNo[3]);
			}else{
				hintDlg1.openDlg1(langNo, divFlagNo[3]);
			}
		}else if(FlagController.Instance.flagNo[14] == 0 && FlagController.Instance.flagNo[17] > 0){
			if(FlagController.Instance.flagNo[divFlagNo[4]] == 1){
				hintDlg2.openDlg2(divFlagNo[4]);
			}else{
				hintDlg1.openDlg1(langNo, divFlagNo[4]);
			}
		}else if(FlagController.Instance.flagNo[12] == 0){
			if(FlagController.Instance.flagNo[divFlagNo[5]] == 1){
				hintDlg2.openDlg2(divFlagNo[5]);
			}else{
				hintDlg1.openDlg1(langNo, divFlagNo[5]);
			}
		}else if(FlagController.Instance.flagNo[27] == 0){
			if(FlagController.Instance.flagNo[divFlagNo[6]] == 1){
				hintDlg2.openDlg2(divFlagNo[6]);
			}else{
				hintDlg1.openDlg1(langNo, divFlagNo[6]);
			}
		}else if(FlagController.Instance.flagNo[39] == 0){
			if(FlagController.Instance.flagNo[divFlagNo[7]] == 1){
				hintDlg2.openDlg2(divFlagNo[7]);
			}else{
				hintDlg1.openDlg1(langNo, divFlagNo[7]);
			}
		}else{
			closeHintDlg();//すべてクリアなら未表示！
		}
	}

	public void closeHintDlg(){
		this.gameObject.SetActive(false);
		GameObject.Find ("GamesceneController").GetComponent<GamesceneController> ().isDialogMode = false;
		for(int i = 0; i < mainUIManager.moveBtns.Length; i++){
			mainUIManager.moveBtns[i].enabled = true;
		}
	}

	/// <summary>
	/// The order matters here: langNo has to be set before showHintDlg passes it to the prompt
	/// dialog.
	/// </summary>
	public void initialSetUp(){

		GameObject.Find ("GamesceneController").GetComponent<GamesceneController> ().isDialogMode = true;
		for(int i = 0; i < mainUIManager.moveBtns.Length; i++){
			mainUIManager.moveBtns[i].enabled = false;
		}
		string sysLanguage;

		sysLanguage = Application.systemLanguage.ToString();
		if(sysLanguage == "Japanese"){
			langNo = 0;
		}else{
			langNo = 1;
		}
		this.gameObject.SetActive(true);
		showHintDlg();
	}

	/// <summary>
	/// Writes 1 through FlagController.saveFlag. showHintDlg later reads that value and opens the
	/// picture hint for this stage.
	/// </summary>
	public void updateHintStatus(int _flagNo){
		FlagController.Instance.saveFlag(_flagNo,1);
	}
}
