/*
 * Runs the shop panel. When it is created, it picks the UI root that its popups attach to, shows
 * the gold balance, and hides every entry that the saved globals mark as owned or that is not
 * offered on this platform. Tab handlers switch which item list and heading are visible. Item
 * handlers spend globals.SV_GOLD, grant the item, hide one-off entries, refresh counters, save and
 * confirm with a popup built from target_popup. Gold comes in three ways: store purchases started
 * through globals.buy_InApp and credited by the Actually_Buy_Gold methods, a reward for an
 * interstitial ad, and a per-friend reward for Facebook invites. Persistent state lives in the
 * static globals class, so each change is followed by globals.save_globals.
 */
using UnityEngine;
using Facebook.Unity;
using System.Collections.Generic;
using UnityEngine.Analytics;

/// <summary>
/// Expects an AudioSource on the same GameObject for purchase sounds. It also expects a child chain
/// Back Panel, background box, Menu top, UI_Gold, Text that holds the balance label
/// UpdateGoldNumber writes to.
/// </summary>
public class UI_menu_shop : MonoBehaviour {

	private  string itemNo;
	/// <summary>
	/// Parent for every popup this panel creates. It is chosen in Awake and stays null until then,
	/// so the popup methods rely on Awake having run.
	/// </summary>
	private GameObject uiroot;
	/// <summary>
	/// Prices in gold, compared against globals.SV_GOLD. Because these are public serialized
	/// fields, values set on the component in the Inspector take precedence over these
	/// initializers.
	/// </summary>
	public int CostHelpPig1 = 20 * 100;  //2000
	public int CostHelpPig2 = 20 * 450;  //9000
	public int CostHelpPig3 = 20 * 4000;  //80000
	/// <summary>
	/// Help line packs. CostHelpLine2 evaluates to 5000 and buys 100 lines, against 2000 for 20
	/// lines.
	/// </summary>
	public int CostHelpLine1 = 2000;
	public int CostHelpLine2 = 500*10;
	/// <summary>
	/// The colour prices buy consumable counts (+5 and +20) and stay on sale. The skirt prices buy
	/// one-off items that are hidden once owned.
	/// </summary>
	public int CostClothesColor1 = 49;
	public int CostClothesColor2 = 99;
	public int CostClothesSkirt2 = 299;
	public int CostClothesSkirt3 = 299;
	/// <summary>
	/// Head items and costumes are one-off purchases. Each owned one is hidden in Awake and again
	/// right after it is bought.
	/// </summary>
	public int CostHeadGlasses = 499;
	public int CostHeadClown = 499;
	public int CostHeadMask = 499;
	public int CostHeadDisco = 599;
	public int CostHeadCrown = 599;
	public int CostCostume1 = 599;
	public int CostCostume2 = 599;
	public int CostCostume3 = 599;
	public int CostCostume4 = 599;

	/// <summary>
	/// One item list per tab. Awake and the buy handlers find entries inside these lists by child
	/// name, such as "01 Item", so renaming children in the scene stops them from being hidden.
	/// </summary>
	public GameObject scroll_help;
	public GameObject scroll_clothes;
	public GameObject scroll_head;
	public GameObject scroll_costume;
	public GameObject scroll_gold;
	/// <summary>
	/// Shared heading label whose text and localization key each tab handler rewrites.
	/// </summary>
	public GameObject label;
	/// <summary>
	/// Single scrollbar shared by all lists. It is reset to 0 whenever a list changes or a tab
	/// opens.
	/// </summary>
	public GameObject scrollbar;
	/// <summary>
	/// Prefab instantiated under uiroot for every message. It must carry a UI_Popup component, and
	/// for the invite message it also needs a UI_Popup2/Label child.
	/// </summary>
	public GameObject target_popup;

	public GameObject tabGold;
	/// <summary>
	/// The four numbered tabs come in off/on pairs. After Clicked_Tab1 to Clicked_Tab4 each pair
	/// shows exactly one variant, while Clicked_TabGold leaves every on variant inactive.
	/// </summary>
	public GameObject tab1off;
	public GameObject tab2off;
	public GameObject tab3off;
	public GameObject tab4off;
	public GameObject tab1on;
	public GameObject tab2on;
	public GameObject tab3on;
	public GameObject tab4on;


	// Use this for initialization
	void Awake(){
		// A finishpista of 0 or less picks "UI Root", and a positive value picks "UI Root2".
		// GameObject.Find returns null when no active object has that name, and the popup methods
		// then have no parent to attach to.
		if (gameplay.finishpista <= 0)
			uiroot = GameObject.Find ("UI Root");
		else
			uiroot = GameObject.Find ("UI Root2");

		// Fills the balance label before the first frame. Later balance changes need another call,
		// which every gold-changing method in this class makes.
		UpdateGoldNumber ();


		// Help pigs stop being sold at 200 or more. All three pig packs are hidden and the other
		// help entries are left as they are.
		if (globals.SV_HELPPIGS >= 200) {
			foreach (Transform child in scroll_help.transform) {
				if (child.gameObject.name == "01 Item") {
					child.gameObject.SetActive (false);
				}
				if (child.gameObject.name == "02 Item") {
					child.gameObject.SetActive (false);
				}
				if (child.gameObject.name == "03 Item") {
					child.gameObject.SetActive (false);
				}
			}
		}

		// Only the two skirts are one-off purchases here. Children 03 and 04 are hidden when their
		// saved flags are positive; the other children are untouched.
		foreach (Transform child in scroll_clothes.transform) {
			if (globals.SV_CLOTHES_SKIRT2 > 0 && child.gameObject.name == "03 Item") {
				child.gameObject.SetActive (false);
			}
			if (globals.SV_CLOTHES_SKIRT3 > 0 && child.gameObject.name == "04 Item") {
				child.gameObject.SetActive (false);
			}
		}

		// Each head flag maps to one child: glasses 01, clown 02, mask 03, disco 04, crown 05.
		// Clicked_Tab3_Item1 to Item5 use the same mapping when they hide a bought entry.
		foreach (Transform child in scroll_head.transform) {
			if (globals.SV_HEAD_GLASS > 0 && child.gameObject.name == "01 Item") {
				child.gameObject.SetActive (false);
			}
			if (globals.SV_HEAD_CLOWN > 0 && child.gameObject.name == "02 Item") {
				child.gameObject.SetActive (false);
			}
			if (globals.SV_HEAD_MASK > 0 && child.gameObject.name == "03 Item") {
				child.gameObject.SetActive (false);
			}
			if (globals.SV_HEAD_DISCO > 0 && child.gameObject.name == "04 Item") {
				child.gameObject.SetActive (false);
			}
			if (globals.SV_HEAD_CROWN > 0 && child.gameObject.name == "05 Item") {
				child.gameObject.SetActive (false);
			}
		}

		// Costume flags map to children in the same order that Clicked_Tab4_Item1 to Item4 use:
		// ninja 01, hero 02, santa 03, elf 04.
		foreach (Transform child in scroll_costume.transform) {
			if (globals.SV_COSTUME_NINJA > 0 && child.gameObject.name == "01 Item") {
				child.gameObject.SetActive (false);
			}
			if (globals.SV_COSTUME_HERO > 0 && child.gameObject.name == "02 Item") {
				child.gameObject.SetActive (false);
			}
			if (globals.SV_COSTUME_SANTA > 0 && child.gameObject.name == "03 Item") {
				child.gameObject.SetActive (false);
			}
			if (globals.SV_COSTUME_ELF > 0 && child.gameObject.name == "04 Item") {
				child.gameObject.SetActive (false);
			}
		}



		// Gold offers depend on both the platform and globals.GL_INAPP. On Android and iPhone,
		// GL_INAPP 0 hides the four paid packs 01 to 04 and leaves the ad and invite offers 05 and
		// 06. Any other GL_INAPP value hides nothing there.
		if (Application.platform == RuntimePlatform.Android || Application.platform == RuntimePlatform.IPhonePlayer) {
			if (globals.GL_INAPP == 0) {
				foreach (Transform child in scroll_gold.transform) {
					if (child.gameObject.name == "01 Item") {
						child.gameObject.SetActive (false);
					}
					if (child.gameObject.name == "02 Item") {
						child.gameObject.SetActive (false);
					}
					if (child.gameObject.name == "03 Item") {
						child.gameObject.SetActive (false);
					}
					if (child.gameObject.name == "04 Item") {
						child.gameObject.SetActive (false);
					}
				}
			}
		}else if (Application.platform == RuntimePlatform.WindowsWebPlayer || Application.platform == RuntimePlatform.OSXWebPlayer || Application.platform == RuntimePlatform.WSAPlayerARM) {
			// Web players and WSAPlayerARM land here. WSAPlayerARM is tested in this branch first,
			// so the later branch never receives it. GL_INAPP 0 hides the paid packs, and GL_INAPP
			// 1 hides only the ad offer 05.
			if (globals.GL_INAPP == 0) {
				foreach (Transform child in scroll_gold.transform) {
					if (child.gameObject.name == "01 Item") {
						child.gameObject.SetActive (false);
					}
					if (child.gameObject.name == "02 Item") {
						child.gameObject.SetActive (false);
					}
					if (child.gameObject.name == "03 Item") {
						child.gameObject.SetActive (false);
					}
					if (child.gameObject.name == "04 Item") {
						child.gameObject.SetActive (false);
					}
				}
			} else if (globals.GL_INAPP == 1) {
				foreach (Transform child in scroll_gold.transform) {
					if (child.gameObject.name == "05 Item") {
						child.gameObject.SetActive (false);
					}
				}
			}
		}else if (Application.platform == RuntimePlatform.WP8Player || Application.platform == RuntimePlatform.WSAPlayerX86 || Application.platform == RuntimePlatform.WSAPlayerX64 || Application.platform == RuntimePlatform.WSAPlayerARM || Application.platform == RuntimePlatform.BlackBerryPlayer || Application.platform == RuntimePlatform.WindowsPlayer || Application.platform == RuntimePlatform.LinuxPlayer || Application.platform == RuntimePlatform.OSXPlayer) {
			// Standalone and remaining store platforms: GL_INAPP 0 hides all six offers, and
			// GL_INAPP 1 hides 05 and 06, leaving only the paid packs. The Windows and macOS
			// editors fall through to the empty branches below, so every offer is shown there.
			if (globals.GL_INAPP == 0) {
				foreach (Transform child in scroll_gold.transform) {
					if (child.gameObject.name == "01 Item") {
						child.gameObject.SetActive (false);
					}
					if (child.gameObject.name == "02 Item") {
						child.gameObject.SetActive (false);
					}
					if (child.gameObject.name == "03 Item") {
						child.gameObject.SetActive (false);
					}
					if (child.gameObject.name == "04 Item") {
						child.gameObject.SetActive (false);
					}
					if (child.gameObject.name == "05 Item") {
						child.gameObject.SetActive (false);
					}
					if (child.gameObject.name == "06 Item") {
						child.gameObject.SetActive (false);
					}
				}
			} else if (globals.GL_INAPP == 1) {
				foreach (Transform child in scroll_gold.transform) {
					if (child.gameObject.name == "05 Item") {
						child.gameObject.SetActive (false);
					}
					if (child.gameObject.name == "06 Item") {
						child.gameObject.SetActive (false);
					}
				}
			}
		}else if (Application.platform == RuntimePlatform.WindowsEditor) {
			
		}else if (Application.platform == RuntimePlatform.OSXEditor) {
			
		}
		
	}
	

