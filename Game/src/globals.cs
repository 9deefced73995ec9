using System.Reflection;
using UnityEngine;

/// <summary>
/// The game's shared values. The saved ones (SV_* and MN_WORLD*) are read from PlayerPrefs the
/// first time globals is used and written back by save_globals; the others last until the game closes.
/// </summary>
public static class globals {

	// build settings
	public static int GL_ANALYTICS = 1;
	public static int GL_ADS = 1;
	public static int GL_INAPP = 1;
	public static int GL_FACEBOOK = 0;		// 1 once Facebook has started
	public static string GL_STORENAME = "";

	// saved values; a first run has them all 0 but music, sound and ads
	public static int SV_GOLD, SV_HELPPIGS, SV_HELPLINES, SV_HELP3;
	public static int SV_MUSIC = 1, SV_SOUND = 1, SV_SEEADS = 1;
	public static int SV_CLOTHES_COLOR, SV_CLOTHES_SKIRT1, SV_CLOTHES_SKIRT2, SV_CLOTHES_SKIRT3;
	public static int SV_HEAD_GLASS, SV_HEAD_CLOWN, SV_HEAD_MASK, SV_HEAD_DISCO, SV_HEAD_CROWN;
	public static int SV_COSTUME_NINJA, SV_COSTUME_HERO, SV_COSTUME_SANTA, SV_COSTUME_ELF;
	public static int MN_WORLD1, MN_WORLD2, MN_WORLD3, MN_WORLD4;
	public static int MN_WORLD1_COUNT, MN_WORLD2_COUNT, MN_WORLD3_COUNT, MN_WORLD4_COUNT;
	public static int[] MN_WORLD1_BUTT = new int[20];
	public static int[] MN_WORLD2_BUTT = new int[20];
	public static int[] MN_WORLD3_BUTT = new int[20];
	public static int[] MN_WORLD4_BUTT = new int[20];

	// until the game closes
	public static int MN_RETURNMENU;
	public static int glob_transition;
	public static int glob_game_count;
	public static int glob_countreload;
	public static string glob_melderio_ad = "";
	public static int houseads_help;
	public static int interstitial_ok;
	public static int samsungtvad;
	public static int countads_gold;
	public static int notification_invite = 1;	// 1 until the player has invited
	public static int notification_share = 1;	// 1 until the player has shared
	// the stars that finish a world
	public static int glob_pista1_vasi = 60;
	public static int glob_pista2_vasi = 60;
	public static int glob_pista3_vasi = 60;
	public static int glob_pista4_vasi = 60;

	static globals () {
		foreach (FieldInfo field in saved ()) {
			if (field.FieldType == typeof(int[])) {
				int[] values = (int[]) field.GetValue (null);
				for (int i = 0; i < values.Length; i++) {
					values [i] = PlayerPrefs.GetInt (field.Name + "_" + i, values [i]);
				}
			} else {
				field.SetValue (null, PlayerPrefs.GetInt (field.Name, (int) field.GetValue (null)));
			}
		}
		GoogleMobileAd.OnInterstitialLoaded += () => interstitial_ok = 1;
	}

	static System.Collections.Generic.IEnumerable<FieldInfo> saved () {
		foreach (FieldInfo field in typeof(globals).GetFields (BindingFlags.Public | BindingFlags.Static)) {
			if (field.Name.StartsWith ("SV_") || field.Name.StartsWith ("MN_WORLD")) {
				yield return field;
			}
		}
	}

	public static void save_globals () {
		foreach (FieldInfo field in saved ()) {
			if (field.FieldType == typeof(int[])) {
				int[] values = (int[]) field.GetValue (null);
				for (int i = 0; i < values.Length; i++) {
					PlayerPrefs.SetInt (field.Name + "_" + i, values [i]);
				}
			} else {
				PlayerPrefs.SetInt (field.Name, (int) field.GetValue (null));
			}
		}
		PlayerPrefs.Save ();
	}

	/// <summary>
	/// The colour of 0-255 channels.
	/// </summary>
	public static Color hexColor (int r, int g, int b, int a) {
		return new Color (r / 255f, g / 255f, b / 255f, a / 255f);
	}

	public static void get_Achievement (string id) {
		Social.ReportProgress (id, 100.0, (bool success) => {});
	}

	/// <summary>
	/// "melderio" opens the page of the advertised app, glob_melderio_ad, on the studio's site.
	/// </summary>
	public static void goto_Link (string link) {
		if (link == "melderio") {
			Application.OpenURL ("http://www.coin-studio.example/online/" + glob_melderio_ad + "/gotoapp.html");
		} else {
			Application.OpenURL (link);
		}
	}

	/// <summary>
	/// Buys a gold pack from the store; the open shop gets the gold once it is paid.
	/// </summary>
	public static void buy_InApp (string productId) {
		Billing.Buy (productId, (string product, bool paid) => {
			UI_menu_shop shop = Object.FindObjectOfType<UI_menu_shop> ();
			if (shop == null) {
				return;
			}
			if (!paid) {
				shop.payCancelled ();
			} else if (product == "gold1") {
				shop.Actually_Buy_Gold1 ();
			} else if (product == "gold2") {
				shop.Actually_Buy_Gold2 ();
			} else if (product == "gold3") {
				shop.Actually_Buy_Gold3 ();
			} else if (product == "gold4") {
				shop.Actually_Buy_Gold4 ();
			}
		});
	}
}
