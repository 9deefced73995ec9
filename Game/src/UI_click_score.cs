/*
 * Handles the buttons of the round-end screen: go to the next round, replay, return to the menu,
 * show help and prompt popups, and invite or share through Facebook. Each scene change sets
 * globals.glob_transition and makes a new copy of the transition prefab. The copy's
 * transition_close component gets the target scene name, and Time.timeScale is restored to 1;
 * replay instead reloads the current scene directly. The menu paths write a value derived from
 * gameplay.pista_world into globals.MN_RETURNMENU. Facebook actions first pass InternetOn, then
 * either act at once when globals.GL_FACEBOOK is 1 or call FB.Init with a callback that sets the
 * flag and continues the same flow.
 */
using Facebook.Unity;
using System.Collections.Generic;
using System;
using UnityEngine;
using UnityEngine.Analytics;
using System.Runtime.InteropServices;

public class UI_click_score : MonoBehaviour {

	//Link to effects component
	public	EMTransition transition;
	/// <summary>
	/// Popup prefab added under "UI Root2" and set up through its UI_Popup component for every
	/// prompt this class shows.
	/// </summary>
	public	GameObject	target_popup;
	public	GameObject	helpBox;

	// Use this for initialization
	void Start () {

	}

   
	//------------------------------------------------------------------------------------
	void Update () {

	}



	/// <summary>
	/// Adds a question popup with id 5, three lines, keys "cannot1" and "cannot2" and a single
	/// Text1 button, without pausing the game.
	/// </summary>
	public void	Click_Next_Deactivated(){

		// Most buttons in this class log a Unity Analytics custom event only when GL_ANALYTICS is
		// 1; the value 0 just marks that the button was pressed.
		if (globals.GL_ANALYTICS == 1) {
			Analytics.CustomEvent("Score", new Dictionary<string, object>
				{
					{ "Next_Deactivated", 0 }
			});
		}

		GameObject child = NGUITools.AddChild(GameObject.Find("UI Root2"), target_popup);
		child.GetComponent<UI_Popup>().popupId = 5;
		child.GetComponent<UI_Popup>().lines = 3;
		child.GetComponent<UI_Popup>().pauseGame = false;
		child.GetComponent<UI_Popup>().textKey = "cannot1";
		child.GetComponent<UI_Popup>().text1Key="cannot2";
		child.GetComponent<UI_Popup>().text2Key="buy";
		child.GetComponent<UI_Popup>().popupButtons = UI_Popup.enumPopupButtons.Text1;
		child.GetComponent<UI_Popup>().popupType = UI_Popup.enumPopupType.question;// question
	}

