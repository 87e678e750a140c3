/*
 * Keeps the three move buttons and the place numbers they lead to. initMoveBtns hides all three,
 * and each Set call shows its button only when it is given a place object.
 */
using UnityEngine;

public class MoveBtnController : MonoBehaviour {
	public GameObject leftBtn;
	public GameObject centerBtn;
	public GameObject rightBtn;

	public int leftMovePlaceNo;
	public int centerMovePlaceNo;
	public int rightMovePlaceNo;

	public void initMoveBtns()
	{
		leftBtn.SetActive (false);
		centerBtn.SetActive (false);
		rightBtn.SetActive (false);
	}

	public void SetLeftMovePlaceNo(GameObject _obj)
	{
		if (_obj != null) {
			leftMovePlaceNo = retPlaceNo (_obj);
			leftBtn.SetActive (true);
		}
	}

	public void SetCenterMovePlaceNo(GameObject _obj)
	{
		if (_obj != null) {
			centerMovePlaceNo = retPlaceNo (_obj);
			centerBtn.SetActive (true);
		}
	}

	public void SetRightMovePlaceNo(GameObject _obj)
	{
		if (_obj != null) {
			rightMovePlaceNo = retPlaceNo (_obj);
			rightBtn.SetActive (true);
		}
	}

	private int retPlaceNo(GameObject _obj)
	{
		// The number is the object's index in GamesceneController.places, so place38's object
		// gives 38, and an object not found gives -1.
		return System.Array.IndexOf (GameObject.Find ("GamesceneController").GetComponent<GamesceneController> ().places, _obj);
	}
}
