/*
 * Picks one house ad when its panel starts, shows the matching ad and label children, and later
 * either opens the ad's link or closes the panel and restores the gameplay HUD. Start takes the ad
 * from a preset index in globals or picks it at random, then replaces some choices depending on
 * the platform. The chosen key is kept in which_ad and read again by GotoAd. LeaveAd turns off
 * what Start turned on, hides the UI_HouseAds panel, shows the HUD objects under "UI Root" and
 * sets Time.timeScale back to 1.
 */
using UnityEngine;
using System.Collections.Generic;
using UnityEngine.Analytics;


public class UI_houseads : MonoBehaviour
{
	/// <summary>
	/// Cached in Start and used again by LeaveAd, so LeaveAd depends on Start having run.
	/// </summary>
	private GameObject UI_Root;
	private GameObject odyssey_codes;
	private GameObject astrology_codes;
	private GameObject palm_codes;
	private GameObject personality_codes;
	private GameObject tarot_codes;
	private GameObject frutakia_codes;
	/// <summary>
	/// Ad key set by Start; the empty value is handled like "odyssey1" both when showing the ad and
	/// when following it.
	/// </summary>
	private string which_ad = System.String.Empty;


	private void Awake ()
	{

	
	}

	// Use this for initialization
	private void Start ()
	{
		// Width over height; the float casts keep this from being integer division.
		float aspectRatio = (float)Screen.width / (float)Screen.height; // Aspect Ratio

		UI_Root = GameObject.Find ("UI Root").gameObject;
		// A nonzero preset in this global forces one ad; zero means pick at random.
		if (globals.samsungtvad == 0) {
			// The int overload excludes the upper bound, so random is 0 to 7, one value per ad key
			// below.
			int random = Random.Range (0, 8);
			if (random == 0) {
				which_ad = "odyssey1";
			} else if (random == 1) {
				which_ad = "odyssey2";
			} else if (random == 2) {
				which_ad = "frutakia1";
			} else if (random == 3) {
				which_ad = "frutakia2";
			} else if (random == 4) {
				which_ad = "astrology";
			} else if (random == 5) {
				which_ad = "palmreading";
			} else if (random == 6) {
				which_ad = "personality";
			} else if (random == 7) {
				which_ad = "tarot";
			}
			// Platform overrides: on Linux with store name "ubuntu", a roll of 7 becomes
			// "odyssey1" instead of "tarot". On the listed web and WSA ARM players, 6 becomes
			// "odyssey1" and 7 becomes "odyssey2", so personality and tarot never appear there.
			if (Application.platform == RuntimePlatform.LinuxPlayer) {
				if (globals.GL_STORENAME == "ubuntu" && random == 7) {
					which_ad = "odyssey1";
				}
			} else if (Application.platform == RuntimePlatform.WindowsWebPlayer || Application.platform == RuntimePlatform.OSXWebPlayer || Application.platform == RuntimePlatform.WSAPlayerARM) {
				if (random == 6) {
					which_ad = "odyssey1";
				} else if (random == 7) {
					which_ad = "odyssey2";
				}

			}


		} else {
			// Presets 1 to 8 map to the same keys as rolls 0 to 7; any other nonzero value falls
			// back to "odyssey1".
			if (globals.samsungtvad == 1) {
				which_ad = "odyssey1";
			} else if (globals.samsungtvad == 2) {
				which_ad = "odyssey2";
			} else if (globals.samsungtvad == 3) {
				which_ad = "frutakia1";
			} else if (globals.samsungtvad == 4) {
				which_ad = "frutakia2";
			} else if (globals.samsungtvad == 5) {
				which_ad = "astrology";
			} else if (globals.samsungtvad == 6) {
				which_ad = "palmreading";
			} else if (globals.samsungtvad == 7) {
				which_ad = "personality";
			} else if (globals.samsungtvad == 8) {
				which_ad = "tarot";
			} else {
				which_ad = "odyssey1";
			}
			// Cleared after use so the next panel picks at random again.
			globals.samsungtvad = 0;
		}


		// Each child is checked against the chosen key, and only the matching ad image and its
		// label are activated. Both odyssey variants share one label, and so do both frutakia
		// variants.
		foreach (Transform ads in transform) {
			if (which_ad == "odyssey1" || which_ad == System.String.Empty) {
				if (ads.gameObject.name == "ad_odyssey1") {
					ads.gameObject.SetActive (true);
				}
				if (ads.gameObject.name == "label_odyssey") {
					ads.gameObject.SetActive (true);
					// Narrow screens get a fixed 800-wide label. At 1024x768 the ratio is 1.333
					// and the label is left alone, while a portrait 768x1024 gives 0.75 and is
					// resized; a 5:4 screen (1.25) just misses the cutoff.
					if (aspectRatio < 1.249f) {
						ads.gameObject.GetComponent<UILabel> ().width = 800;
					}
				}
			} else if (which_ad == "odyssey2") {
				if (ads.gameObject.name == "ad_odyssey2") {
					ads.gameObject.SetActive (true);
				}
				if (ads.gameObject.name == "label_odyssey") {
					ads.gameObject.SetActive (true);
					if (aspectRatio < 1.249f) {
						ads.gameObject.GetComponent<UILabel> ().width = 800;
					}
				}
			} else if (which_ad == "frutakia1") {
				if (ads.gameObject.name == "ad_frutakia1") {
					ads.gameObject.SetActive (true);
				}
				if (ads.gameObject.name == "label_frutakia") {
					ads.gameObject.SetActive (true);
					if (aspectRatio < 1.249f) {
						ads.gameObject.GetComponent<UILabel> ().width = 800;
					}
				}
			} else if (which_ad == "frutakia2") {
				if (ads.gameObject.name == "ad_frutakia2") {
					ads.gameObject.SetActive (true);
				}
				if (ads.gameObject.name == "label_frutakia") {
					ads.gameObject.SetActive (true);
					if (aspectRatio < 1.249f) {
						ads.gameObject.GetComponent<UILabel> ().width = 800;
					}
				}
			} else if (which_ad == "astrology") {
				if (ads.gameObject.name == "ad_astrology") {
					ads.gameObject.SetActive (true);
				}
				if (ads.gameObject.name == "label_astrology") {
					ads.gameObject.SetActive (true);
					if (aspectRatio < 1.249f) {
						ads.gameObject.GetComponent<UILabel> ().width = 800;
					}
				}
			} else if (which_ad == "palmreading") {
				if (ads.gameObject.name == "ad_palmreading") {
					ads.gameObject.SetActive (true);
				}
				if (ads.gameObject.name == "label_palmreading") {
					ads.gameObject.SetActive (true);
					if (aspectRatio < 1.249f) {
						ads.gameObject.GetComponent<UILabel> ().width = 800;
					}
				}
			} else if (which_ad == "personality") {
				if (ads.gameObject.name == "ad_personality") {
					ads.gameObject.SetActive (true);
				}
				if (ads.gameObject.name == "label_personality") {
					ads.gameObject.SetActive (true);
					if (aspectRatio < 1.249f) {
						ads.gameObject.GetComponent<UILabel> ().width = 800;
					}
				}
			} else if (which_ad == "tarot") {
				if (ads.gameObject.name == "ad_tarot") {
					ads.gameObject.SetActive (true);
				}
				if (ads.gameObject.name == "label_tarot") {
					ads.gameObject.SetActive (true);
					if (aspectRatio < 1.249f) {
						ads.gameObject.GetComponent<UILabel> ().width = 800;
					}
				}
			}
			
			
			
		}


	}

