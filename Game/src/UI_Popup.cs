using UnityEngine;

/// <summary>
/// A popup added under a UI root. Its opener sets the fields right after adding it; Start shows
/// the text of textKey. Yes acts by popupId (10 invites, 11 shares, 12 opens the game's page, 13
/// opens the help panel, from the score screen; 2 opens the shop's gold tab) and closes it; No
/// closes it.
/// </summary>
public class UI_Popup : MonoBehaviour {

	public enum enumPopupButtons { Yes, Yes_No, Text1 }
	public enum enumPopupType { info, warning, question }
	public enum enumPopupLines { three = 3, four = 4 }
	// apart from the ids the score screen uses: 0, 5 and 10 to 13
	public enum enumPopupId { somethingwrong = 1, shop_gold_not_enough = 2 }

	public int popupId;
	public int lines;
	public bool pauseGame;
	public string textKey;
	public string text1Key;
	public string text2Key;
	public enumPopupButtons popupButtons;
	public enumPopupType popupType;

	void Start () {
		// Without a textKey the opener fills the label itself.
		if (string.IsNullOrEmpty (textKey)) {
			return;
		}
		foreach (Transform child in transform) {
			if (child.gameObject.name == "UI_Popup2") {
				foreach (Transform child2 in child) {
					if (child2.gameObject.name == "Label") {
						child2.gameObject.GetComponent<UILabel> ().text = Localization.Get (textKey);
					}
				}
			}
		}
	}

	public void ClickYes () {
		if (popupId == 10) {
			FindObjectOfType<UI_click_score> ().Facebook_Invite ();
		} else if (popupId == 11) {
			FindObjectOfType<UI_click_score> ().Facebook_Share ();
		} else if (popupId == 12) {
			globals.goto_Link ("http://www.coin-studio.example/online/rainingcoins/gotoapp.html");
		} else if (popupId == 13) {
			FindObjectOfType<UI_click_score> ().Click_Help ();
		} else if (popupId == (int) enumPopupId.shop_gold_not_enough) {
			FindObjectOfType<UI_menu_shop> ().Clicked_TabGold ();
		}
		Destroy (gameObject);
	}

	public void ClickNo () {
		Destroy (gameObject);
	}
}