	/// <summary>
	/// Always ends with a transition to the "Menu" scene; only MN_RETURNMENU differs. If the
	/// current world's MN_WORLDn_COUNT has reached its glob_pistan_vasi threshold, it is set to 0.
	/// Otherwise it is set to ten times the world number, so world 2 below its threshold gives 20.
	/// A pista_world outside 1 to 4 matches no branch, so only the analytics event happens.
	/// </summary>
	public void Click_Next_Camera(){

		if (globals.GL_ANALYTICS == 1) {
			Analytics.CustomEvent("Score", new Dictionary<string, object>
				{
					{ "Next_End", 0 }
			});
		}

		if (gameplay.pista_world == 1) {
			// The test is >=, so a count equal to the threshold, e.g. 5 of 5, already takes this
			// branch.
			if (globals.MN_WORLD1_COUNT >= globals.glob_pista1_vasi) {
				Debug.Log ("unlocked round, first time");
				globals.MN_RETURNMENU =  0;
				globals.glob_transition = 1;
				EMTransition newTransition;
				newTransition = Instantiate (transition);
				newTransition.gameObject.SetActive (true);
				newTransition.gameObject.GetComponent<transition_close>().pistaToGo = "Menu";
				// Restores normal time flow; at a time scale of 0, time-scaled deltas stay at
				// zero.
				Time.timeScale = 1; // start
			} else {
				Debug.Log ("still locked round");
				// Inside the world-1 branch only this first test can match, giving 10. The same
				// chain in worlds 2, 3 and 4 gives 20, 30 and 40.
				if (gameplay.pista_world == 1) {
					globals.MN_RETURNMENU =  10;
				} else if (gameplay.pista_world == 2) {
					globals.MN_RETURNMENU =  20;
				} else if (gameplay.pista_world == 3) {
					globals.MN_RETURNMENU =  30;
				}
				globals.glob_transition = 1;
				EMTransition newTransition;
				newTransition = Instantiate (transition);
				newTransition.gameObject.SetActive (true);
				newTransition.gameObject.GetComponent<transition_close>().pistaToGo = "Menu";
				Time.timeScale = 1; // start
			}
		} else if (gameplay.pista_world == 2) {
			if (globals.MN_WORLD2_COUNT >= globals.glob_pista2_vasi) {
				Debug.Log ("unlocked round, first time");
				globals.MN_RETURNMENU =  0;
				globals.glob_transition = 1;
				EMTransition newTransition;
				newTransition = Instantiate (transition);
				newTransition.gameObject.SetActive (true);
				newTransition.gameObject.GetComponent<transition_close>().pistaToGo = "Menu";
				Time.timeScale = 1; // start
			} else {
				Debug.Log ("still locked round");
				if (gameplay.pista_world == 1) {
					globals.MN_RETURNMENU =  10;
				} else if (gameplay.pista_world == 2) {
					globals.MN_RETURNMENU =  20;
				} else if (gameplay.pista_world == 3) {
					globals.MN_RETURNMENU =  30;
				}
				globals.glob_transition = 1;
				EMTransition newTransition;
				newTransition = Instantiate (transition);
				newTransition.gameObject.SetActive (true);
				newTransition.gameObject.GetComponent<transition_close>().pistaToGo = "Menu";
				Time.timeScale = 1; // start
			}
		} else if (gameplay.pista_world == 3) {
			if (globals.MN_WORLD3_COUNT >= globals.glob_pista3_vasi) {
				Debug.Log ("unlocked round, first time");
				globals.MN_RETURNMENU =  0;
				globals.glob_transition = 1;
				EMTransition newTransition;
				newTransition = Instantiate (transition);
				newTransition.gameObject.SetActive (true);
				newTransition.gameObject.GetComponent<transition_close>().pistaToGo = "Menu";
				Time.timeScale = 1; // start
			} else {
				Debug.Log ("still locked round");
				if (gameplay.pista_world == 1) {
					globals.MN_RETURNMENU =  10;
				} else if (gameplay.pista_world == 2) {
					globals.MN_RETURNMENU =  20;
				} else if (gameplay.pista_world == 3) {
					globals.MN_RETURNMENU =  30;
				}
				globals.glob_transition = 1;
				EMTransition newTransition;
				newTransition = Instantiate (transition);
				newTransition.gameObject.SetActive (true);
				newTransition.gameObject.GetComponent<transition_close>().pistaToGo = "Menu";
				Time.timeScale = 1; // start
			}
		} else if (gameplay.pista_world == 4) {
			if (globals.MN_WORLD4_COUNT >= globals.glob_pista4_vasi) {
				Debug.Log ("unlocked round, first time");
				globals.MN_RETURNMENU =  0;
				globals.glob_transition = 1;
				EMTransition newTransition;
				newTransition = Instantiate (transition);
				newTransition.gameObject.SetActive (true);
				newTransition.gameObject.GetComponent<transition_close>().pistaToGo = "Menu";
				Time.timeScale = 1; // start
			} else {
				Debug.Log ("still locked round");
				if (gameplay.pista_world == 1) {
					globals.MN_RETURNMENU =  10;
				} else if (gameplay.pista_world == 2) {
					globals.MN_RETURNMENU =  20;
				} else if (gameplay.pista_world == 3) {
					globals.MN_RETURNMENU =  30;
				} else if (gameplay.pista_world == 4) {
					globals.MN_RETURNMENU =  40;
				}
				globals.glob_transition = 1;
				EMTransition newTransition;
				newTransition = Instantiate (transition);
				newTransition.gameObject.SetActive (true);
				newTransition.gameObject.GetComponent<transition_close>().pistaToGo = "Menu";
				Time.timeScale = 1; // start
			}
		}
	}

