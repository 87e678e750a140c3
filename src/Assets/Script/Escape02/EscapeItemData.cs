/*
 * Defines the per-item record that EscapeItem fills: image paths and parallel combine and
 * dismantle arrays.
 */
using UnityEngine;

public class EscapeItemData {
	public struct itemData {
		public int itemNo;
		public string itemImgBox;
		public string itemImgDlg;
		public string exImg;
		public string exImgS;
		public bool isAbleToCombine;
		public int[] combineData;
		public int[] combineResult;
		public bool isAbleToDismantle;
		public int[] dismantleResult;
	}
}
