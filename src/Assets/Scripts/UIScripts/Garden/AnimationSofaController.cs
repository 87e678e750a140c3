/*
 * Plays a sprite flip-book loaded from Resources, advancing one frame every aniInterval seconds in
 * a Start coroutine. When the last frame is passed, it either loops or stops and runs onFinished.
 */
using System.Collections;
using UnityEngine;

public class AnimationSofaController : MonoBehaviour {

	public delegate void OnFinished();
	public bool isLoop;
	public bool destroyOnFinished;
	public OnFinished onFinished;

	//アニメーションクリップ登録
	[SerializeField] private Sprite[] sofaClip = new Sprite[16];
	private SpriteRenderer spriteRenderer;
	private int currentClip;
	private float aniInterval = 0.065f;

	void Awake(){
		spriteRenderer = GetComponent<SpriteRenderer> ();
		// Frame paths are built by index, starting at aniFile/sofa/place0ani0 and going upward,
		// one path per array slot.
		for(int i = 0; i < sofaClip.Length; i++){
			string st = "aniFile/sofa/place0ani" + i;
			print(st);
			sofaClip[i] = Resources.Load<Sprite>(st);
		}
		//メモリ解放
		if (destroyOnFinished) {
			onFinished += () => {
				spriteRenderer.sprite = null;
				for(int i = 0; i < sofaClip.Length; i++){
					Resources.UnloadAsset(sofaClip[i]);
				}
				Resources.UnloadUnusedAssets();
			};
		}
	}

	/// <summary>
	/// Frame 0 is never assigned here, because the wait comes first. With 16 frames, a non-looping
	/// run takes 16 waits of 0.065 s, about 1.04 s, before onFinished runs.
	/// </summary>
	IEnumerator Start(){
		currentClip = 0;

		while (true) {
			yield return new WaitForSeconds (aniInterval);
			currentClip++;

			if (currentClip >= sofaClip.Length) {
				if (isLoop) {
					currentClip = 0;
				} else {
					break;
				}
			}
			spriteRenderer.sprite = sofaClip [currentClip];
		}
		//ループしないなら直後と任意のメソッドを実行
		if (onFinished != null) onFinished();
	}
}