	/// <summary>
	/// AddChild creates a new help box on every call, so repeated clicks add further copies.
	/// </summary>
	public void	Click_Help(){
		if (globals.GL_ANALYTICS == 1) {
			Analytics.CustomEvent("Score", new Dictionary<string, object>
				{
					{ "Help", 0 }
			});
		}

		NGUITools.AddChild(GameObject.Find("UI Root2"), helpBox);
		
	}
	
	/// <summary>
	/// Builds the next scene name from the current world and round, so world 2 round 5 gives
	/// "Pista2_6", then transitions there. Unlike the other buttons, it logs no analytics event.
	/// </summary>
	public void	Click_Next(){
		// Counts another game started; Click_Redo increments the same counter.
		globals.glob_game_count += 1;
		string nextpista = string.Empty;
		if (gameplay.pista_world == 1) {
			nextpista = "Pista" +gameplay.pista_world + "_" + (gameplay.pista_number+1).ToString();
		} else if (gameplay.pista_world == 2) {
			nextpista = "Pista" +gameplay.pista_world + "_" + (gameplay.pista_number+1).ToString();
		} else if (gameplay.pista_world == 3) {
			nextpista = "Pista" +gameplay.pista_world + "_" + (gameplay.pista_number+1).ToString();
		} else if (gameplay.pista_world == 4) {
			nextpista = "Pista" +gameplay.pista_world + "_" + (gameplay.pista_number+1).ToString();
		}
		// Same order as every other scene change here: set glob_transition, clone the transition
		// prefab, activate it, give it the scene name, then reset the time scale.
		globals.glob_transition = 1;
		EMTransition newTransition;
		newTransition = Instantiate (transition);
		newTransition.gameObject.SetActive (true);
		newTransition.gameObject.GetComponent<transition_close>().pistaToGo = nextpista;
		Time.timeScale = 1; // start
	}
	
	/// <summary>
	/// Reloads the active scene immediately with no transition object. The analytics value is the
	/// scene name rather than 0.
	/// </summary>
	public void	Click_Redo(){
		globals.glob_game_count += 1;
		if (globals.GL_ANALYTICS == 1) {
			Analytics.CustomEvent("Score", new Dictionary<string, object>
				{
					{ "Reload", Application.loadedLevelName }
			});
		}
		Application.LoadLevel(Application.loadedLevelName);
		
	}
	
	public void	Click_Menu(){
		if (globals.GL_ANALYTICS == 1) {
			Analytics.CustomEvent("Score", new Dictionary<string, object>
				{
					{ "Menu", 0 }
			});
		}

		// Records the world number itself, 1 to 4, unlike Click_Next_Camera, which records 0 or
		// ten times the world.
		if (gameplay.pista_world == 1) {
			globals.MN_RETURNMENU =  1;
		} else if (gameplay.pista_world == 2) {
			globals.MN_RETURNMENU =  2;
		} else if (gameplay.pista_world == 3) {
			globals.MN_RETURNMENU =  3;
		} else if (gameplay.pista_world == 4) {
			globals.MN_RETURNMENU =  4;
		}
		globals.glob_transition = 1;
		EMTransition newTransition;
		newTransition = Instantiate (transition);
		newTransition.gameObject.SetActive (true);
		newTransition.gameObject.GetComponent<transition_close>().pistaToGo = "Menu";
		Time.timeScale = 1; // start
		
	}