	void Start () {
		// Preloads an interstitial only when three things hold: the player sees ads (SV_SEEADS 1,
		// which each Actually_Buy_Gold method sets to 0), ads are enabled, and no ad is marked
		// ready. When no InternetReachabilityVerifier instance exists, the network is assumed to
		// be up.
		if (globals.SV_SEEADS == 1 && globals.GL_ADS == 1 && globals.interstitial_ok == 0) {
			//Interstitial
			bool isnetWorking = true;
			if (InternetReachabilityVerifier.Instance != null) {
				isnetWorking =  ( InternetReachabilityVerifier.Instance.status == InternetReachabilityVerifier.Status.NetVerified); // could be any bool value method
			}
			if (isnetWorking) {
				// interstitial_ok stays 0 after this load. Clicked_Gold_Buy5 refuses to show an ad
				// until the flag reads 1.
				globals.interstitial_ok = 0;
				GoogleMobileAd.LoadInterstitialAd ();
			}
		}
	}

	void Update () {
		
	}

	/// <summary>
	/// Closes the shop and returns control to the screen it covered. Every branch sets
	/// Time.timeScale back to 1, so a game frozen for the shop resumes.
	/// </summary>
	public void Clicked_Back () {
		if (Application.loadedLevelName == "Menu") {
			// Unity defers Destroy to the end of the frame, so the lines after it still run on
			// this object.
			Destroy (this.gameObject);
			// Menu scene: re-enables the exit key binding. If "UI_Gameplay_Exit" is not found,
			// Find returns null and the GetComponent call throws.
			GameObject.Find ("UI_Gameplay_Exit").GetComponent<UIKeyBinding> ().enabled = true;
			Time.timeScale = 1f;
		} else {
			if (gameplay.finishpista <= 0) {
				Destroy (this.gameObject);

				// During play before the finish, the pause button's collider and key binding are
				// switched back on so it responds again.
				GameObject.Find ("UI_Gameplay_Pause").GetComponent<BoxCollider> ().enabled = true;
				GameObject.Find ("UI_Gameplay_Pause").GetComponent<UIKeyBinding> ().enabled = true;
				Time.timeScale = 1f;
			} else {
				// After the finish there is no pause control to restore, so only the time scale is
				// reset.
				Destroy (this.gameObject);

				Time.timeScale = 1f;
			}
		}
	}

	/// <summary>
	/// Walks a fixed path of child names, one nested loop per level, and writes SV_GOLD into the
	/// UILabel at the end. If any name on the path differs, nothing is updated and no error is
	/// raised. Every child that matches at a level is visited, so duplicate names all receive the
	/// text.
	/// </summary>
	void UpdateGoldNumber() {
		foreach (Transform child in this.gameObject.transform) {
			if (child.gameObject.name == "Back Panel") {
				foreach (Transform child2 in child.transform) {
					if (child2.gameObject.name == "background box") {
						foreach (Transform child3 in child2.transform) {
							if (child3.gameObject.name == "Menu top") {
								foreach (Transform child4 in child3.transform) {
									if (child4.gameObject.name == "UI_Gold") {
										foreach (Transform child5 in child4.transform) {
											if (child5.gameObject.name == "Text") {
												child5.gameObject.GetComponent<UILabel>().text = globals.SV_GOLD.ToString();
											}
										}
									}
								}
							}
						}
					}
				}
			}
		}
	}

	/// <summary>
	/// Builds a three-line warning popup with a single Yes button and the "internet" text key.
	/// pauseGame is false, so the shop keeps running underneath it.
	/// </summary>
	public void somethingWrong () {
		GameObject myObj = NGUITools.AddChild (uiroot, target_popup);
		myObj.GetComponent<UI_Popup> ().popupId = (int) UI_Popup.enumPopupId.somethingwrong;
		myObj.GetComponent<UI_Popup> ().lines = (int) UI_Popup.enumPopupLines.three;
		myObj.GetComponent<UI_Popup> ().pauseGame = false;
		myObj.GetComponent<UI_Popup> ().textKey = "internet";
		myObj.GetComponent<UI_Popup> ().text1Key = "buy";
		myObj.GetComponent<UI_Popup> ().text2Key = "buy";
		myObj.GetComponent<UI_Popup> ().popupButtons = UI_Popup.enumPopupButtons.Yes;
		myObj.GetComponent<UI_Popup> ().popupType = UI_Popup.enumPopupType.warning;
	}
	/// <summary>
	/// Same popup as somethingWrong, but with the "cancel pay" text key.
	/// </summary>
	public void payCancelled () {
		GameObject myObj = NGUITools.AddChild (uiroot, target_popup);
		myObj.GetComponent<UI_Popup> ().popupId = (int) UI_Popup.enumPopupId.somethingwrong;
		myObj.GetComponent<UI_Popup> ().lines = (int) UI_Popup.enumPopupLines.three;
		myObj.GetComponent<UI_Popup> ().pauseGame = false;
		myObj.GetComponent<UI_Popup> ().textKey = "cancel pay";
		myObj.GetComponent<UI_Popup> ().text1Key = "buy";
		myObj.GetComponent<UI_Popup> ().text2Key = "buy";
		myObj.GetComponent<UI_Popup> ().popupButtons = UI_Popup.enumPopupButtons.Yes;
		myObj.GetComponent<UI_Popup> ().popupType = UI_Popup.enumPopupType.warning;
	}

