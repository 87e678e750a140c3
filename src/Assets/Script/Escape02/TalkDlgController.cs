/*
 * Shows the talk area with a numbered image for the system language and hides it again.
 */
using UnityEngine;
using UnityEngine.UI;

public class TalkDlgController : MonoBehaviour
{
	public Image talkImg;
	public bool isOpenCalled = false;

	public void openTalkArea(int _val)
	{
		isOpenCalled = true;

		string langS;
		if (Application.systemLanguage.ToString() == "Japanese") {
			langS = "_ja";
		} else {
			langS = "_en";
		}
		// For example, _val 3 on a Japanese system loads talk3_ja; every other language gets _en.
		talkImg.sprite = Resources.Load<Sprite>("dialogImg/talkDlg/talk" + _val + langS);

		gameObject.SetActive(true);
	}

	public void closeTalkArea()
	{
		isOpenCalled = false;
		gameObject.SetActive(false);
		talkImg.sprite = null;
	}
}