	/// <summary>
	/// Returns true when no InternetReachabilityVerifier instance exists or its status is
	/// NetVerified; any other status counts as offline. On false it also shows a warning popup with
	/// key "internet" and a Yes button, so callers only need to stop.
	/// </summary>
	private bool InternetOn()
	{
		bool r = true;
		if (InternetReachabilityVerifier.Instance != null)
		{
			r = InternetReachabilityVerifier.Instance.status == InternetReachabilityVerifier.Status.NetVerified;
		}

		if (r) return true; else{
			GameObject child = NGUITools.AddChild(GameObject.Find("UI Root2"), target_popup);
			child.GetComponent<UI_Popup>().popupId = 0;
			child.GetComponent<UI_Popup>().lines = 3;
			child.GetComponent<UI_Popup>().pauseGame = false;
			child.GetComponent<UI_Popup>().textKey = "internet";
			child.GetComponent<UI_Popup>().text1Key="buy";
			child.GetComponent<UI_Popup>().text2Key="buy";
			child.GetComponent<UI_Popup>().popupButtons = UI_Popup.enumPopupButtons.Yes;
			child.GetComponent<UI_Popup>().popupType = UI_Popup.enumPopupType.warning;
			return false;
		}
	}

	/// <summary>
	/// Runs as the FB.Init callback. Setting GL_FACEBOOK to 1 makes later Facebook_Invite and
	/// Facebook_Share calls skip FB.Init. It then asks for login and continues in
	/// FacebookInvitesLoggedin.
	/// </summary>
	void FacebookInvitesInit()
	{
		globals.GL_FACEBOOK = 1;
		// The list holds a single string with the three permission names joined by commas.
		var perms = new List<string>(){"public_profile,email,user_friends"};
		FB.LogInWithReadPermissions(perms, FacebookInvitesLoggedin);
		
	}
	
	/// <summary>
	/// Rewards one gold per invited friend. The count is the number of comma-separated entries
	/// under the "to" key, so "a,b,c" gives 3 gold and a popup. A null response, no "to" key or a
	/// count of 0 leaves gold unchanged and shows nothing.
	/// </summary>
	void FacebookInvitesCallback(IResult response){
		if (response != null){
			int friendsnumber = 0;
			foreach (string it in response.ResultDictionary.Keys) {
				if (it == "to") {
					string[] recipients = response.ResultDictionary[it].ToString().Split(',');
					friendsnumber = recipients.Length;
				}
			}
			
			if (friendsnumber > 0) {
				GameObject child = NGUITools.AddChild(GameObject.Find("UI Root2"), target_popup);
				
				//get UILabel object..
				UILabel textgame = null;
				
				// Looks for the Label under the child named "UI_Popup2"; if several children
				// match, the last one found wins.
				foreach (Transform transf in child.transform) {
					if (transf.gameObject.name == "UI_Popup2") {
						foreach (Transform transv in transf.transform) {
							if (transv.gameObject.name == "Label") {
								textgame = transv.gameObject.GetComponent<UILabel>();
							}
						}
					}
				}
				
				child.GetComponent<UI_Popup>().popupId = 0;
				child.GetComponent<UI_Popup>().lines = 4;
				child.GetComponent<UI_Popup>().pauseGame = false;
				// The label text is set directly instead of through textKey so the count can be
				// added. The "invite2" string is formatted with an empty argument, then a space,
				// the count and a period are appended.
				textgame.text = string.Format (Localization.Get ("invite2"), string.Empty);
				textgame.text += " " + friendsnumber.ToString() + ".";
				child.GetComponent<UI_Popup>().text1Key="buy";
				child.GetComponent<UI_Popup>().text2Key="buy";
				child.GetComponent<UI_Popup>().popupButtons = UI_Popup.enumPopupButtons.Yes;
				child.GetComponent<UI_Popup>().popupType = UI_Popup.enumPopupType.info;
			
				sounds.Instance.play_stars();
				// save_globals is called right after the gold change, before the analytics event.
				globals.SV_GOLD += friendsnumber;
				globals.save_globals();
				if (globals.GL_ANALYTICS == 1) {
					Analytics.CustomEvent("Facebook", new Dictionary<string, object>
						{
							{ "Invite Friends", friendsnumber.ToString() }
					});
				}
			}
		}
	}
	