	/// <summary>
	/// Returns true when the reachability verifier reports NetVerified, or when no verifier
	/// instance exists. On false it raises the same internet warning as somethingWrong, so callers
	/// only have to stop.
	/// </summary>
	bool InternetOn() {
		bool isnetWorking = true;
		if (InternetReachabilityVerifier.Instance != null) {
			isnetWorking =  ( InternetReachabilityVerifier.Instance.status == InternetReachabilityVerifier.Status.NetVerified); // could be any bool value method
		}
		if (isnetWorking) {
			return true;
		} else {
			GameObject myObj = NGUITools.AddChild (uiroot, target_popup);
			myObj.GetComponent<UI_Popup> ().popupId = (int) UI_Popup.enumPopupId.somethingwrong;
			myObj.GetComponent<UI_Popup> ().lines = (int) UI_Popup.enumPopupLines.three;
			myObj.GetComponent<UI_Popup> ().pauseGame = false;
			myObj.GetComponent<UI_Popup> ().textKey = "internet";
			myObj.GetComponent<UI_Popup> ().text1Key = "buy";
			myObj.GetComponent<UI_Popup> ().text2Key = "buy";
			myObj.GetComponent<UI_Popup> ().popupButtons = UI_Popup.enumPopupButtons.Yes;
			myObj.GetComponent<UI_Popup> ().popupType = UI_Popup.enumPopupType.warning;
			return false;
		}
	}

	/// <summary>
	/// Also requires interstitial_ok to be 1, so an ad that is not ready produces the same internet
	/// warning as a network failure. For example, being online with interstitial_ok at 0 still
	/// returns false and shows the popup.
	/// </summary>
	bool InternetOnAds() {
		bool isnetWorking = true;
		if (InternetReachabilityVerifier.Instance != null) {
			isnetWorking =  ( InternetReachabilityVerifier.Instance.status == InternetReachabilityVerifier.Status.NetVerified); // could be any bool value method
		}
		if (isnetWorking && (globals.interstitial_ok == 1)) {
			return true;
		} else {
			GameObject myObj = NGUITools.AddChild (uiroot, target_popup);
			myObj.GetComponent<UI_Popup> ().popupId = (int) UI_Popup.enumPopupId.somethingwrong;
			myObj.GetComponent<UI_Popup> ().lines = (int) UI_Popup.enumPopupLines.three;
			myObj.GetComponent<UI_Popup> ().pauseGame = false;
			myObj.GetComponent<UI_Popup> ().textKey = "internet";
			myObj.GetComponent<UI_Popup> ().text1Key = "buy";
			myObj.GetComponent<UI_Popup> ().text2Key = "buy";
			myObj.GetComponent<UI_Popup> ().popupButtons = UI_Popup.enumPopupButtons.Yes;
			myObj.GetComponent<UI_Popup> ().popupType = UI_Popup.enumPopupType.warning;
			return false;
		}
	}




	/// <summary>
	/// Starts the first paid gold pack. This pack skips the InternetOn check that packs 2 to 4
	/// make. The analytics event is sent before the platform test, so taps in editors and desktop
	/// players are logged even though nothing is bought there.
	/// </summary>
	public void Clicked_Gold_Buy1 () {
		if (globals.GL_ANALYTICS == 1) {
			Analytics.CustomEvent("Shop", new Dictionary<string, object>
				{
					{ "Gold1", 0 },
				});
		}
		// Editors and Windows, Linux and macOS players take the empty branch. Every other platform
		// passes the product key "gold1" to globals.buy_InApp.
		if (Application.platform == RuntimePlatform.WindowsEditor || Application.platform == RuntimePlatform.OSXEditor || Application.platform == RuntimePlatform.WindowsPlayer
			|| Application.platform == RuntimePlatform.LinuxPlayer || Application.platform == RuntimePlatform.OSXPlayer) {

		} else {
			globals.buy_InApp ("gold1");
		}
	}
	public void Clicked_Gold_Buy2 () {
		// Packs 2 to 4 first require InternetOn, which shows the warning popup and ends the
		// handler when offline. Analytics and the store call happen only after that check passes.
		if (InternetOn ()) {
			if (globals.GL_ANALYTICS == 1) {
				Analytics.CustomEvent("Shop", new Dictionary<string, object>
					{
						{ "Gold2", 0 },
					});
			}
			if (Application.platform == RuntimePlatform.WindowsEditor || Application.platform == RuntimePlatform.OSXEditor || Application.platform == RuntimePlatform.WindowsPlayer
				|| Application.platform == RuntimePlatform.LinuxPlayer || Application.platform == RuntimePlatform.OSXPlayer) {

			} else {
				globals.buy_InApp ("gold2");
			}
		}
	}
	public void Clicked_Gold_Buy3 () {
		// Same flow as Clicked_Gold_Buy2, with the analytics name Gold3 and the product key gold3.
		if (InternetOn ()) {
			if (globals.GL_ANALYTICS == 1) {
				Analytics.CustomEvent("Shop", new Dictionary<string, object>
					{
						{ "Gold3", 0 },
					});
			}
			if (Application.platform == RuntimePlatform.WindowsEditor || Application.platform == RuntimePlatform.OSXEditor || Application.platform == RuntimePlatform.WindowsPlayer
				|| Application.platform == RuntimePlatform.LinuxPlayer || Application.platform == RuntimePlatform.OSXPlayer) {

			} else {
				globals.buy_InApp ("gold3");
			}
		}
	}
	public void Clicked_Gold_Buy4 () {
		// Same flow as Clicked_Gold_Buy2, with the analytics name Gold4 and the product key gold4.
		if (InternetOn ()) {
			if (globals.GL_ANALYTICS == 1) {
				Analytics.CustomEvent("Shop", new Dictionary<string, object>
					{
						{ "Gold4", 0 },
					});
			}
			if (Application.platform == RuntimePlatform.WindowsEditor || Application.platform == RuntimePlatform.OSXEditor || Application.platform == RuntimePlatform.WindowsPlayer
				|| Application.platform == RuntimePlatform.LinuxPlayer || Application.platform == RuntimePlatform.OSXPlayer) {

			} else {
				globals.buy_InApp ("gold4");
			}
		}
	}

	/// <summary>
	/// Credits pack 1: adds 2000 gold and refreshes the label. It then sets SV_SEEADS to 0, which
	/// stops Start from preloading interstitials. Finally it saves, shows the bought-gold popup and
	/// requests the payer achievement.
	/// </summary>
	public void Actually_Buy_Gold1 () {
		if (globals.GL_ANALYTICS == 1) {
		}
		if (globals.SV_SOUND == 1) {
			this.gameObject.GetComponent<AudioSource> ().Play ();
		}
		// The balance and the ad flag are both changed before save_globals, so they persist
		// together.
		globals.SV_GOLD += 2000;
		UpdateGoldNumber ();
		globals.SV_SEEADS = 0;
		globals.save_globals ();
		CongradsBoughtGold ();
		globals.get_Achievement ("payer");
	}
	/// <summary>
	/// Credits pack 2 with 10000 gold, using the same steps and order as Actually_Buy_Gold1.
	/// </summary>
	public void Actually_Buy_Gold2 () {
		if (globals.GL_ANALYTICS == 1) {
		}
		if (globals.SV_SOUND == 1) {
			this.gameObject.GetComponent<AudioSource> ().Play ();
		}
		globals.SV_GOLD += 10000;
		UpdateGoldNumber ();
		globals.SV_SEEADS = 0;
		globals.save_globals ();
		CongradsBoughtGold ();
		globals.get_Achievement ("payer");
	}
	/// <summary>
	/// Credits pack 3 with 30000 gold, using the same steps as Actually_Buy_Gold1.
	/// </summary>
	public void Actually_Buy_Gold3 () {
		if (globals.GL_ANALYTICS == 1) {
		}
		if (globals.SV_SOUND == 1) {
			this.gameObject.GetComponent<AudioSource> ().Play ();
		}
		globals.SV_GOLD += 30000;
		UpdateGoldNumber ();
		globals.SV_SEEADS = 0;
		globals.save_globals ();
		CongradsBoughtGold ();
		globals.get_Achievement ("payer");
	}
	/// <summary>
	/// Credits pack 4 with 100000 gold, using the same steps as Actually_Buy_Gold1.
	/// </summary>
	public void Actually_Buy_Gold4 () {
		if (globals.GL_ANALYTICS == 1) {
		}
		if (globals.SV_SOUND == 1) {
			this.gameObject.GetComponent<AudioSource> ().Play ();
		}
		globals.SV_GOLD += 100000;
		UpdateGoldNumber ();
		globals.SV_SEEADS = 0;
		globals.save_globals ();
		CongradsBoughtGold ();
		globals.get_Achievement ("payer");
	}