	// Update is called once per frame
	private void Update ()
	{

	}



	public void GotoAd ()
	{
		
		
		// The event carries the ad key itself, including its variant number.
		if (globals.GL_ANALYTICS == 1) {
			Analytics.CustomEvent ("Ads", new Dictionary<string, object> {
				{ "Prirezo_Ads_click", which_ad }
			});
		}
		// Each product has one link key for all its variants. Both odyssey keys and the empty key
		// set "odyssey", both frutakia keys set "frutakia", and palmreading sets "palm" before the
		// shared "melderio" link is opened.
		if (which_ad == "odyssey1" || which_ad == "odyssey2" || which_ad == "odyssey3" || which_ad == "odyssey4" || which_ad == System.String.Empty) {
			globals.glob_melderio_ad = "odyssey";
			globals.goto_Link ("melderio");
		} else if (which_ad == "astrology") {
			globals.glob_melderio_ad = "astrology";
			globals.goto_Link ("melderio");
		} else if (which_ad == "palmreading") {
			globals.glob_melderio_ad = "palm";
			globals.goto_Link ("melderio");
		} else if (which_ad == "personality") {
			globals.glob_melderio_ad = "personality";
			globals.goto_Link ("melderio");
		} else if (which_ad == "tarot") {
			globals.glob_melderio_ad = "tarot";
			globals.goto_Link ("melderio");
		} else if (which_ad == "frutakia1" || which_ad == "frutakia2") {
			globals.glob_melderio_ad = "frutakia";
			globals.goto_Link ("melderio");
		}
	}