	/// <summary>
	/// Sends the app request only when login succeeded; otherwise nothing is shown. Results arrive
	/// in FacebookInvitesCallback.
	/// </summary>
	void FacebookInvitesLoggedin(ILoginResult results)
	{
		if (FB.IsLoggedIn)
		{
			FacebookDelegate<IAppRequestResult> cb = FacebookInvitesCallback;
			FB.AppRequest(
				"It's raining gold coins! Come, Play & catch them!",
				null, 
				null, 
				null, 
				null, 
				string.Empty,
				string.Empty,
				cb);
			
		} else {
		}
	}
	
	/// <summary>
	/// If GL_FACEBOOK is already 1, clears the invite notification, refreshes the gameplay
	/// component on "Pista", and sends the request when logged in. Otherwise it starts FB.Init, and
	/// the flow continues through FacebookInvitesInit and a login prompt. The notification is reset
	/// only on the first path.
	/// </summary>
	public void Facebook_Invite() {
		if (InternetOn()) {
			if (globals.GL_FACEBOOK == 1) {
				globals.notification_invite = 0;
				GameObject.Find("Pista").GetComponent<gameplay>().Refresh_Invite();

				if (FB.IsLoggedIn) {
					FacebookDelegate<IAppRequestResult> cb = FacebookInvitesCallback;
					FB.AppRequest(
						"It's raining gold coins! Come, Play & catch them!",
						null, 
						null, 
						null, 
						null, 
						string.Empty,
						string.Empty,
						cb);
				} else {
				}
			} else {
				FB.Init (FacebookInvitesInit, null, null);
			}
		}
	}

	/// <summary>
	/// Only asks: adds a Yes/No question popup with id 10 and key "invite", and does not contact
	/// Facebook itself.
	/// </summary>
	public void Click_Invite() {
		if (globals.GL_ANALYTICS == 1) {
			Analytics.CustomEvent("Promote", new Dictionary<string, object>
				{
					{ "Invite Friends", 0 }
			});
		}
		GameObject child = NGUITools.AddChild(GameObject.Find("UI Root2"), target_popup);
		child.GetComponent<UI_Popup>().popupId = 10;
		child.GetComponent<UI_Popup>().lines = 4;
		child.GetComponent<UI_Popup>().pauseGame = false;
		child.GetComponent<UI_Popup>().textKey = "invite";
		child.GetComponent<UI_Popup>().text1Key="buy";
		child.GetComponent<UI_Popup>().text2Key="buy";
		child.GetComponent<UI_Popup>().popupButtons = UI_Popup.enumPopupButtons.Yes_No;
		child.GetComponent<UI_Popup>().popupType = UI_Popup.enumPopupType.question;// question
	}




	//-----------------------------------------------------
	void FacebookShareCallback(IShareResult response){

		// The response is not inspected, so the sound and the event follow every callback. The
		// event value is world/round, e.g. "2/7".
		sounds.Instance.play_stars();
		if (globals.GL_ANALYTICS == 1) {
			Analytics.CustomEvent("Facebook", new Dictionary<string, object>
				{
					{ "Feed Friends", gameplay.pista_world.ToString()+"/"+gameplay.pista_number.ToString() }
			});
		}
		
	}
	