	/// <summary>
	/// Ad reward for gold. Analytics is always logged, but only Android, iPhone and WP8 can show
	/// the ad and pay out.
	/// </summary>
	public void Clicked_Gold_Buy5 () {
		if (globals.GL_ANALYTICS == 1) {
			Analytics.CustomEvent("Shop", new Dictionary<string, object>
				{
					{ "Gold Ads", 0 },
				});
		}
		if (Application.platform == RuntimePlatform.Android || Application.platform == RuntimePlatform.IPhonePlayer
			|| Application.platform == RuntimePlatform.WP8Player) {
			// InternetOnAds is evaluated first, so its warning popup can appear even when GL_ADS
			// is 0. The repeated interstitial_ok test matches the one already inside
			// InternetOnAds.
			if (InternetOnAds () && (globals.GL_ADS == 1) && (globals.interstitial_ok == 1)) {

				// The reward is granted right after the show call, without waiting for the ad to
				// close: 5 gold per view.
				GoogleMobileAd.ShowInterstitialAd();

				if (globals.SV_SOUND == 1) {
					this.gameObject.GetComponent<AudioSource> ().Play ();
				}
				globals.SV_GOLD += 5;
				UpdateGoldNumber ();
				globals.save_globals ();

				// countads_gold counts rewarded views. From the 10th view onward, every view
				// requests the ads_gold achievement again.
				globals.countads_gold += 1;
				if (globals.countads_gold >= 10) {
					globals.get_Achievement ("ads_gold");
				}

				// Marks the interstitial as used, so the next tap fails InternetOnAds until the
				// flag becomes 1 again. Nothing in this class sets it to 1.
				globals.interstitial_ok = 0;
			}
		}
	}

	/// <summary>
	/// Invite reward. If Facebook was switched off it is turned on, then both branches log in with
	/// the same read permissions and continue in FacebookInvitesLoggedin.
	/// </summary>
	public void Clicked_Gold_Buy6 () {
		if (globals.GL_ANALYTICS == 1) {
			Analytics.CustomEvent("Shop", new Dictionary<string, object>
				{
					{ "Gold Invites", 0 },
				});
		}
		if (globals.GL_FACEBOOK == 1) {
			List<string> perms = new List<string> (){ "public_profile,email,user_friends" };
			FB.LogInWithReadPermissions (perms, FacebookInvitesLoggedin);
		} else {
			globals.GL_FACEBOOK = 1;
			List<string> perms = new List<string> (){ "public_profile,email,user_friends" };
			FB.LogInWithReadPermissions (perms, FacebookInvitesLoggedin);
		}
	}
	/// <summary>
	/// Counts the invited friends in the "to" entry of the app request result, splitting on commas,
	/// and pays one gold per friend. For example, a "to" value of "11,22,33" gives 3: the four-line
	/// info popup ends in " 3.", the stars sound plays and SV_GOLD rises by 3. Without a "to" key
	/// the count stays 0 and nothing else happens.
	/// </summary>
	void FacebookInvitesCallback (IResult response) {
		if (response != null) {
			int arrNumber = 0;
			foreach (string key in response.ResultDictionary.Keys) {
				if (key == "to") {
					// The separator is the first character of ",", which is a comma. Splitting a
					// string that contains no comma yields one element, so a single recipient
					// counts as 1.
					string[] friendArray = response.ResultDictionary[key].ToString().Split(","[0]);
					arrNumber = friendArray.Length;
				}
			}
			if (arrNumber > 0) {
				GameObject myObj = NGUITools.AddChild (uiroot, target_popup);
				UILabel uilabel = null;
				// Finds the popup's label by name under UI_Popup2 and writes the text into it
				// directly rather than through textKey. The text is the localized "invite2" string
				// followed by a space, the count and a full stop.
				foreach (Transform child in myObj.transform) {
					if (child.gameObject.name == "UI_Popup2") {
						foreach (Transform child2 in child.transform) {
							if (child2.gameObject.name == "Label") {
								uilabel = child2.gameObject.GetComponent<UILabel>();
							}
						}
					}
				}
				myObj.GetComponent<UI_Popup> ().popupId = (int) UI_Popup.enumPopupId.somethingwrong;
				myObj.GetComponent<UI_Popup> ().lines = (int) UI_Popup.enumPopupLines.four;
				myObj.GetComponent<UI_Popup> ().pauseGame = false;
				uilabel.text = string.Format(Localization.Get("invite2"), ""); // "You have successfully invited ";
				uilabel.text = uilabel.text + " " + arrNumber.ToString()+".";
				myObj.GetComponent<UI_Popup> ().text1Key = "buy";
				myObj.GetComponent<UI_Popup> ().text2Key = "buy";
				myObj.GetComponent<UI_Popup> ().popupButtons = UI_Popup.enumPopupButtons.Yes;
				myObj.GetComponent<UI_Popup> ().popupType = UI_Popup.enumPopupType.info;
				sounds.Instance.play_stars();
				// The gold added equals the invite count, and the balance label and save follow
				// immediately.
				globals.SV_GOLD += arrNumber;
				UpdateGoldNumber ();
				globals.save_globals ();
				if (globals.GL_ANALYTICS == 1) {
					Analytics.CustomEvent("Facebook", new Dictionary<string, object>
						{
							{ "Invite Friends:", arrNumber.ToString() },
						});
				}
			}
		}
	}
	/// <summary>
	/// Runs after the login dialog. Only when FB.IsLoggedIn is true does it send an app request
	/// with the fixed message, no recipients or filters, and FacebookInvitesCallback as the result
	/// handler. If login is refused, the flow ends here without any popup.
	/// </summary>
	void FacebookInvitesLoggedin (ILoginResult result) {
		// If we have been granted the right permissions, then try to invite.
		if (FB.IsLoggedIn) {
			FacebookDelegate<IAppRequestResult> displayCallback = this.FacebookInvitesCallback;
			FB.AppRequest("It's raining gold coins! Come, Play & catch them!",
				null,
				null,
				null,
				null,
				"",
				"",
				displayCallback);
		}
	}

	/// <summary>
	/// Returns true when goldhave is at least goldcost. Otherwise it shows the not-enough-gold
	/// warning with Yes and No buttons and returns false. For example, 1500 against CostHelpPig1 of
	/// 2000 returns false, while exactly 2000 returns true and leaves 0 after the purchase. It
	/// never changes the balance itself.
	/// </summary>
	bool CheckIfGoldEnough(int goldhave, int goldcost) {
		bool infogold;
		if (goldhave >= goldcost) {
			infogold = true;
		} else {
			infogold = false;
			GameObject myObj = NGUITools.AddChild (uiroot, target_popup);
			myObj.GetComponent<UI_Popup> ().popupId = (int) UI_Popup.enumPopupId.shop_gold_not_enough;
			myObj.GetComponent<UI_Popup> ().lines = (int) UI_Popup.enumPopupLines.three;
			myObj.GetComponent<UI_Popup> ().pauseGame = false;
			myObj.GetComponent<UI_Popup> ().textKey = "gold not enough";
			myObj.GetComponent<UI_Popup> ().text1Key = "buy";
			myObj.GetComponent<UI_Popup> ().text2Key = "buy";
			myObj.GetComponent<UI_Popup> ().popupButtons = UI_Popup.enumPopupButtons.Yes_No;
			myObj.GetComponent<UI_Popup> ().popupType = UI_Popup.enumPopupType.warning;
		}
		return infogold;
	}

