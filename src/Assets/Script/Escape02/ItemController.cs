/*
 * Keeps the item boxes' contents, the selected item and a per-item ex flag that switches the
 * images shown, and saves both lists to PlayerPrefs after each change. initialSetup must run
 * first, since it loads the item table and creates the flags that the other methods index by item
 * number. Tapping a box selects its item and tapping it again opens the dialog. Tapping another
 * box while a combinable item is selected may merge the two, and the dialog image toggles the ex
 * view or takes the item apart.
 */
using UnityEngine;
using UnityEngine.UI;

public class ItemController : MonoBehaviour {
	private const string KEY_BOX = "itemBox";
	private const string KEY_EX = "itemEx";

	public ItemBoxController[] itemBoxes;
	public GameObject itemDlg;
	public Image itemDlgImg;
	public MainUIManager mainUIManager;
	/// <summary>
	/// Holds an item number, not a box index; -1 means no item is selected.
	/// </summary>
	public int selectedItemNo = -1;

	private EscapeItem escapeItem;
	private bool[] isEx;

	public void initialSetup()
	{
		escapeItem = GetComponent<EscapeItem> ();
		escapeItem.initialSetUp ();
		isEx = new bool[escapeItem.itemInfo.Length];

		// With nothing saved, every box starts empty (-1) and every ex flag is off.
		int[] boxData = loadList (KEY_BOX, itemBoxes.Length, -1);
		int[] exData = loadList (KEY_EX, isEx.Length, 0);
		for (int i = 0; i < itemBoxes.Length; i++) {
			itemBoxes [i].i_box.itemNo = boxData [i];
			itemBoxes [i].i_box.isPossess = boxData [i] != -1;
			itemBoxes [i].i_box.isSelected = false;
		}
		for (int j = 0; j < isEx.Length; j++) {
			isEx [j] = exData [j] == 1;
		}
		for (int i = 0; i < itemBoxes.Length; i++) {
			setBoxImg (itemBoxes [i]);
		}

		itemDlg.SetActive (false);
		selectedItemNo = -1;
	}

	//空いている最初の箱に入れる。満杯ならfalse
	public bool itemGet(int _itemNo)
	{
		// Fills the first empty box. When every box is full, nothing changes or is saved.
		for (int i = 0; i < itemBoxes.Length; i++) {
			if (!itemBoxes [i].i_box.isPossess) {
				itemBoxes [i].i_box.itemNo = _itemNo;
				itemBoxes [i].i_box.isPossess = true;
				itemBoxes [i].i_box.isSelected = false;
				setBoxImg (itemBoxes [i]);
				saveItems ();
				return true;
			}
		}
		return false;
	}

	public void itemUse(int _itemNo)
	{
		for (int i = 0; i < itemBoxes.Length; i++) {
			// Only the first box holding the item is emptied.
			if (itemBoxes [i].i_box.isPossess && itemBoxes [i].i_box.itemNo == _itemNo) {
				itemBoxes [i].i_box.itemNo = -1;
				itemBoxes [i].i_box.isPossess = false;
				itemBoxes [i].i_box.isSelected = false;
				setBoxImg (itemBoxes [i]);
				break;
			}
		}
		isEx [_itemNo] = false;
		// If the used item was selected, the selection is cleared and an open dialog is closed.
		if (selectedItemNo == _itemNo) {
			selectedItemNo = -1;
			if (itemDlg.activeSelf) {
				closeItemDlg ();
			}
		}
		saveItems ();
	}

	public bool retItemImgInfo(int _itemNo)
	{
		return isEx [_itemNo];
	}

	//アイテム欄のボタン
	public void tapItemBox(int _boxNo)
	{
		ItemBox.iBox box = itemBoxes [_boxNo].i_box;
		if (!box.isPossess) {
			return;
		}

		if (box.itemNo == selectedItemNo) {
			openItemDlg ();
			return;
		}

		if (selectedItemNo != -1 && escapeItem.itemInfo [selectedItemNo].isAbleToCombine) {
			EscapeItemData.itemData data = escapeItem.itemInfo [selectedItemNo];
			// combineData and combineResult run in parallel. With combineData {4, 7} and
			// combineResult {9, 10}, tapping item 7 gives k = 1, so both items go and item 10 is
			// added and selected. Both are used first, so the result has a box to go into.
			int k = System.Array.IndexOf (data.combineData, box.itemNo);
			if (k != -1) {
				itemUse (selectedItemNo);
				itemUse (box.itemNo);
				itemGet (data.combineResult [k]);
				selectItem (data.combineResult [k]);
				return;
			}
		}
		selectItem (box.itemNo);
	}

