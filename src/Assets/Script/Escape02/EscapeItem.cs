/*
 * Fills a 34-entry table of item definitions where each index equals the item's number. Each entry
 * holds image path strings built from that number, optional extra image paths, and recipe arrays
 * for combining and dismantling. initialSetUp must run before the table is read; until then each
 * entry keeps struct defaults, with null strings, false flags and null arrays. Because the
 * elements are structs in an array, each assignment writes straight into the stored element.
 */
using UnityEngine;

public class EscapeItem : MonoBehaviour {
	/// <summary>
	/// Fixed at 34 slots, indices 0 to 33, and initialSetUp assigns every one; adding an item means
	/// enlarging this array and adding a matching block.
	/// </summary>
	public EscapeItemData.itemData[] itemInfo = new EscapeItemData.itemData[34];

	/// <summary>
	/// Every field of an entry is written here, so calling it again resets the table to these
	/// values.
	/// </summary>
	public void initialSetUp()
	{

		// Item 0 is the only entry whose exImg and exImgS are both set; all other items give
		// exImgS as null.
		itemInfo [0].itemNo = 0;
		itemInfo [0].itemImgBox = "items/forItembox/item0";
		itemInfo [0].itemImgDlg = "items/forDlg/item0";
		itemInfo [0].exImg = "items/forDlgEx/item0";
		itemInfo [0].exImgS = "items/forItemboxEx/item0";
		// When isAbleToCombine is false, combineData and combineResult are never assigned and stay
		// null; the same holds for dismantleResult when isAbleToDismantle is false.
		itemInfo [0].isAbleToCombine = false;
		itemInfo [0].isAbleToDismantle = false;

		itemInfo [1].itemNo = 1;
		itemInfo [1].itemImgBox = "items/forItembox/item1";
		itemInfo [1].itemImgDlg = "items/forDlg/item1";
		// Null here marks that this item has no extra image path.
		itemInfo [1].exImg = null;
		itemInfo [1].exImgS = null;
		itemInfo [1].isAbleToCombine = false;
		itemInfo [1].isAbleToDismantle = false;

		itemInfo [2].itemNo = 2;
		itemInfo [2].itemImgBox = "items/forItembox/item2";
		itemInfo [2].itemImgDlg = "items/forDlg/item2";
		itemInfo [2].exImg = null;
		itemInfo [2].exImgS = null;
		itemInfo [2].isAbleToCombine = false;
		itemInfo [2].isAbleToDismantle = false;

		itemInfo [3].itemNo = 3;
		itemInfo [3].itemImgBox = "items/forItembox/item3";
		itemInfo [3].itemImgDlg = "items/forDlg/item3";
		itemInfo [3].exImg = null;
		itemInfo [3].exImgS = null;
		itemInfo [3].isAbleToCombine = false;
		itemInfo [3].isAbleToDismantle = false;

		itemInfo [4].itemNo = 4;
		itemInfo [4].itemImgBox = "items/forItembox/item4";
		itemInfo [4].itemImgDlg = "items/forDlg/item4";
		itemInfo [4].exImg = null;
		itemInfo [4].exImgS = null;
		itemInfo [4].isAbleToCombine = false;
		itemInfo [4].isAbleToDismantle = false;

		itemInfo [5].itemNo = 5;
		itemInfo [5].itemImgBox = "items/forItembox/item5";
		itemInfo [5].itemImgDlg = "items/forDlg/item5";
		itemInfo [5].exImg = null;
		itemInfo [5].exImgS = null;
		// Recipes are stored on both partners: item 5 with 8 gives 9, and item 8 lists 5 giving 9,
		// so the result is the same whichever item is taken first.
		itemInfo [5].isAbleToCombine = true;
		// combineData and combineResult are parallel arrays: combining with combineData[k] yields
		// combineResult[k], so both must keep the same length and order.
		itemInfo[5].combineData = new int[] { 8 };
		itemInfo[5].combineResult = new int[] { 9 };
		itemInfo [5].isAbleToDismantle = false;

		itemInfo [6].itemNo = 6;
		itemInfo [6].itemImgBox = "items/forItembox/item6";
		itemInfo [6].itemImgDlg = "items/forDlg/item6";
		itemInfo [6].exImg = null;
		itemInfo [6].exImgS = null;
		// Items 6 and 7 form a mirrored pair: 6 with 7 gives 8, and 7 with 6 also gives 8.
		itemInfo [6].isAbleToCombine = true;
		itemInfo[6].combineData = new int[] { 7 };
		itemInfo [6].combineResult = new int[] { 8 };
		itemInfo [6].isAbleToDismantle = false;

		itemInfo [7].itemNo = 7;
		itemInfo [7].itemImgBox = "items/forItembox/item7";
		itemInfo [7].itemImgDlg = "items/forDlg/item7";
		itemInfo [7].exImg = null;
		itemInfo [7].exImgS = null;
		itemInfo [7].isAbleToCombine = true;
		itemInfo[7].combineData = new int[] { 6 };
		itemInfo [7].combineResult = new int[] { 8 };
		itemInfo [7].isAbleToDismantle = false;

		itemInfo [8].itemNo = 8;
		itemInfo [8].itemImgBox = "items/forItembox/item8";
		itemInfo [8].itemImgDlg = "items/forDlg/item8";
		itemInfo [8].exImg = null;
		itemInfo [8].exImgS = null;
		itemInfo [8].isAbleToCombine = true;
		// Mirror of item 5's recipe, with the same result 9.
		itemInfo[8].combineData = new int[] { 5 };
		itemInfo[8].combineResult = new int[] { 9 };
		itemInfo [8].isAbleToDismantle = false;

		itemInfo [9].itemNo = 9;
		itemInfo [9].itemImgBox = "items/forItembox/item9";
		itemInfo [9].itemImgDlg = "items/forDlg/item9";
		itemInfo [9].exImg = null;
		itemInfo [9].exImgS = null;
		itemInfo [9].isAbleToCombine = false;
		itemInfo [9].isAbleToDismantle = false;

		itemInfo [10].itemNo = 10;
		itemInfo [10].itemImgBox = "items/forItembox/item10";
		itemInfo [10].itemImgDlg = "items/forDlg/item10";
		itemInfo [10].exImg = null;
		itemInfo [10].exImgS = null;
		itemInfo [10].isAbleToCombine = false;
		itemInfo [10].isAbleToDismantle = false;

		itemInfo [11].itemNo = 11;
		itemInfo [11].itemImgBox = "items/forItembox/item11";
		itemInfo [11].itemImgDlg = "items/forDlg/item11";
		itemInfo [11].exImg = null;
		itemInfo [11].exImgS = null;
		itemInfo [11].isAbleToCombine = false;
		itemInfo [11].isAbleToDismantle = false;

		itemInfo [12].itemNo = 12;
		itemInfo [12].itemImgBox = "items/forItembox/item12";
		itemInfo [12].itemImgDlg = "items/forDlg/item12";
		// Items 12 and 19 are the only ones with an exImg besides item 0, and both of them can be
		// dismantled.
		itemInfo [12].exImg = "items/forDlgEx/item12";
		itemInfo [12].exImgS = null;
		itemInfo [12].isAbleToCombine = false;
		// Dismantling item 12 yields the two items 13 and 14.
		itemInfo [12].isAbleToDismantle = true;
		itemInfo [12].dismantleResult = new int[]{ 13, 14 };

		itemInfo [13].itemNo = 13;
		itemInfo [13].itemImgBox = "items/forItembox/item13";
		itemInfo [13].itemImgDlg = "items/forDlg/item13";
		itemInfo [13].exImg = null;
		itemInfo [13].exImgS = null;
		itemInfo [13].isAbleToCombine = false;
		itemInfo [13].isAbleToDismantle = false;

		itemInfo [14].itemNo = 14;
		itemInfo [14].itemImgBox = "items/forItembox/item14";
		itemInfo [14].itemImgDlg = "items/forDlg/item14";
		itemInfo [14].exImg = null;
		itemInfo [14].exImgS = null;
		itemInfo [14].isAbleToCombine = false;
		itemInfo [14].isAbleToDismantle = false;

		itemInfo [15].itemNo = 15;
		itemInfo [15].itemImgBox = "items/forItembox/item15";
		itemInfo [15].itemImgDlg = "items/forDlg/item15";
		itemInfo [15].exImg = null;
		itemInfo [15].exImgS = null;
		itemInfo [15].isAbleToCombine = false;
		itemInfo [15].isAbleToDismantle = false;

		itemInfo [16].itemNo = 16;
		itemInfo [16].itemImgBox = "items/forItembox/item16";
		itemInfo [16].itemImgDlg = "items/forDlg/item16";
		itemInfo [16].exImg = null;
		itemInfo [16].exImgS = null;
		itemInfo [16].isAbleToCombine = false;
		itemInfo [16].isAbleToDismantle = false;

		itemInfo [17].itemNo = 17;
		itemInfo [17].itemImgBox = "items/forItembox/item17";
		itemInfo [17].itemImgDlg = "items/forDlg/item17";
		itemInfo [17].exImg = null;
		itemInfo [17].exImgS = null;
		itemInfo [17].isAbleToCombine = false;
		itemInfo [17].isAbleToDismantle = false;

		itemInfo [18].itemNo = 18;
		itemInfo [18].itemImgBox = "items/forItembox/item18";
		itemInfo [18].itemImgDlg = "items/forDlg/item18";
		itemInfo [18].exImg = null;
		itemInfo [18].exImgS = null;
		// Item 18 is the only item with two recipes: index 0 pairs partner 33 with result 19, and
		// index 1 pairs partner 32 with result 27.
		itemInfo [18].isAbleToCombine = true;
		itemInfo [18].combineData = new int[]{ 33, 32 };
		itemInfo [18].combineResult = new int[]{ 19, 27 };
		itemInfo [18].isAbleToDismantle = false;

		itemInfo [19].itemNo = 19;
		itemInfo [19].itemImgBox = "items/forItembox/item19";
		itemInfo [19].itemImgDlg = "items/forDlg/item19";
		itemInfo [19].exImg = "items/forDlgEx/item19";
		itemInfo [19].exImgS = null;
		itemInfo [19].isAbleToCombine = false;
		itemInfo [19].isAbleToDismantle = true;
		// Dismantling 19 returns 18 and 33, the same two items that combine into 19, so this pair
		// can be joined and split again.
		itemInfo [19].dismantleResult = new int[]{ 18, 33 };

		itemInfo [20].itemNo = 20;
		itemInfo [20].itemImgBox = "items/forItembox/item20";
		itemInfo [20].itemImgDlg = "items/forDlg/item20";
		itemInfo [20].exImg = null;
		itemInfo [20].exImgS = null;
		itemInfo [20].isAbleToCombine = false;
		itemInfo [20].isAbleToDismantle = false;

		itemInfo [21].itemNo = 21;
		itemInfo [21].itemImgBox = "items/forItembox/item21";
		itemInfo [21].itemImgDlg = "items/forDlg/item21";
		itemInfo [21].exImg = null;
		itemInfo [21].exImgS = null;
		itemInfo [21].isAbleToCombine = false;
		itemInfo [21].isAbleToDismantle = false;

		itemInfo [22].itemNo = 22;
		itemInfo [22].itemImgBox = "items/forItembox/item22";
		itemInfo [22].itemImgDlg = "items/forDlg/item22";
		itemInfo [22].exImg = null;
		itemInfo [22].exImgS = null;
		itemInfo [22].isAbleToCombine = false;
		itemInfo [22].isAbleToDismantle = false;

		itemInfo [23].itemNo = 23;
		itemInfo [23].itemImgBox = "items/forItembox/item23";
		itemInfo [23].itemImgDlg = "items/forDlg/item23";
		itemInfo [23].exImg = null;
		itemInfo [23].exImgS = null;
		itemInfo [23].isAbleToCombine = false;
		itemInfo [23].isAbleToDismantle = false;

		itemInfo [24].itemNo = 24;
		itemInfo [24].itemImgBox = "items/forItembox/item24";
		itemInfo [24].itemImgDlg = "items/forDlg/item24";
		itemInfo [24].exImg = null;
		itemInfo [24].exImgS = null;
		itemInfo [24].isAbleToCombine = false;
		itemInfo [24].isAbleToDismantle = false;

		itemInfo [25].itemNo = 25;
		itemInfo [25].itemImgBox = "items/forItembox/item25";
		itemInfo [25].itemImgDlg = "items/forDlg/item25";
		itemInfo [25].exImg = null;
		itemInfo [25].exImgS = null;
		itemInfo [25].isAbleToCombine = false;
		itemInfo [25].isAbleToDismantle = false;

		itemInfo [26].itemNo = 26;
		itemInfo [26].itemImgBox = "items/forItembox/item26";
		itemInfo [26].itemImgDlg = "items/forDlg/item26";
		itemInfo [26].exImg = null;
		itemInfo [26].exImgS = null;
		itemInfo [26].isAbleToCombine = false;
		itemInfo [26].isAbleToDismantle = false;

		itemInfo [27].itemNo = 27;
		itemInfo [27].itemImgBox = "items/forItembox/item27";
		itemInfo [27].itemImgDlg = "items/forDlg/item27";
		itemInfo [27].exImg = null;
		itemInfo [27].exImgS = null;
		itemInfo [27].isAbleToCombine = false;
		itemInfo [27].isAbleToDismantle = false;

		itemInfo [28].itemNo = 28;
		itemInfo [28].itemImgBox = "items/forItembox/item28";
		itemInfo [28].itemImgDlg = "items/forDlg/item28";
		itemInfo [28].exImg = null;
		itemInfo [28].exImgS = null;
		itemInfo [28].isAbleToCombine = false;
		itemInfo [28].isAbleToDismantle = false;

		itemInfo [29].itemNo = 29;
		itemInfo [29].itemImgBox = "items/forItembox/item29";
		itemInfo [29].itemImgDlg = "items/forDlg/item29";
		itemInfo [29].exImg = null;
		itemInfo [29].exImgS = null;
		itemInfo [29].isAbleToCombine = false;
		itemInfo [29].isAbleToDismantle = false;

		itemInfo [30].itemNo = 30;
		itemInfo [30].itemImgBox = "items/forItembox/item30";
		itemInfo [30].itemImgDlg = "items/forDlg/item30";
		itemInfo [30].exImg = null;
		itemInfo [30].exImgS = null;
		itemInfo [30].isAbleToCombine = false;
		itemInfo [30].isAbleToDismantle = false;

		itemInfo [31].itemNo = 31;
		itemInfo [31].itemImgBox = "items/forItembox/item31";
		itemInfo [31].itemImgDlg = "items/forDlg/item31";
		itemInfo [31].exImg = null;
		itemInfo [31].exImgS = null;
		itemInfo [31].isAbleToCombine = false;
		itemInfo [31].isAbleToDismantle = false;

		itemInfo [32].itemNo = 32;
		itemInfo [32].itemImgBox = "items/forItembox/item32";
		itemInfo [32].itemImgDlg = "items/forDlg/item32";
		itemInfo [32].exImg = null;
		itemInfo [32].exImgS = null;
		itemInfo [32].isAbleToCombine = true;
		// Mirror of item 18's second recipe: 32 with 18 gives 27.
		itemInfo [32].combineData = new int[]{ 18 };
		itemInfo [32].combineResult = new int[]{ 27 };
		itemInfo [32].isAbleToDismantle = false;

		itemInfo [33].itemNo = 33;
		itemInfo [33].itemImgBox = "items/forItembox/item33";
		itemInfo [33].itemImgDlg = "items/forDlg/item33";
		itemInfo [33].exImg = null;
		itemInfo [33].exImgS = null;
		itemInfo [33].isAbleToCombine = true;
		// Mirror of item 18's first recipe: 33 with 18 gives 19.
		itemInfo [33].combineData = new int[]{ 18 };
		itemInfo [33].combineResult = new int[]{ 19 };
		itemInfo [33].isAbleToDismantle = false;
	}
}
