/*
 * Opens share pages that post a fixed link, escaping the link for the query string. LineBtn passes
 * UTF-8 explicitly.
 */
using UnityEngine;
using System.Text;
using UnityEngine.UI;

public class SnsController : MonoBehaviour  {
 
	public void TweetBtn(){
		Application.OpenURL("http://twitter.com/intent/tweet?text="
			+ WWW.EscapeURL("http://bit.ly/2cEk7i8"));
	}

	public void LineBtn(){
		Application.OpenURL("http://line.naver.jp/R/msg/text/?"
			+ WWW.EscapeURL("http://bit.ly/2cEk7i8", System.Text.Encoding.UTF8));
	}
}