	/// <summary>
	/// Hides the three pig packs and repositions the help table so the remaining entries close up,
	/// then scrolls back to the top. The pig purchase handlers call it once SV_HELPPIGS reaches
	/// 200.
	/// </summary>
	void DissapearHelpPigs () {
		foreach (Transform child in scroll_help.transform) {
			if (child.gameObject.name == "01 Item") {
				child.gameObject.SetActive (false);
			}
			if (child.gameObject.name == "02 Item") {
				child.gameObject.SetActive (false);
			}
			if (child.gameObject.name == "03 Item") {
				child.gameObject.SetActive (false);
			}
		}
		scroll_help.gameObject.GetComponent<UITable>().Reposition();
		scrollbar.gameObject.GetComponent<UIScrollBar>().value = 0;
	}

	/// <summary>
	/// Info popup with the "bought gold" key. Each Actually_Buy_Gold method shows it after
	/// crediting.
	/// </summary>
	void CongradsBoughtGold () {
		GameObject myObj = NGUITools.AddChild (uiroot, target_popup);
		myObj.GetComponent<UI_Popup> ().popupId = (int) UI_Popup.enumPopupId.somethingwrong;
		myObj.GetComponent<UI_Popup> ().lines = (int) UI_Popup.enumPopupLines.three;
		myObj.GetComponent<UI_Popup> ().pauseGame = false;
		myObj.GetComponent<UI_Popup> ().textKey = "bought gold";
		myObj.GetComponent<UI_Popup> ().text1Key = "buy";
		myObj.GetComponent<UI_Popup> ().text2Key = "buy";
		myObj.GetComponent<UI_Popup> ().popupButtons = UI_Popup.enumPopupButtons.Yes;
		myObj.GetComponent<UI_Popup> ().popupType = UI_Popup.enumPopupType.info;
	}
	/// <summary>
	/// Info popup with the "bought item" key, shown at the end of every successful item purchase.
	/// </summary>
	void CongradsBoughtItem () {
		GameObject myObj = NGUITools.AddChild (uiroot, target_popup);
		myObj.GetComponent<UI_Popup> ().popupId = (int) UI_Popup.enumPopupId.somethingwrong;
		myObj.GetComponent<UI_Popup> ().lines = (int) UI_Popup.enumPopupLines.three;
		myObj.GetComponent<UI_Popup> ().pauseGame = false;
		myObj.GetComponent<UI_Popup> ().textKey = "bought item";
		myObj.GetComponent<UI_Popup> ().text1Key = "buy";
		myObj.GetComponent<UI_Popup> ().text2Key = "buy";
		myObj.GetComponent<UI_Popup> ().popupButtons = UI_Popup.enumPopupButtons.Yes;
		myObj.GetComponent<UI_Popup> ().popupType = UI_Popup.enumPopupType.info;
	}




	//---------------------------------------------------------------------------------
	public void Clicked_Tab1_Item1 () {

		// Every item handler follows the same pattern: check the balance, log, play the sound,
		// deduct, grant, refresh the UI, save, then confirm. Pig pack 1 costs 2000 gold for 20
		// help pigs. For example, 110 pigs becomes 130 and the packs stay on sale, while 190
		// becomes 210 and they are hidden.
		if (CheckIfGoldEnough (globals.SV_GOLD, CostHelpPig1)) {
			if (globals.GL_ANALYTICS == 1) {
				Analytics.CustomEvent("Shop", new Dictionary<string, object>
					{
						{ "Pigs1", 0 },
					});
			}
			if (globals.SV_SOUND == 1) {
				this.gameObject.GetComponent<AudioSource> ().Play ();
			}
			// Gold is deducted only after CheckIfGoldEnough passed, so this path never takes the
			// balance below 0.
			globals.SV_GOLD -= CostHelpPig1;
			globals.SV_HELPPIGS += 20;
			if (globals.SV_HELPPIGS >= 200) {
				DissapearHelpPigs ();
			}
			UpdateGoldNumber ();
			// The menu has no pig counter. In gameplay before the finish, the counter on
			// UI_Gameplay_Pig is refreshed so it shows the new total.
			if (Application.loadedLevelName == "Menu") {
				//nothing to do
			} else {
				if (gameplay.finishpista <= 0) {
					GameObject.Find ("UI_Gameplay_Pig").GetComponent<UI_click_pig> ().RefreshPigNumber ();
				} else {
					//nothing to do
				}
			}
			globals.save_globals ();
			CongradsBoughtItem();
		}
	}

	public void Clicked_Tab1_Item2 () {
		// Pig pack 2 costs 9000 gold for 100 pigs. For example, 150 + 100 = 250 crosses 200 and
		// hides all pig packs.
		if (CheckIfGoldEnough (globals.SV_GOLD, CostHelpPig2)) {
			if (globals.GL_ANALYTICS == 1) {
				Analytics.CustomEvent("Shop", new Dictionary<string, object>
					{
						{ "Pigs2", 0 },
					});
			}
			if (globals.SV_SOUND == 1) {
				this.gameObject.GetComponent<AudioSource> ().Play ();
			}
			globals.SV_GOLD -= CostHelpPig2;
			globals.SV_HELPPIGS += 100;
			if (globals.SV_HELPPIGS >= 200) {
				DissapearHelpPigs ();
			}
			UpdateGoldNumber ();
			if (Application.loadedLevelName == "Menu") {
				//nothing to do
			} else {
				if (gameplay.finishpista <= 0) {
					GameObject.Find ("UI_Gameplay_Pig").GetComponent<UI_click_pig> ().RefreshPigNumber ();
				} else {
					//nothing to do
				}
			}
			globals.save_globals ();
			CongradsBoughtItem();
		}
	}

	public void Clicked_Tab1_Item3 () {
		// Pig pack 3 costs 80000 gold for 200 pigs. Hiding runs without a test because adding 200
		// to any count of 0 or more reaches the threshold.
		if (CheckIfGoldEnough (globals.SV_GOLD, CostHelpPig3)) {
			if (globals.GL_ANALYTICS == 1) {
				Analytics.CustomEvent("Shop", new Dictionary<string, object>
					{
						{ "Pigs3", 0 },
					});
			}
			if (globals.SV_SOUND == 1) {
				this.gameObject.GetComponent<AudioSource> ().Play ();
			}
			globals.SV_GOLD -= CostHelpPig3;
			globals.SV_HELPPIGS += 200;
			DissapearHelpPigs ();
			UpdateGoldNumber ();
			if (Application.loadedLevelName == "Menu") {
				//nothing to do
			} else {
				if (gameplay.finishpista <= 0) {
					GameObject.Find ("UI_Gameplay_Pig").GetComponent<UI_click_pig> ().RefreshPigNumber ();
				} else {
					//nothing to do
				}
			}
			globals.save_globals ();
			CongradsBoughtItem();
		}
	}

	public void Clicked_Tab1_Item4 () {
		// Help lines have no cap and are never hidden. This pack costs 2000 gold for 20 lines, and
		// during play the cloud counter on UI_Gameplay_Cloud is refreshed instead of the pig
		// counter.
		if (CheckIfGoldEnough (globals.SV_GOLD, CostHelpLine1)) {
			if (globals.GL_ANALYTICS == 1) {
				Analytics.CustomEvent("Shop", new Dictionary<string, object>
					{
						{ "Lines1", 0 },
					});
			}
			if (globals.SV_SOUND == 1) {
				this.gameObject.GetComponent<AudioSource> ().Play ();
			}
			globals.SV_GOLD -= CostHelpLine1;
			globals.SV_HELPLINES += 20;
			UpdateGoldNumber ();
			if (Application.loadedLevelName == "Menu") {
				//nothing to do
			} else {
				if (gameplay.finishpista <= 0) {
					GameObject.Find ("UI_Gameplay_Cloud").GetComponent<UI_click_cloud> ().RefreshCloudNumber ();
				} else {
					//nothing to do
				}
			}
			globals.save_globals ();
			CongradsBoughtItem();
		}
	}

