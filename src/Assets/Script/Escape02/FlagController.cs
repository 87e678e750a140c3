/*
 * Holds 200 integer flags shared across the scene, reached through a lazily found singleton.
 * loadFlag reads one comma-separated string from PlayerPrefs, falling back to the current values.
 * saveFlag sets one index and then rewrites and saves the whole string.
 */
using UnityEngine;

public class FlagController : MonoBehaviour {
	private const string KEY_FLAG = "placeFlag";


	protected static FlagController mInstance;

	public int[] flagNo = new int[200];

	private FlagController() {
	}

	public static FlagController Instance {
		get {
			if (mInstance == null)
			{
				// Found once in the scene and cached; if none exists it logs and returns null.
				mInstance = (FlagController)FindObjectOfType(typeof(FlagController));
				if (mInstance == null)
				{
					Debug.Log("Flag err");
				}
			}
			return mInstance;
		}
	}

	public void loadFlag()
	{
		string preString = string.Empty;
		for (int i = 0; i < flagNo.Length; i++) {
			preString += flagNo [i] + ",";
		}

		string data = PlayerPrefs.GetString (KEY_FLAG, preString);
		string[] results = data.Split (new string[]{ "," }, System.StringSplitOptions.RemoveEmptyEntries);

		for (int j = 0; j < flagNo.Length; j++) {
			flagNo[j] = int.Parse(results [j]);
		}
	}

	public void saveFlag(int _placeNo, int _flagNo)
	{
		string preString = string.Empty;
		// _placeNo must be 0 to 199.
		flagNo [_placeNo] = _flagNo;

		for (int i = 0; i < flagNo.Length; i++) {
			preString += flagNo [i] + ",";
		}

		PlayerPrefs.SetString (KEY_FLAG, preString);
		PlayerPrefs.Save ();
	}
}
