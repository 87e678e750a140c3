/*
 * Ties one numbered item slot to its state, its root ItemController and its image.
 */
using UnityEngine;
using UnityEngine.UI;

public class ItemBoxController : MonoBehaviour {
	public int boxNo;
	public ItemBox.iBox i_box;
	public ItemController itembox_root;
	public Image itemImage;
}