	public void Clicked_Tab1_Item5 () {
		// 5000 gold for 100 lines, with the same flow as Clicked_Tab1_Item4.
		if (CheckIfGoldEnough (globals.SV_GOLD, CostHelpLine2)) {
			if (globals.GL_ANALYTICS == 1) {
				Analytics.CustomEvent("Shop", new Dictionary<string, object>
					{
						{ "Lines2", 0 },
					});
			}
			if (globals.SV_SOUND == 1) {
				this.gameObject.GetComponent<AudioSource> ().Play ();
			}
			globals.SV_GOLD -= CostHelpLine2;
			globals.SV_HELPLINES += 100;
			UpdateGoldNumber ();
			if (Application.loadedLevelName == "Menu") {
				//nothing to do
			} else {
				if (gameplay.finishpista <= 0) {
					GameObject.Find ("UI_Gameplay_Cloud").GetComponent<UI_click_cloud> ().RefreshCloudNumber ();
				} else {
					//nothing to do
				}
			}
			globals.save_globals ();
			CongradsBoughtItem();
		}
	}

	//---------------------------------------------------------------------------------
	public void Clicked_Tab2_Item1 () {
		// Colour pack: 49 gold adds 5 to SV_CLOTHES_COLOR. It stays on sale, so the list and
		// scrollbar are left alone.
		if (CheckIfGoldEnough (globals.SV_GOLD, CostClothesColor1)) {
			if (globals.GL_ANALYTICS == 1) {
				Analytics.CustomEvent("Shop", new Dictionary<string, object>
					{
						{ "Clothes1", 0 },
					});
			}
			if (globals.SV_SOUND == 1) {
				this.gameObject.GetComponent<AudioSource> ().Play ();
			}
			globals.SV_GOLD -= CostClothesColor1;
			globals.SV_CLOTHES_COLOR += 5;
			UpdateGoldNumber ();
			globals.save_globals ();
			CongradsBoughtItem();
		}
	}

	public void Clicked_Tab2_Item2 () {
		// 99 gold adds 20 colour uses, with the same flow as Clicked_Tab2_Item1.
		if (CheckIfGoldEnough (globals.SV_GOLD, CostClothesColor2)) {
			if (globals.GL_ANALYTICS == 1) {
				Analytics.CustomEvent("Shop", new Dictionary<string, object>
					{
						{ "Clothes2", 0 },
					});
			}
			if (globals.SV_SOUND == 1) {
				this.gameObject.GetComponent<AudioSource> ().Play ();
			}
			globals.SV_GOLD -= CostClothesColor2;
			globals.SV_CLOTHES_COLOR += 20;
			UpdateGoldNumber ();
			globals.save_globals ();
			CongradsBoughtItem();
		}
	}

	public void Clicked_Tab2_Item3 () {
		// The skirt is a one-off flag set to 1. Its entry 03 is hidden and the table repositioned
		// so the remaining entries close up. Owning both skirts requests collect1, so whichever
		// skirt is bought second triggers it.
		if (CheckIfGoldEnough (globals.SV_GOLD, CostClothesSkirt2)) {
			if (globals.GL_ANALYTICS == 1) {
				Analytics.CustomEvent("Shop", new Dictionary<string, object>
					{
						{ "Skirt1", 0 },
					});
			}
			if (globals.SV_SOUND == 1) {
				this.gameObject.GetComponent<AudioSource> ().Play ();
			}
			globals.SV_GOLD -= CostClothesSkirt2;
			globals.SV_CLOTHES_SKIRT2 = 1;
			foreach (Transform child in scroll_clothes.transform) {
				// The flag was just set, so this test always passes here. Only child 03 is hidden.
				if (globals.SV_CLOTHES_SKIRT2 > 0 && child.gameObject.name == "03 Item") {
					child.gameObject.SetActive (false);
				}
			}
			scroll_clothes.gameObject.GetComponent<UITable>().Reposition();
			scrollbar.gameObject.GetComponent<UIScrollBar>().value = 0;
			UpdateGoldNumber ();
			globals.save_globals ();
			CongradsBoughtItem();
			if (globals.SV_CLOTHES_SKIRT2 > 0 && globals.SV_CLOTHES_SKIRT3 > 0) {
				globals.get_Achievement ("collect1");
			}
		}
	}

	public void Clicked_Tab2_Item4 () {
		// Second skirt: flag SKIRT3, child 04 and the same collect1 test as Clicked_Tab2_Item3.
		if (CheckIfGoldEnough (globals.SV_GOLD, CostClothesSkirt3)) {
			if (globals.GL_ANALYTICS == 1) {
				Analytics.CustomEvent("Shop", new Dictionary<string, object>
					{
						{ "Skirt2", 0 },
					});
			}
			if (globals.SV_SOUND == 1) {
				this.gameObject.GetComponent<AudioSource> ().Play ();
			}
			globals.SV_GOLD -= CostClothesSkirt3;
			globals.SV_CLOTHES_SKIRT3 = 1;
			foreach (Transform child in scroll_clothes.transform) {
				if (globals.SV_CLOTHES_SKIRT3 > 0 && child.gameObject.name == "04 Item") {
					child.gameObject.SetActive (false);
				}
			}
			scroll_clothes.gameObject.GetComponent<UITable>().Reposition();
			scrollbar.gameObject.GetComponent<UIScrollBar>().value = 0;
			UpdateGoldNumber ();
			globals.save_globals ();
			CongradsBoughtItem();
			if (globals.SV_CLOTHES_SKIRT2 > 0 && globals.SV_CLOTHES_SKIRT3 > 0) {
				globals.get_Achievement ("collect1");
			}
		}
	}

	//---------------------------------------------------------------------------------
	public void Clicked_Tab3_Item1 () {
		// Glasses, child 01. collect2 needs all five head flags, so it is requested by whichever
		// head purchase completes the set.
		if (CheckIfGoldEnough (globals.SV_GOLD, CostHeadGlasses)) {
			if (globals.GL_ANALYTICS == 1) {
				Analytics.CustomEvent("Shop", new Dictionary<string, object>
					{
						{ "Glass", 0 },
					});
			}
			if (globals.SV_SOUND == 1) {
				this.gameObject.GetComponent<AudioSource> ().Play ();
			}
			globals.SV_GOLD -= CostHeadGlasses;
			globals.SV_HEAD_GLASS = 1;
			foreach (Transform child in scroll_head.transform) {
				if (globals.SV_HEAD_GLASS > 0 && child.gameObject.name == "01 Item") {
					child.gameObject.SetActive (false);
				}
			}
			scroll_head.gameObject.GetComponent<UITable>().Reposition();
			scrollbar.gameObject.GetComponent<UIScrollBar>().value = 0;
			UpdateGoldNumber ();
			globals.save_globals ();
			CongradsBoughtItem();
			if (globals.SV_HEAD_GLASS > 0 && globals.SV_HEAD_CLOWN > 0 && globals.SV_HEAD_MASK > 0
				&& globals.SV_HEAD_DISCO > 0 && globals.SV_HEAD_CROWN > 0) {
				globals.get_Achievement ("collect2");
			}
		}
	}

	public void Clicked_Tab3_Item2 () {
		// Clown, child 02, with the same flow and collect2 test as Clicked_Tab3_Item1.
		if (CheckIfGoldEnough (globals.SV_GOLD, CostHeadClown)) {
			if (globals.GL_ANALYTICS == 1) {
				Analytics.CustomEvent("Shop", new Dictionary<string, object>
					{
						{ "Clown", 0 },
					});
			}
			if (globals.SV_SOUND == 1) {
				this.gameObject.GetComponent<AudioSource> ().Play ();
			}
			globals.SV_GOLD -= CostHeadClown;
			globals.SV_HEAD_CLOWN = 1;
			foreach (Transform child in scroll_head.transform) {
				if (globals.SV_HEAD_CLOWN > 0 && child.gameObject.name == "02 Item") {
					child.gameObject.SetActive (false);
				}
			}
			scroll_head.gameObject.GetComponent<UITable>().Reposition();
			scrollbar.gameObject.GetComponent<UIScrollBar>().value = 0;
			UpdateGoldNumber ();
			globals.save_globals ();
			CongradsBoughtItem();
			if (globals.SV_HEAD_GLASS > 0 && globals.SV_HEAD_CLOWN > 0 && globals.SV_HEAD_MASK > 0
				&& globals.SV_HEAD_DISCO > 0 && globals.SV_HEAD_CROWN > 0) {
				globals.get_Achievement ("collect2");
			}
		}
	}

