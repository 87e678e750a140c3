/*
 * Returns this object's Animator to the "btnDef" state when stopBtnAnim is called.
 */
using UnityEngine;

public class BtnAniController : MonoBehaviour {
	private Animator _anim;

	void Start() {
		// 自分のAnimatorComponentを取得する
		_anim = GetComponent<Animator>();
	}

	public void stopBtnAnim(){
		_anim.Play ("btnDef");
	}
}
