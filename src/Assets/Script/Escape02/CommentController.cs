/*
 * Shows a short text comment for a numbered case, choosing Japanese or English strings from the
 * system language. openComArea sets the open flag, clears the text, picks the language, fills the
 * text and activates the object, in that order. Case 14 reads several FlagController flags to
 * choose its message. GamesceneController checks isOpenCalled to decide when to call closeComArea.
 */
using UnityEngine;
using UnityEngine.UI;

public class CommentController : MonoBehaviour
{
	public Text comText;
	/// <summary>
	/// Recomputed on every open, so a change of system language takes effect at the next
	/// openComArea.
	/// </summary>
	private bool isLangJa;
	/// <summary>
	/// True from openComArea until closeComArea, including the instant close for case 14.
	/// </summary>
	public bool isOpenCalled = false;

	/// <summary>
	/// Index into FlagController.flagNo that separates the first two case 14 branches.
	/// </summary>
	private int divFlagNo=93;

	public void openComArea(int _val)
	{
		isOpenCalled = true;

		initialSetUp();
		setComText(_val);

		gameObject.SetActive(true);

		// For case 14 with flagNo[26] below 3 the panel is hidden again at once and its text
		// cleared, so nothing stays shown; for example flagNo[26]=2 gives no visible comment.
		if(_val==14 && FlagController.Instance.flagNo[26]<3) {
			closeComArea();
		}
	}

	public void closeComArea()
	{
		isOpenCalled = false;
		gameObject.SetActive(false);
		comText.text = null;
	}

	private void initialSetUp()
	{
		// Clearing first means a value with no case, or case 14 with no matching branch, shows an
		// empty panel instead of the previous text.
		comText.text = null;
		// Compares the enum name, so only the value Japanese selects Japanese; every other
		// language falls to English.
		string setLang = Application.systemLanguage.ToString();

		if (setLang == "Japanese")
		{
			isLangJa = true;
		} else {
			isLangJa = false;
		}
	}

	private void setComText(int _val)
	{
		// Both switches use the same case numbers, so a new message needs a case in each.
		if (isLangJa) {
			switch (_val) {
			case 0:
				comText.text = "サルがイタズラしたらしい。動かない。";
				break;
			case 1:
				comText.text = "温泉...";
				break;
			case 2:
				comText.text = "布の印";
				break;
			case 3:
				comText.text = "鉢の印";
				break;
			case 4:
				comText.text = "貝の印";
				break;
			case 5:
				comText.text = "玉の印";
				break;
			case 6:
				comText.text = "枝の印";
				break;
			case 7:
				comText.text = "弓矢の的がある";
				break;
			case 8:
				comText.text = "鍵がないと開かない";
				break;
			case 9:
				comText.text = "熱くてさわれない";
				break;
			case 10:
				comText.text = "空の湯飲みがある";
				break;
			case 11:
				comText.text = "固い紐できつく縛ってある";
				break;
			case 12:
				comText.text = "きつくハマってる";
				break;
			case 13:
				comText.text = "透けてさわれない";
				break;
			case 14:
				// Branches are tested top-down and the first match wins: flagNo[27]=1,
				// flagNo[46]=0, flagNo[93]=1 picks the first text; flagNo[27]=1 with flagNo[93]=0
				// picks the second even if flagNo[12]=1. If none match, for example flagNo[26]=4
				// with the others 0, the text stays null.
				if(FlagController.Instance.flagNo[27]==1 && 
					FlagController.Instance.flagNo[46]==0 && 
					FlagController.Instance.flagNo[divFlagNo]==1) {
					comText.text = "天井が光をさえぎっている";
				} else if(FlagController.Instance.flagNo[27]==1 &&
					FlagController.Instance.flagNo[divFlagNo]==0) {
					comText.text = "光っている...";
				} else if(FlagController.Instance.flagNo[12]==1) {
					comText.text = "どこまで成長するんだろう？";
				} else if(FlagController.Instance.flagNo[14]>0) {
					comText.text = "どんどん伸びている";
				} else if(FlagController.Instance.flagNo[21]==1) {
					comText.text = "竹が生えてきた";
				} else if(FlagController.Instance.flagNo[26]==3) {
					comText.text = "何か生えてきた";
				}
				break;
			case 15:
				comText.text = "水がたっぷり入っている";
				break;
			case 16:
				comText.text = "穴に何かを入れる？";
				break;
			case 17:
				comText.text = "天に帰る道が降りてきた";
				break;
			default:
				break;
			}

		} else {
			switch (_val) {
			case 0:
				comText.text = "Because of the monkeys prank, this can't work.";
				break;
			case 1:
				comText.text = "A hot spring mark.";
				break;
			case 2:
				comText.text = "A cloth mark.";
				break;
			case 3:
				comText.text = "A bowl mark.";
				break;
			case 4:
				comText.text = "A shellfish mark.";
				break;
			case 5:
				comText.text = "A ball mark.";
				break;
			case 6:
				comText.text = "A branch mark.";
				break;
			case 7:
				comText.text = "A target of the arrow.";
				break;
			case 8:
				comText.text = "Need a key to open.";
				break;
			case 9:
				comText.text = "Too hot to get.";
				break;
			case 10:
				comText.text = "There is an empty teacup.";
				break;
			case 11:
				comText.text = "Fixed with very hard string...";
				break;
			case 12:
				comText.text = "Too tight to pull it out...";
				break;
			case 13:
				comText.text = "Can not touch.";
				break;
			case 14:
				// Same branch order and conditions as the Japanese case 14, so both languages
				// select the same state.
				if(FlagController.Instance.flagNo[27]==1 && 
					FlagController.Instance.flagNo[46]==0 && 
					FlagController.Instance.flagNo[divFlagNo]==1) {
					comText.text = "The Roof blocking the light.";
				} else if(FlagController.Instance.flagNo[27]==1 &&
					FlagController.Instance.flagNo[divFlagNo]==0) {
					comText.text = "It is shining...";
				} else if(FlagController.Instance.flagNo[12]==1) {
					comText.text = "I wonder how hight the bamboo grows...";
				} else if(FlagController.Instance.flagNo[14]>0) {
					comText.text = "The bamboo is still growing...";
				} else if(FlagController.Instance.flagNo[21]==1) {
					comText.text = "A Bamboo has been growing.";
				} else if(FlagController.Instance.flagNo[26]==3) {
					comText.text = "Something has been growing.";
				}
				break;
			case 15:
				comText.text = "There is plenty of water.";
				break;
			case 16:
				comText.text = "Put something into this hole.";
				break;
			case 17:
				comText.text = "A way to my home came down.";
				break;
			default:
				break;
			}
		}
	}
}