	public void Clicked_Tab3_Item3 () {
		// Mask, child 03, with the same flow and collect2 test.
		if (CheckIfGoldEnough (globals.SV_GOLD, CostHeadMask)) {
			if (globals.GL_ANALYTICS == 1) {
				Analytics.CustomEvent("Shop", new Dictionary<string, object>
					{
						{ "Mask", 0 },
					});
			}
			if (globals.SV_SOUND == 1) {
				this.gameObject.GetComponent<AudioSource> ().Play ();
			}
			globals.SV_GOLD -= CostHeadMask;
			globals.SV_HEAD_MASK = 1;
			foreach (Transform child in scroll_head.transform) {
				if (globals.SV_HEAD_MASK > 0 && child.gameObject.name == "03 Item") {
					child.gameObject.SetActive (false);
				}
			}
			scroll_head.gameObject.GetComponent<UITable>().Reposition();
			scrollbar.gameObject.GetComponent<UIScrollBar>().value = 0;
			UpdateGoldNumber ();
			globals.save_globals ();
			CongradsBoughtItem();
			if (globals.SV_HEAD_GLASS > 0 && globals.SV_HEAD_CLOWN > 0 && globals.SV_HEAD_MASK > 0
				&& globals.SV_HEAD_DISCO > 0 && globals.SV_HEAD_CROWN > 0) {
				globals.get_Achievement ("collect2");
			}
		}
	}

	public void Clicked_Tab3_Item4 () {
		// Disco, child 04, with the same flow and collect2 test.
		if (CheckIfGoldEnough (globals.SV_GOLD, CostHeadDisco)) {
			if (globals.GL_ANALYTICS == 1) {
				Analytics.CustomEvent("Shop", new Dictionary<string, object>
					{
						{ "Disco", 0 },
					});
			}
			if (globals.SV_SOUND == 1) {
				this.gameObject.GetComponent<AudioSource> ().Play ();
			}
			globals.SV_GOLD -= CostHeadDisco;
			globals.SV_HEAD_DISCO = 1;
			foreach (Transform child in scroll_head.transform) {
				if (globals.SV_HEAD_DISCO > 0 && child.gameObject.name == "04 Item") {
					child.gameObject.SetActive (false);
				}
			}
			scroll_head.gameObject.GetComponent<UITable>().Reposition();
			scrollbar.gameObject.GetComponent<UIScrollBar>().value = 0;
			UpdateGoldNumber ();
			globals.save_globals ();
			CongradsBoughtItem();
			if (globals.SV_HEAD_GLASS > 0 && globals.SV_HEAD_CLOWN > 0 && globals.SV_HEAD_MASK > 0
				&& globals.SV_HEAD_DISCO > 0 && globals.SV_HEAD_CROWN > 0) {
				globals.get_Achievement ("collect2");
			}
		}
	}

	public void Clicked_Tab3_Item5 () {
		// Crown, child 05, with the same flow and collect2 test.
		if (CheckIfGoldEnough (globals.SV_GOLD, CostHeadCrown)) {
			if (globals.GL_ANALYTICS == 1) {
				Analytics.CustomEvent("Shop", new Dictionary<string, object>
					{
						{ "Crown", 0 },
					});
			}
			if (globals.SV_SOUND == 1) {
				this.gameObject.GetComponent<AudioSource> ().Play ();
			}
			globals.SV_GOLD -= CostHeadCrown;
			globals.SV_HEAD_CROWN = 1;
			foreach (Transform child in scroll_head.transform) {
				if (globals.SV_HEAD_CROWN > 0 && child.gameObject.name == "05 Item") {
					child.gameObject.SetActive (false);
				}
			}
			scroll_head.gameObject.GetComponent<UITable>().Reposition();
			scrollbar.gameObject.GetComponent<UIScrollBar>().value = 0;
			UpdateGoldNumber ();
			globals.save_globals ();
			CongradsBoughtItem();
			if (globals.SV_HEAD_GLASS > 0 && globals.SV_HEAD_CLOWN > 0 && globals.SV_HEAD_MASK > 0
				&& globals.SV_HEAD_DISCO > 0 && globals.SV_HEAD_CROWN > 0) {
				globals.get_Achievement ("collect2");
			}
		}
	}

	//---------------------------------------------------------------------------------
	public void Clicked_Tab4_Item1 () {
		// Ninja costume, child 01. collect3 needs all four costume flags, so the purchase that
		// completes the set requests it.
		if (CheckIfGoldEnough (globals.SV_GOLD, CostCostume1)) {
			if (globals.GL_ANALYTICS == 1) {
				Analytics.CustomEvent("Shop", new Dictionary<string, object>
					{
						{ "Ninja", 0 },
					});
			}
			if (globals.SV_SOUND == 1) {
				this.gameObject.GetComponent<AudioSource> ().Play ();
			}
			globals.SV_GOLD -= CostCostume1;
			globals.SV_COSTUME_NINJA = 1;
			foreach (Transform child in scroll_costume.transform) {
				if (globals.SV_COSTUME_NINJA > 0 && child.gameObject.name == "01 Item") {
					child.gameObject.SetActive (false);
				}
			}
			scroll_costume.gameObject.GetComponent<UITable>().Reposition();
			scrollbar.gameObject.GetComponent<UIScrollBar>().value = 0;
			UpdateGoldNumber ();
			globals.save_globals ();
			CongradsBoughtItem();
			if (globals.SV_COSTUME_NINJA > 0 && globals.SV_COSTUME_HERO > 0 && globals.SV_COSTUME_SANTA > 0
			    && globals.SV_COSTUME_ELF > 0) {
				globals.get_Achievement ("collect3");
			}
		}
	}

	public void Clicked_Tab4_Item2 () {
		// Hero costume, child 02, with the same flow and collect3 test as Clicked_Tab4_Item1.
		if (CheckIfGoldEnough (globals.SV_GOLD, CostCostume2)) {
			if (globals.GL_ANALYTICS == 1) {
				Analytics.CustomEvent("Shop", new Dictionary<string, object>
					{
						{ "Hero", 0 },
					});
			}
			if (globals.SV_SOUND == 1) {
				this.gameObject.GetComponent<AudioSource> ().Play ();
			}
			globals.SV_GOLD -= CostCostume2;
			globals.SV_COSTUME_HERO = 1;
			foreach (Transform child in scroll_costume.transform) {
				if (globals.SV_COSTUME_HERO > 0 && child.gameObject.name == "02 Item") {
					child.gameObject.SetActive (false);
				}
			}
			scroll_costume.gameObject.GetComponent<UITable>().Reposition();
			scrollbar.gameObject.GetComponent<UIScrollBar>().value = 0;
			UpdateGoldNumber ();
			globals.save_globals ();
			CongradsBoughtItem();
			if (globals.SV_COSTUME_NINJA > 0 && globals.SV_COSTUME_HERO > 0 && globals.SV_COSTUME_SANTA > 0
				&& globals.SV_COSTUME_ELF > 0) {
				globals.get_Achievement ("collect3");
			}
		}
	}

	public void Clicked_Tab4_Item3 () {
		// Santa costume, child 03, with the same flow and collect3 test.
		if (CheckIfGoldEnough (globals.SV_GOLD, CostCostume3)) {
			if (globals.GL_ANALYTICS == 1) {
				Analytics.CustomEvent("Shop", new Dictionary<string, object>
					{
						{ "Santa", 0 },
					});
			}
			if (globals.SV_SOUND == 1) {
				this.gameObject.GetComponent<AudioSource> ().Play ();
			}
			globals.SV_GOLD -= CostCostume3;
			globals.SV_COSTUME_SANTA = 1;
			foreach (Transform child in scroll_costume.transform) {
				if (globals.SV_COSTUME_SANTA > 0 && child.gameObject.name == "03 Item") {
					child.gameObject.SetActive (false);
				}
			}
			scroll_costume.gameObject.GetComponent<UITable>().Reposition();
			scrollbar.gameObject.GetComponent<UIScrollBar>().value = 0;
			UpdateGoldNumber ();
			globals.save_globals ();
			CongradsBoughtItem();
			if (globals.SV_COSTUME_NINJA > 0 && globals.SV_COSTUME_HERO > 0 && globals.SV_COSTUME_SANTA > 0
				&& globals.SV_COSTUME_ELF > 0) {
				globals.get_Achievement ("collect3");
			}
		}
	}


