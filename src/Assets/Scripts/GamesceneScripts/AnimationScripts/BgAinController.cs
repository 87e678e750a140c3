/*
 * Returns this object's Animator to the "bgDef" state when stopBgAnim1 is called.
 */
using UnityEngine;

public class BgAinController : MonoBehaviour {
	private Animator _anim;

	void Start() {
		// 自分のAnimatorComponentを取得する
		_anim = GetComponent<Animator>();
	}

	public void stopBgAnim1(){
		_anim.Play ("bgDef");
	}
}
