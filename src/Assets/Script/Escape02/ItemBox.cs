/*
 * Inventory slot state: item number, whether it is held, and whether it is selected.
 */
using UnityEngine;

public class ItemBox {
	public struct iBox {
		public int itemNo;
		public bool isPossess;
		public bool isSelected;
	}
}
