/*
 * Plays named sound effects from Resources/sounds through one AudioSource, reaching the scene's
 * SoundController through a static instance found on first use.
 */
using UnityEngine;

public class SoundController : MonoBehaviour {
	protected static SoundController mInstance;

	public AudioSource audioSE;

	private SoundController() {
	}

	public static SoundController Instance {
		get {
			if (mInstance == null)
			{
				mInstance = (SoundController)FindObjectOfType(typeof(SoundController));
				// If no SoundController is found, a log line is written and null is returned.
				if (mInstance == null)
				{
					Debug.Log("Sound err");
				}
			}
			return mInstance;
		}
	}

	public void PlaySE(string _seName)
	{
		audioSE.clip = Resources.Load<AudioClip> ("sounds/" + _seName);
		audioSE.Play ();
	}
}