	/// <summary>
	/// Posts a link share only when already logged in; this path never prompts for login. The text
	/// names the round as world/round, e.g. "1/4". The image is picked per round for world 1,
	/// rounds 1 to 20, and per world for worlds 2 to 4.
	/// </summary>
	void FacebookShareLoggedin()
	{
		if (FB.IsLoggedIn)
		{
			string theshare = "I just finished round:" + gameplay.pista_world.ToString() + "/" + gameplay.pista_number.ToString() + " with perfect score! Can you beat that?" ;
			string myImage = string.Empty;
			if (gameplay.pista_world == 1) {
				if (gameplay.pista_number == 1) {
					myImage = "http://www.coin-studio.example/online/rainingcoins/images/world1_1.jpg";
				} else if (gameplay.pista_number == 2) {
					myImage = "http://www.coin-studio.example/online/rainingcoins/images/world1_2.jpg";
				} else if (gameplay.pista_number == 3) {
					myImage = "http://www.coin-studio.example/online/rainingcoins/images/world1_3.jpg";
				} else if (gameplay.pista_number == 4) {
					myImage = "http://www.coin-studio.example/online/rainingcoins/images/world1_4.jpg";
				} else if (gameplay.pista_number == 5) {
					myImage = "http://www.coin-studio.example/online/rainingcoins/images/world1_5.jpg";
				} else if (gameplay.pista_number == 6) {
					myImage = "http://www.coin-studio.example/online/rainingcoins/images/world1_6.jpg";
				} else if (gameplay.pista_number == 7) {
					myImage = "http://www.coin-studio.example/online/rainingcoins/images/world1_7.jpg";
				} else if (gameplay.pista_number == 8) {
					myImage = "http://www.coin-studio.example/online/rainingcoins/images/world1_8.jpg";
				} else if (gameplay.pista_number == 9) {
					myImage = "http://www.coin-studio.example/online/rainingcoins/images/world1_9.jpg";
				} else if (gameplay.pista_number == 10) {
					myImage = "http://www.coin-studio.example/online/rainingcoins/images/world1_10.jpg";
				} else if (gameplay.pista_number == 11) {
					myImage = "http://www.coin-studio.example/online/rainingcoins/images/world1_11.jpg";
				} else if (gameplay.pista_number == 12) {
					myImage = "http://www.coin-studio.example/online/rainingcoins/images/world1_12.jpg";
				} else if (gameplay.pista_number == 13) {
					myImage = "http://www.coin-studio.example/online/rainingcoins/images/world1_13.jpg";
				} else if (gameplay.pista_number == 14) {
					myImage = "http://www.coin-studio.example/online/rainingcoins/images/world1_14.jpg";
				} else if (gameplay.pista_number == 15) {
					myImage = "http://www.coin-studio.example/online/rainingcoins/images/world1_15.jpg";
				} else if (gameplay.pista_number == 16) {
					myImage = "http://www.coin-studio.example/online/rainingcoins/images/world1_16.jpg";
				} else if (gameplay.pista_number == 17) {
					myImage = "http://www.coin-studio.example/online/rainingcoins/images/world1_17.jpg";
				} else if (gameplay.pista_number == 18) {
					myImage = "http://www.coin-studio.example/online/rainingcoins/images/world1_18.jpg";
				} else if (gameplay.pista_number == 19) {
					myImage = "http://www.coin-studio.example/online/rainingcoins/images/world1_19.jpg";
				} else if (gameplay.pista_number == 20) {
					myImage = "http://www.coin-studio.example/online/rainingcoins/images/world1_20.jpg";
				}

			} else if (gameplay.pista_world == 2) {
				myImage = "http://www.coin-studio.example/online/rainingcoins/images/world2.jpg";
			} else if (gameplay.pista_world == 3) {
				myImage = "http://www.coin-studio.example/online/rainingcoins/images/world3.jpg";
			} else if (gameplay.pista_world == 4) {
				myImage = "http://www.coin-studio.example/online/rainingcoins/images/world4.jpg";
			}
			
			// The share result is handled in FacebookShareCallback.
			FB.ShareLink(new Uri("http://www.coin-studio.example/online/rainingcoins/gotoapp.html"), theshare, "Checkout my 'Raining Coins' greatness!", new Uri(myImage) , FacebookShareCallback);
			
			
		} else {
		}
	}
	
	/// <summary>
	/// FB.Init callback for sharing: sets GL_FACEBOOK and goes straight to FacebookShareLoggedin,
	/// which needs an existing login.
	/// </summary>
	void FacebookShareInit()
	{
		globals.GL_FACEBOOK = 1;
		FacebookShareLoggedin();
		
	}
	