	public void Clicked_Tab4_Item4 () {
		// Elf costume, child 04, with the same flow and collect3 test.
		if (CheckIfGoldEnough (globals.SV_GOLD, CostCostume4)) {
			if (globals.GL_ANALYTICS == 1) {
				Analytics.CustomEvent("Shop", new Dictionary<string, object>
					{
						{ "Elf", 0 },
					});
			}
			if (globals.SV_SOUND == 1) {
				this.gameObject.GetComponent<AudioSource> ().Play ();
			}
			globals.SV_GOLD -= CostCostume4;
			globals.SV_COSTUME_ELF = 1;
			foreach (Transform child in scroll_costume.transform) {
				if (globals.SV_COSTUME_ELF > 0 && child.gameObject.name == "04 Item") {
					child.gameObject.SetActive (false);
				}
			}
			scroll_costume.gameObject.GetComponent<UITable>().Reposition();
			scrollbar.gameObject.GetComponent<UIScrollBar>().value = 0;
			UpdateGoldNumber ();
			globals.save_globals ();
			CongradsBoughtItem();
			if (globals.SV_COSTUME_NINJA > 0 && globals.SV_COSTUME_HERO > 0 && globals.SV_COSTUME_SANTA > 0
				&& globals.SV_COSTUME_ELF > 0) {
				globals.get_Achievement ("collect3");
			}
		}
	}

	//---------------------------------------------------------------------------------
	public void Clicked_Tab1 () {
		// Help tab: shows only scroll_help and gives tab 1 its on look while the other tabs look
		// off. The heading gets the localized text now and the UILocalize key as well, so later
		// localization updates keep showing the help heading.
		if (globals.GL_ANALYTICS == 1) {
			Analytics.CustomEvent("Shop", new Dictionary<string, object>
				{
					{ "Tab Help", 0 },
				});
		}
		tab1off.gameObject.SetActive (false);
		tab2off.gameObject.SetActive (true);
		tab3off.gameObject.SetActive (true);
		tab4off.gameObject.SetActive (true);
		tab1on.gameObject.SetActive (true);
		tab2on.gameObject.SetActive (false);
		tab3on.gameObject.SetActive (false);
		tab4on.gameObject.SetActive (false);
		scroll_help.gameObject.SetActive (true);
		scroll_clothes.gameObject.SetActive (false);
		scroll_head.gameObject.SetActive (false);
		scroll_costume.gameObject.SetActive (false);
		scroll_gold.gameObject.SetActive (false);
		label.gameObject.GetComponent<UILabel>().text = string.Format(Localization.Get("help"), "");
		label.gameObject.GetComponent<UILocalize> ().key = "help";

		// Resets the shared scrollbar, which still held the previous list's position.
		scrollbar.gameObject.GetComponent<UIScrollBar>().value = 0;
	}

	/// <summary>
	/// Clothes tab: the same switching as Clicked_Tab1, with scroll_clothes, tab 2 and the
	/// "clothes" key.
	/// </summary>
	public void Clicked_Tab2 () {
		if (globals.GL_ANALYTICS == 1) {
			Analytics.CustomEvent("Shop", new Dictionary<string, object>
				{
					{ "Tab Clothes", 0 },
				});
		}
		tab1off.gameObject.SetActive (true);
		tab2off.gameObject.SetActive (false);
		tab3off.gameObject.SetActive (true);
		tab4off.gameObject.SetActive (true);
		tab1on.gameObject.SetActive (false);
		tab2on.gameObject.SetActive (true);
		tab3on.gameObject.SetActive (false);
		tab4on.gameObject.SetActive (false);
		scroll_help.gameObject.SetActive (false);
		scroll_clothes.gameObject.SetActive (true);
		scroll_head.gameObject.SetActive (false);
		scroll_costume.gameObject.SetActive (false);
		scroll_gold.gameObject.SetActive (false);
		label.gameObject.GetComponent<UILabel>().text = string.Format(Localization.Get("clothes"), "");
		label.gameObject.GetComponent<UILocalize> ().key = "clothes";

		scrollbar.gameObject.GetComponent<UIScrollBar>().value = 0;
	}

	/// <summary>
	/// Head tab: the same switching, with scroll_head, tab 3 and the "head" key.
	/// </summary>
	public void Clicked_Tab3 () {
		if (globals.GL_ANALYTICS == 1) {
			Analytics.CustomEvent("Shop", new Dictionary<string, object>
				{
					{ "Tab Head", 0 },
				});
		}
		tab1off.gameObject.SetActive (true);
		tab2off.gameObject.SetActive (true);
		tab3off.gameObject.SetActive (false);
		tab4off.gameObject.SetActive (true);
		tab1on.gameObject.SetActive (false);
		tab2on.gameObject.SetActive (false);
		tab3on.gameObject.SetActive (true);
		tab4on.gameObject.SetActive (false);
		scroll_help.gameObject.SetActive (false);
		scroll_clothes.gameObject.SetActive (false);
		scroll_head.gameObject.SetActive (true);
		scroll_costume.gameObject.SetActive (false);
		scroll_gold.gameObject.SetActive (false);
		label.gameObject.GetComponent<UILabel>().text = string.Format(Localization.Get("head"), "");
		label.gameObject.GetComponent<UILocalize> ().key = "head";

		scrollbar.gameObject.GetComponent<UIScrollBar>().value = 0;
	}

	/// <summary>
	/// Costume tab: the same switching, with scroll_costume, tab 4 and the "costume" key.
	/// </summary>
	public void Clicked_Tab4 () {
		if (globals.GL_ANALYTICS == 1) {
			Analytics.CustomEvent("Shop", new Dictionary<string, object>
				{
					{ "Tab Costume", 0 },
				});
		}
		tab1off.gameObject.SetActive (true);
		tab2off.gameObject.SetActive (true);
		tab3off.gameObject.SetActive (true);
		tab4off.gameObject.SetActive (false);
		tab1on.gameObject.SetActive (false);
		tab2on.gameObject.SetActive (false);
		tab3on.gameObject.SetActive (false);
		tab4on.gameObject.SetActive (true);
		scroll_help.gameObject.SetActive (false);
		scroll_clothes.gameObject.SetActive (false);
		scroll_head.gameObject.SetActive (false);
		scroll_costume.gameObject.SetActive (true);
		scroll_gold.gameObject.SetActive (false);
		label.gameObject.GetComponent<UILabel>().text = string.Format(Localization.Get("costume"), "");
		label.gameObject.GetComponent<UILocalize> ().key = "costume";

		scrollbar.gameObject.GetComponent<UIScrollBar>().value = 0;
	}

	/// <summary>
	/// Gold tab: all four numbered tabs show their off look and only scroll_gold is active. Which
	/// offers appear in that list was already decided by platform and GL_INAPP in Awake.
	/// </summary>
	public void Clicked_TabGold () {
		if (globals.GL_ANALYTICS == 1) {
			Analytics.CustomEvent("Shop", new Dictionary<string, object>
				{
					{ "Tab Gold", 0 },
				});
		}
		tab1off.gameObject.SetActive (true);
		tab2off.gameObject.SetActive (true);
		tab3off.gameObject.SetActive (true);
		tab4off.gameObject.SetActive (true);
		tab1on.gameObject.SetActive (false);
		tab2on.gameObject.SetActive (false);
		tab3on.gameObject.SetActive (false);
		tab4on.gameObject.SetActive (false);
		scroll_help.gameObject.SetActive (false);
		scroll_clothes.gameObject.SetActive (false);
		scroll_head.gameObject.SetActive (false);
		scroll_costume.gameObject.SetActive (false);
		scroll_gold.gameObject.SetActive (true);
		label.gameObject.GetComponent<UILabel>().text = string.Format(Localization.Get("get gold"), "");
		label.gameObject.GetComponent<UILocalize> ().key = "get gold";

		scrollbar.gameObject.GetComponent<UIScrollBar>().value = 0;
	}
}