	public void LeaveAd ()
	{
		// Deactivates every ad image and label that Start could have turned on, whatever which_ad
		// holds.
		foreach (Transform backads in transform) {
			if (backads.gameObject.name == "ad_odyssey1") {
				backads.gameObject.SetActive (false);
			}
			if (backads.gameObject.name == "ad_odyssey2") {
				backads.gameObject.SetActive (false);
			}
			if (backads.gameObject.name == "ad_frutakia1") {
				backads.gameObject.SetActive (false);
			}
			if (backads.gameObject.name == "ad_frutakia2") {
				backads.gameObject.SetActive (false);
			}
			if (backads.gameObject.name == "ad_astrology") {
				backads.gameObject.SetActive (false);
			}
			if (backads.gameObject.name == "ad_palmreading") {
				backads.gameObject.SetActive (false);
			}
			if (backads.gameObject.name == "ad_personality") {
				backads.gameObject.SetActive (false);
			}
			if (backads.gameObject.name == "ad_tarot") {
				backads.gameObject.SetActive (false);
			}
			if (backads.gameObject.name == "label_odyssey") {
				backads.gameObject.SetActive (false);
			}
			if (backads.gameObject.name == "label_astrology") {
				backads.gameObject.SetActive (false);
			}
			if (backads.gameObject.name == "label_palmreading") {
				backads.gameObject.SetActive (false);
			}
			if (backads.gameObject.name == "label_personality") {
				backads.gameObject.SetActive (false);
			}
			if (backads.gameObject.name == "label_tarot") {
				backads.gameObject.SetActive (false);
			}
			if (backads.gameObject.name == "label_frutakia") {
				backads.gameObject.SetActive (false);
			}
		}
		
		// Walks the top-level children of "UI Root" to hide this panel and turn the gameplay HUD
		// objects back on.
		foreach (Transform ads in UI_Root.transform) {
			// Reopens the help panel only when ads_prirezo hid it on the way in, and clears the
			// flag so it reopens once.
			if (globals.houseads_help == 1 && ads.gameObject.name == "UI_help") {
				ads.gameObject.SetActive (true);
				globals.houseads_help = 0;
			}
			if (ads.gameObject.name == "UI_HouseAds") {
				ads.gameObject.SetActive (false);
			}
			if (ads.gameObject.name == "UI_Gameplay_Pause") {
				ads.gameObject.SetActive (true);

			}
			if (ads.gameObject.name == "UI_Gameplay_Redo") {
				ads.gameObject.SetActive (true);
			}
			if (ads.gameObject.name == "UI_Gameplay_Pig") {
				ads.gameObject.SetActive (true);
			}
			if (ads.gameObject.name == "UI_Gameplay_Cloud") {
				ads.gameObject.SetActive (true);
			}
			if (ads.gameObject.name == "UI_Gameplay_Score") {
				ads.gameObject.SetActive (true);
			}
			if (ads.gameObject.name == "UI_Gameplay_ScoreIN") {
				ads.gameObject.SetActive (true);
			}
		}
		// Resumes game time once the HUD is back.
		Time.timeScale = 1.0f;
	}







}