	//ダイアログの画像
	public void tapItemDlg()
	{
		if (selectedItemNo == -1) {
			return;
		}
		int itemNo = selectedItemNo;
		EscapeItemData.itemData data = escapeItem.itemInfo [itemNo];

		// Taking an item apart needs its ex flag set and enough room. The item's own box is freed,
		// so one free box covers two results (1 + 1 >= 2). itemUse also clears the selection and
		// closes the dialog.
		if (data.isAbleToDismantle && isEx [itemNo] && freeBoxes () + 1 >= data.dismantleResult.Length) {
			itemUse (itemNo);
			for (int i = 0; i < data.dismantleResult.Length; i++) {
				itemGet (data.dismantleResult [i]);
			}
		} else if (data.exImg != null) {
			// Otherwise the flag flips, and the dialog and every box holding the item switch
			// image.
			isEx [itemNo] = !isEx [itemNo];
			itemDlgImg.sprite = Resources.Load<Sprite> (isEx [itemNo] ? data.exImg : data.itemImgDlg);
			for (int i = 0; i < itemBoxes.Length; i++) {
				if (itemBoxes [i].i_box.isPossess && itemBoxes [i].i_box.itemNo == itemNo) {
					setBoxImg (itemBoxes [i]);
				}
			}
			saveItems ();
		}
	}

	public void closeItemDlg()
	{
		itemDlg.SetActive (false);
		itemDlgImg.sprite = null;
		GameObject.Find ("GamesceneController").GetComponent<GamesceneController> ().isDialogMode = false;
		for (int i = 0; i < mainUIManager.moveBtns.Length; i++) {
			mainUIManager.moveBtns [i].enabled = true;
		}
	}

	private void openItemDlg()
	{
		GameObject.Find ("GamesceneController").GetComponent<GamesceneController> ().isDialogMode = true;
		for (int i = 0; i < mainUIManager.moveBtns.Length; i++) {
			mainUIManager.moveBtns [i].enabled = false;
		}
		EscapeItemData.itemData data = escapeItem.itemInfo [selectedItemNo];
		itemDlgImg.sprite = Resources.Load<Sprite> (isEx [selectedItemNo] ? data.exImg : data.itemImgDlg);
		itemDlg.SetActive (true);
	}

	private void selectItem(int _itemNo)
	{
		selectedItemNo = _itemNo;
		for (int i = 0; i < itemBoxes.Length; i++) {
			itemBoxes [i].i_box.isSelected = itemBoxes [i].i_box.isPossess && itemBoxes [i].i_box.itemNo == _itemNo;
		}
	}

	private int freeBoxes()
	{
		int count = 0;
		for (int i = 0; i < itemBoxes.Length; i++) {
			if (!itemBoxes [i].i_box.isPossess) {
				count++;
			}
		}
		return count;
	}

	private void setBoxImg(ItemBoxController _box)
	{
		if (!_box.i_box.isPossess) {
			_box.itemImage.sprite = null;
			return;
		}
		EscapeItemData.itemData data = escapeItem.itemInfo [_box.i_box.itemNo];
		// The small ex image is used only when the flag is on and such an image exists.
		if (isEx [data.itemNo] && data.exImgS != null) {
			_box.itemImage.sprite = Resources.Load<Sprite> (data.exImgS);
		} else {
			_box.itemImage.sprite = Resources.Load<Sprite> (data.itemImgBox);
		}
	}

	private int[] loadList(string _key, int _length, int _defaultValue)
	{
		string preString = string.Empty;
		for (int i = 0; i < _length; i++) {
			// The default has one entry per slot and a trailing comma: length 3 with -1 gives
			// "-1,-1,-1,". RemoveEmptyEntries drops the empty piece after the last comma.
			preString += _defaultValue + ",";
		}

		string data = PlayerPrefs.GetString (_key, preString);
		string[] results = data.Split (new string[]{ "," }, System.StringSplitOptions.RemoveEmptyEntries);

		int[] values = new int[_length];
		for (int j = 0; j < _length; j++) {
			values [j] = int.Parse (results [j]);
		}
		return values;
	}

	private void saveItems()
	{
		string boxString = string.Empty;
		for (int i = 0; i < itemBoxes.Length; i++) {
			// Empty boxes are written as -1, so loading rebuilds them as not possessed.
			boxString += itemBoxes [i].i_box.itemNo + ",";
		}
		string exString = string.Empty;
		for (int j = 0; j < isEx.Length; j++) {
			exString += (isEx [j] ? 1 : 0) + ",";
		}

		PlayerPrefs.SetString (KEY_BOX, boxString);
		PlayerPrefs.SetString (KEY_EX, exString);
		PlayerPrefs.Save ();
	}
}