	/// <summary>
	/// Mirrors Facebook_Invite: once GL_FACEBOOK is 1, it clears the share notification, refreshes
	/// "Pista" and shares. Otherwise it starts FB.Init with FacebookShareInit as the callback.
	/// </summary>
	public void Facebook_Share() { // Share on Facebook
		if (InternetOn()) {
			if (globals.GL_FACEBOOK == 1) {
				globals.notification_share = 0;
				GameObject.Find("Pista").GetComponent<gameplay>().Refresh_Share();

				FacebookShareLoggedin();
			} else {
				FB.Init (FacebookShareInit, null, null);
			}
		}
	}



	/// <summary>
	/// Adds a Yes/No question popup with id 11 and key "feed", without pausing the game.
	/// </summary>
	public void Click_Share() {
		if (globals.GL_ANALYTICS == 1) {
			Analytics.CustomEvent("Promote", new Dictionary<string, object>
				{
					{ "Feed Friends", 0 }
			});
		}
		GameObject child = NGUITools.AddChild(GameObject.Find("UI Root2"), target_popup);
		child.GetComponent<UI_Popup>().popupId = 11;
		child.GetComponent<UI_Popup>().lines = 4;
		child.GetComponent<UI_Popup>().pauseGame = false;
		child.GetComponent<UI_Popup>().textKey = "feed";
		child.GetComponent<UI_Popup>().text1Key="buy";
		child.GetComponent<UI_Popup>().text2Key="buy";
		child.GetComponent<UI_Popup>().popupButtons = UI_Popup.enumPopupButtons.Yes_No;
		child.GetComponent<UI_Popup>().popupType = UI_Popup.enumPopupType.question;// question
	}
	
	
	/// <summary>
	/// Adds a Yes/No question popup with id 12 and key "review".
	/// </summary>
	public void Click_Review() {
		if (globals.GL_ANALYTICS == 1) {
			Analytics.CustomEvent("Promote", new Dictionary<string, object>
				{
					{ "Review Game", 0 }
			});
		}
		GameObject child = NGUITools.AddChild(GameObject.Find("UI Root2"), target_popup);
		child.GetComponent<UI_Popup>().popupId = 12;
		child.GetComponent<UI_Popup>().lines = 4;
		child.GetComponent<UI_Popup>().pauseGame = false;
		child.GetComponent<UI_Popup>().textKey = "review";
		child.GetComponent<UI_Popup>().text1Key="buy";
		child.GetComponent<UI_Popup>().text2Key="buy";
		child.GetComponent<UI_Popup>().popupButtons = UI_Popup.enumPopupButtons.Yes_No;
		child.GetComponent<UI_Popup>().popupType = UI_Popup.enumPopupType.question;// question

	}

	/// <summary>
	/// Adds a Yes/No question popup with id 13 and key "need help", set up the same way as the
	/// other prompt popups.
	/// </summary>
	public void Click_HelpNeeded() {
		if (globals.GL_ANALYTICS == 1) {
			Analytics.CustomEvent("Promote", new Dictionary<string, object>
				{
					{ "Help Needed", 0 }
			});
		}
		GameObject child = NGUITools.AddChild(GameObject.Find("UI Root2"), target_popup);
		child.GetComponent<UI_Popup>().popupId = 13;
		child.GetComponent<UI_Popup>().lines = 4;
		child.GetComponent<UI_Popup>().pauseGame = false;
		child.GetComponent<UI_Popup>().textKey = "need help";
		child.GetComponent<UI_Popup>().text1Key="buy";
		child.GetComponent<UI_Popup>().text2Key="buy";
		child.GetComponent<UI_Popup>().popupButtons = UI_Popup.enumPopupButtons.Yes_No;
		child.GetComponent<UI_Popup>().popupType = UI_Popup.enumPopupType.question;// question
		
	}
}
