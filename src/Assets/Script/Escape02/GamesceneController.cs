/*
 * Boots the game scene and routes taps to the current place. Awake sets up the camera, places,
 * items and move buttons, loads flags, restores the saved place and first-boot marker, closes the
 * panels, then enters the place. Update turns a press and a release on the same 2D collider into a
 * doGimmick message for the current place. Navigation buttons all go through MovePlace, which
 * stores the new place.
 */
using UnityEngine;

public class GamesceneController : MonoBehaviour {
	private const string KEY_PLACE = "currentPlace";
	private const string KEY_BOOT = "firstBoot";

	public GameObject[] places;
	private int currentPlace;
	private int isFirstBoot;
	public GameObject itemController;
	public GameObject moveBtnController;
	public TutDlgController tutDlg;
	public CommentController comController;
	public TalkDlgController talkDlgController;
	public GameObject hintDlg;

	public GameObject selectedGameobj;
	public bool isDialogMode = false;

	// Use this for initialization
	private void Awake () {
		DisplayController.AdjustCamera ();
		itemController = GameObject.Find ("ItemBoxes");
		moveBtnController = GameObject.Find ("MoveBtn");

		for (int i = 0; i < places.Length; i++) {
			// SendMessage calls InitialSetup on components of each place object.
			places [i].SendMessage ("InitialSetup");
		}
			
		itemController.GetComponent<ItemController> ().initialSetup ();
		moveBtnController.GetComponent<MoveBtnController> ().initMoveBtns ();
		// Loaded before MovePlace, so flagNo already holds saved values when StartPlace runs.
		FlagController.Instance.loadFlag ();

		currentPlace = PlayerPrefs.GetInt (KEY_PLACE, 0);
		isFirstBoot = PlayerPrefs.GetInt (KEY_BOOT, 0);

		comController.closeComArea ();
		talkDlgController.closeTalkArea ();
		hintDlg.SetActive (false);

		// currentPlace is already the saved place, so that place receives EndPlace and then
		// StartPlace.
		MovePlace (currentPlace);

		if (isFirstBoot == 0) {
			PlayerPrefs.SetInt (KEY_BOOT, 1);
			PlayerPrefs.Save ();
			tutDlg.openTutDlg ();
		}
	}

	private void Start()
	{
		// isFirstBoot still holds the value read in Awake before 1 was written, so these run only
		// on the first boot.
		if (isFirstBoot == 0) {
			FlagController.Instance.saveFlag (60, 2);
			SoundController.Instance.PlaySE ("drum-japanese2");
		}
	}

	// Update is called once per frame
	private void Update () {
		if (!isDialogMode) {
			if (Input.GetMouseButtonDown (0)) {
				Vector3 point = Camera.main.ScreenToWorldPoint (Input.mousePosition);

				Collider2D col = Physics2D.OverlapPoint (point);

				// Remembers the pressed object; a tap counts only if the release lands on this
				// same object.
				if (col) {
					selectedGameobj = col.transform.gameObject;
				} else {
					selectedGameobj = null;
				}
			}

			if (Input.GetMouseButtonUp (0)) {
				Vector3 point = Camera.main.ScreenToWorldPoint (Input.mousePosition);

				Collider2D col = Physics2D.OverlapPoint (point);

				if (col) {
					GameObject tapObj = col.transform.gameObject;
					// Panels close before doGimmick, so a comment the gimmick opens stays visible.
					if (selectedGameobj == tapObj) {
						if (comController.isOpenCalled) {
							comController.closeComArea ();
						}
						if (talkDlgController.isOpenCalled) {
							talkDlgController.closeTalkArea ();
						}

						places [currentPlace].SendMessage ("doGimmick", tapObj);
					} else if (selectedGameobj == null) {
						if (comController.isOpenCalled) {
							comController.closeComArea ();
						}
						if (talkDlgController.isOpenCalled) {
							talkDlgController.closeTalkArea ();
						}
					} else {
						if (comController.isOpenCalled) {
							comController.closeComArea ();
						}
						if (talkDlgController.isOpenCalled) {
							talkDlgController.closeTalkArea ();
						}
					}
				} else {
					if (comController.isOpenCalled) {
						comController.closeComArea ();
					}
					if (talkDlgController.isOpenCalled) {
						talkDlgController.closeTalkArea ();
					}
				}

				selectedGameobj = null;
			}
		} else {
			// While isDialogMode is true, taps are ignored and any open panel is closed every
			// frame.
			if (comController.isOpenCalled) {
				comController.closeComArea ();
			}
			if (talkDlgController.isOpenCalled) {
				talkDlgController.closeTalkArea ();
			}
		}
	}

	public void LeftBtnTapped() {
		int next = moveBtnController.GetComponent<MoveBtnController> ().leftMovePlaceNo;
		MovePlace (next);
	}

	public void CenterBtnTapped() {
		int next = moveBtnController.GetComponent<MoveBtnController> ().centerMovePlaceNo;
		MovePlace (next);
	}

	public void RightBtnTapped() {
		int next = moveBtnController.GetComponent<MoveBtnController> ().rightMovePlaceNo;
		MovePlace (next);
	}

	public void MovePlace(int _nextPlace) {
		comController.closeComArea ();
		talkDlgController.closeTalkArea ();

		moveBtnController.GetComponent<MoveBtnController> ().initMoveBtns ();

		// The old place ends before the new one starts; currentPlace changes only afterwards and
		// is then saved.
		places [currentPlace].SendMessage ("EndPlace");
		places [_nextPlace].SendMessage ("StartPlace");

		currentPlace = _nextPlace;
		PlayerPrefs.SetInt (KEY_PLACE, currentPlace);
		PlayerPrefs.Save ();
	}
}
