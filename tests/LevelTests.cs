/*
 * Drives the in-level screens through the scene helpers imported from GameScene: score screen,
 * pause menu, about scroller, help panel, ads, wind and popups. Each test loads a level with Level
 * or Load and builds the component under test with a small factory. It then calls the component's
 * click handlers directly and asserts on the static globals, Time.timeScale, PlayerPrefs, FB and
 * Application. Effects that appear only after an update, such as a scene change or an object's
 * destruction, are checked after Frames. Assertions before that call cover immediate results and
 * those after it cover deferred ones.
 */
using System.Collections.Generic;
using System.Linq;
using Facebook.Unity;
using UnityEngine;
using Xunit;
using static GameScene;

public class LevelTests
{
	/// <summary>
	/// Builds a score screen under "UI Root2" with its transition, popup and help prefabs. Time is
	/// frozen to 0 so the tests can see which clicks set it back to 1.
	/// </summary>
	static UI_click_score Score()
	{
		UI_click_score score = Make( "UI_Score", GameObject.Find( "UI Root2" ), typeof( UI_click_score ) ).GetComponent<UI_click_score>();
		score.transition = Transition();
		score.target_popup = Popup();
		score.helpBox = Make( "UI_help", prefabs );
		Time.timeScale = 0f;
		return score;
	}

	/// <summary>
	/// Adds a reachability checker forced to Offline, which the promote test uses to reach its
	/// no-internet popups.
	/// </summary>
	static void Offline()
	{
		Make( "net", null, typeof( InternetReachabilityVerifier ) ).GetComponent<InternetReachabilityVerifier>().status = InternetReachabilityVerifier.Status.Offline;
	}

	[Fact]
	public void ScoreScreenLeavesForTheNextLevelOrTheMenu()
	{
		// Click_Next counts a game and requests a transition at once, but the next level, Pista1_4
		// after Pista1_3, loads only after one frame.
		Level( "Pista1_3" );
		Score().Click_Next();
		Assert.Equal( 1, globals.glob_game_count );
		Assert.Equal( 1, globals.glob_transition );
		Assert.Equal( 1f, Time.timeScale );
		Frames( 1 );
		Assert.Equal( "Pista1_4", Application.loadedLevelName );

		Level( "Pista2_6" );
		Score().Click_Redo();
		Assert.Equal( "Pista2_6", Application.loadedLevelName );
		Assert.Equal( 1, globals.glob_game_count );

		// Leaving from Pista3_2 sets MN_RETURNMENU to 3, the same value the pause menu's level
		// select gives from that level.
		Level( "Pista3_2" );
		Score().Click_Menu();
		Assert.Equal( 3, globals.MN_RETURNMENU );
		Assert.Equal( 1f, Time.timeScale );
		Frames( 1 );
		Assert.Equal( "Menu", Application.loadedLevelName );
	}

	/// <summary>
	/// The return code depends on level and stars: on Pista1_20, 60 stars give 0 and 59 give 10,
	/// and on Pista4_20, 12 stars give 40.
	/// </summary>
	[Theory]
	[InlineData( "Pista1_20", 60, 0 )]
	[InlineData( "Pista1_20", 59, 10 )]
	[InlineData( "Pista4_20", 12, 40 )]
	public void NextCameraReturnsToTheMenuByTheWorldsStars( string level, int stars, int returnMenu )
	{
		Level( level );
		globals.MN_WORLD1_COUNT = globals.MN_WORLD4_COUNT = stars;
		Score().Click_Next_Camera();
		Assert.Equal( returnMenu, globals.MN_RETURNMENU );
		Frames( 1 );
		Assert.Equal( "Menu", Application.loadedLevelName );
	}

	[Fact]
	public void ScoreScreenOpensItsPopupsAndHelp()
	{
		Level( "Pista1_3" );
		UI_click_score score = Score();
		score.Click_Next_Deactivated();
		score.Click_Invite();
		score.Click_Share();
		score.Click_Review();
		score.Click_HelpNeeded();
		List<UI_Popup> popups = Popups( "UI Root2" );
		// The five clicks each open one popup in call order, and ids and text keys are checked
		// pairwise. Only the invite popup at index 1 asks Yes/No.
		Assert.Equal( new[] { 5, 10, 11, 12, 13 }, popups.Select( p => p.popupId ) );
		Assert.Equal( new[] { "cannot1", "invite", "feed", "review", "need help" }, popups.Select( p => p.textKey ) );
		Assert.Equal( UI_Popup.enumPopupButtons.Yes_No, popups[1].popupButtons );
		score.Click_Help();
		Assert.NotNull( Child( GameObject.Find( "UI Root2" ), "UI_help" ) );
	}

	[Fact]
	public void PromoteInvitesAndSharesThroughThePopups()
	{
		gameplay level = Level( "Pista1_3" );
		// FB starts uninitialised and logged out, with no earlier shares, so the counts below
		// start from zero.
		FB.initialized = FB.loggedIn = false;
		FB.shared.Clear();
		UI_click_score score = Score();
		score.Click_Invite();
		FB.pickedFriends = new List<string> { "21", "22" };
		// FB.pickedFriends is static, so the finally block empties it even when an assertion fails
		// and keeps the two ids out of later tests.
		try {
			// Accepting the invite turns Facebook on, raises gold from 0 to 2, saves it to
			// PlayerPrefs and raises the invite notification.
			Popups( "UI Root2" )[0].ClickYes();
			Assert.Equal( 1, globals.GL_FACEBOOK );
			Assert.Equal( 2, globals.SV_GOLD );
			Assert.Equal( 2, PlayerPrefs.GetInt( "SV_GOLD" ) );
			Assert.Equal( 1, globals.notification_invite );
			score.Facebook_Invite();
		}
		finally {
			FB.pickedFriends.Clear();
		}
		// The direct invite with the same two friends brings gold to 4 and clears both the
		// notification and its marker in the level.
		Assert.Equal( 4, globals.SV_GOLD );
		Assert.Equal( 0, globals.notification_invite );
		Assert.False( level.notificationInvite.activeSelf );
		Frames( 1 );
		List<UI_Popup> popups = Popups( "UI Root2" );
		Assert.Equal( 2, popups.Count );
		// The label takes the friend count, so two picked ids give "invite2 2.".
		Assert.Equal( "invite2 2.", Child( popups[0].gameObject, "UI_Popup2/Label" ).GetComponent<UILabel>().text );

		score.Click_Share();
		Frames( 1 );
		// The share popup appears a frame after the click. Accepting it posts one share and clears
		// the notification, and a direct Facebook_Share posts a second.
		Popups( "UI Root2" ).Last().ClickYes();
		Assert.Single( FB.shared );
		Assert.Equal( 0, globals.notification_share );
		Assert.False( level.notificationShare.activeSelf );
		score.Facebook_Share();
		Assert.Equal( 2, FB.shared.Count );

		score.Click_Review();
		UI_Popup review = Popups( "UI Root2" ).Last();
		// The help panel exists only after the need-help popup is accepted, not after the review
		// popup.
		review.ClickYes();
		Assert.Equal( "http://www.coin-studio.example/online/rainingcoins/gotoapp.html", Application.lastOpenedURL );
		Assert.Null( Child( GameObject.Find( "UI Root2" ), "UI_help" ) );
		score.Click_HelpNeeded();
		UI_Popup needHelp = Popups( "UI Root2" ).Last();
		needHelp.ClickYes();
		Assert.NotNull( Child( GameObject.Find( "UI Root2" ), "UI_help" ) );
		Frames( 1 );
		// Unity's overloaded == makes destroyed objects compare equal to null, so one frame after
		// acceptance both popups are gone.
		Assert.True( review == null && needHelp == null );

		// Offline, neither call posts or pays: shares stay at 2 and gold at 4, and each call opens
		// its own "internet" popup.
		Offline();
		score.Facebook_Invite();
		score.Facebook_Share();
		Assert.Equal( 2, FB.shared.Count );
		Assert.Equal( 4, globals.SV_GOLD );
		Assert.Equal( 2, Popups( "UI Root2" ).Count( p => p.textKey == "internet" ) );
	}

	/// <summary>
	/// Builds the pause menu under "UI Root" with its transition and in-options prefab, freezing
	/// time the same way Score does.
	/// </summary>
	static UI_gameplay_options Options()
	{
		UI_gameplay_options options = Make( "UI_Options", GameObject.Find( "UI Root" ), typeof( UI_gameplay_options ) ).GetComponent<UI_gameplay_options>();
		options.transition = Transition();
		options.target = Make( "UI_InOptions", prefabs );
		Time.timeScale = 0f;
		return options;
	}

	[Fact]
	public void PauseMenuContinuesOrLeaves()
	{
		Level( "Pista3_2" );
		UI_gameplay_options options = Options();
		// Continue brings back the HUD and restores time at once, but the menu object is destroyed
		// only after a frame.
		options.Clicked_Continue();
		Assert.True( HudOn() );
		Assert.Equal( 1f, Time.timeScale );
		Frames( 1 );
		Assert.True( options == null );

		Options().Clicked_Options();
		Frames( 1 );
		Assert.NotNull( Child( GameObject.Find( "UI Root" ), "UI_InOptions" ) );
		Assert.Null( Child( GameObject.Find( "UI Root" ), "UI_Options" ) );

		// Level select sets the return code and restores time before the Menu scene loads a frame
		// later.
		Options().Clicked_LevelSelect();
		Assert.Equal( 3, globals.MN_RETURNMENU );
		Assert.Equal( 1f, Time.timeScale );
		Frames( 1 );
		Assert.Equal( "Menu", Application.loadedLevelName );

		Level( "Pista3_2" );
		Options().Clicked_MainMenu();
		Frames( 1 );
		Assert.Equal( "Start", Application.loadedLevelName );
		Assert.Equal( 0, globals.MN_RETURNMENU );
	}

	/// <summary>
	/// Builds an about panel with a "Scrolling Space" progress bar child and the given speed. It is
	/// activated last, so the scroll starts then.
	/// </summary>
	static UI_gameplay_about About( float speed )
	{
		UI_gameplay_about about = Script<UI_gameplay_about>( "UI_About", GameObject.Find( "UI Root" ) );
		Make( "Scrolling Space", about.gameObject, typeof( UIProgressBar ), typeof( UI_gameplay_about2 ) );
		about.ScrollerSpeed = speed;
		about.target_inoptions = Make( "UI_InOptions", prefabs );
		about.gameObject.SetActive( true );
		return about;
	}

	[Fact]
	public void AboutScrollsUntilTouchedOrDone()
	{
		Level( "Pista1_1" );
		UI_gameplay_about about = About( 0.3f );
		UIProgressBar bar = Child( about.gameObject, "Scrolling Space" ).GetComponent<UIProgressBar>();
		// At speed 0.3 the bar moves 0.3 per frame here, so 2 frames give 0.6. Three more frames
		// would give 1.5, but the bar stops at 1 and auto scroll ends.
		Frames( 2 );
		Assert.Equal( 0.6f, bar.value, 4 );
		Frames( 3 );
		Assert.Equal( 1f, bar.value, 4 );
		Assert.False( UI_gameplay_about.AutoScrollAbout );

		Level( "Pista1_1" );
		about = About( 0.001f );
		bar = Child( about.gameObject, "Scrolling Space" ).GetComponent<UIProgressBar>();
		Assert.True( UI_gameplay_about.AutoScrollAbout );
		Frames( 1 );
		// After one frame at 0.001, pressing the bar turns AutoScrollAbout off, so two more frames
		// leave the value at 0.001.
		bar.SendMessage( "OnPress", true );
		Frames( 2 );
		Assert.False( UI_gameplay_about.AutoScrollAbout );
		Assert.Equal( 0.001f, bar.value, 4 );

		about.Clicked_Back();
		Frames( 1 );
		Assert.True( about == null );
		Assert.NotNull( Child( GameObject.Find( "UI Root" ), "UI_InOptions" ) );
	}

	/// <summary>
	/// Builds a help prefab with pig and line count labels and a shop. Tests add it with
	/// NGUITools.AddChild under the root they choose.
	/// </summary>
	static GameObject HelpPrefab()
	{
		Use_help help = Make( "UI_help", prefabs, typeof( Use_help ) ).GetComponent<Use_help>();
		help.numberPig = Make( "Pigs", help.gameObject, typeof( UILabel ) );
		help.numberLine = Make( "Lines", help.gameObject, typeof( UILabel ) );
		help.Shop = ShopPrefab();
		return help.gameObject;
	}

	[Fact]
	public void HelpPanelUsesAHelpOrOpensTheShop()
	{
		Level( "Pista2_2" );
		globals.SV_HELPPIGS = 7;
		globals.SV_HELPLINES = 3;
		globals.SV_HELP3 = 1;
		globals.glob_countreload = 4;
		Use_help help = NGUITools.AddChild( GameObject.Find( "UI Root" ), HelpPrefab() ).GetComponent<Use_help>();
		// The labels show SV_HELPPIGS and SV_HELPLINES, 7 and 3. One frame later glob_countreload
		// has dropped from 4 to 0.
		Assert.Equal( "7", help.numberPig.GetComponent<UILabel>().text );
		Assert.Equal( "3", help.numberLine.GetComponent<UILabel>().text );
		Frames( 1 );
		Assert.Equal( 0, globals.glob_countreload );
		Time.timeScale = 0f;
		// Using a help in a frozen game turns the HUD on, restores time and spends SV_HELP3 from 1
		// to 0 in both globals and PlayerPrefs.
		help.ClickOk();
		Assert.True( HudOn() );
		Assert.Equal( 1f, Time.timeScale );
		Assert.Equal( 0, globals.SV_HELP3 );
		Assert.Equal( 0, PlayerPrefs.GetInt( "SV_HELP3" ) );
		// With SV_HELP3 already 0, a second use keeps it at 0.
		NGUITools.AddChild( GameObject.Find( "UI Root" ), HelpPrefab() ).GetComponent<Use_help>().ClickOk();
		Assert.Equal( 0, globals.SV_HELP3 );

		HudOff();
		NGUITools.AddChild( GameObject.Find( "UI Root" ), HelpPrefab() ).GetComponent<Use_help>().ClickBuyHelp();
		Assert.NotNull( Child( GameObject.Find( "UI Root" ), "UI_Shop" ) );
		Assert.False( GameObject.Find( "UI_Gameplay_Pause" ).GetComponent<UIKeyBinding>().enabled );

		// With finishpista set, buying from "UI Root2" opens the shop under that root and freezes
		// time.
		gameplay.finishpista = 1;
		Time.timeScale = 1f;
		NGUITools.AddChild( GameObject.Find( "UI Root2" ), HelpPrefab() ).GetComponent<Use_help>().ClickBuyHelp();
		Assert.NotNull( Child( GameObject.Find( "UI Root2" ), "UI_Shop" ) );
		Assert.Equal( 0f, Time.timeScale );
	}

	/// <summary>
	/// Builds an inactive house-ad panel whose children are eight inactive "ad_" objects and six
	/// inactive "label_" objects.
	/// </summary>
	static GameObject HouseAds( GameObject uiRoot )
	{
		GameObject ads = Make( "UI_HouseAds", uiRoot, typeof( UI_houseads ) );
		foreach( string name in new[] { "odyssey1", "odyssey2", "frutakia1", "frutakia2", "astrology", "palmreading", "personality", "tarot" } ) {
			Make( "ad_" + name, ads ).SetActive( false );
		}
		foreach( string name in new[] { "odyssey", "frutakia", "astrology", "palmreading", "personality", "tarot" } ) {
			Make( "label_" + name, ads, typeof( UILabel ) ).SetActive( false );
		}
		ads.SetActive( false );
		return ads;
	}

	static string[] Showing( GameObject ads )
	{
		return ads.transform.Cast<Transform>().Where( t => t.gameObject.activeSelf ).Select( t => t.gameObject.name ).ToArray();
	}

	[Fact]
	public void AdsShowTheInterstitialOnceElseTheHouseAd()
	{
		gameplay level = Level( "Pista1_5" );
		GameObject uiRoot = GameObject.Find( "UI Root" );
		level.adsPrirezo.AddComponent<ads_prirezo>();
		GameObject ads = HouseAds( uiRoot );
		GameObject openHelp = Make( "UI_help", uiRoot );
		// interstitial_ok 1 allows one interstitial. The first click shows it, clears the flag,
		// resumes play and spawns no adsPrirezo prompt.
		globals.interstitial_ok = 1;
		int shown = GoogleMobileAd.shown;
		Time.timeScale = 0f;
		Make( "UI_Ad", uiRoot, typeof( ads_google ) ).GetComponent<ads_google>().ClickAd();
		Assert.Equal( shown + 1, GoogleMobileAd.shown );
		Assert.Equal( 0, globals.interstitial_ok );
		Assert.True( HudOn() );
		Assert.Equal( 1f, Time.timeScale );
		Assert.Null( Child( uiRoot, "adsPrirezo" ) );

		// With the flag spent, the second click shows no interstitial and spawns the prompt
		// instead. A frame later the open help panel is hidden and houseads_help is 1.
		Make( "UI_Ad", uiRoot, typeof( ads_google ) ).GetComponent<ads_google>().ClickAd();
		Assert.Equal( shown + 1, GoogleMobileAd.shown );
		ads_prirezo prompt = Child( uiRoot, "adsPrirezo" ).GetComponent<ads_prirezo>();
		Frames( 1 );
		Assert.False( openHelp.activeSelf );
		Assert.Equal( 1, globals.houseads_help );

		// samsungtvad 5 makes the prompt show the astrology ad and label, with the label widened
		// to the 800 screen width, and then clears the value to 0.
		globals.samsungtvad = 5;
		Screen.SetResolution( 800, 800, true );
		prompt.ClickAd();
		Assert.True( ads.activeSelf );
		Frames( 1 );
		Assert.Equal( new[] { "ad_astrology", "label_astrology" }, Showing( ads ) );
		Assert.Equal( 800, Child( ads, "label_astrology" ).GetComponent<UILabel>().width );
		Assert.Equal( 0, globals.samsungtvad );
		ads.GetComponent<UI_houseads>().GotoAd();
		Assert.Equal( "http://www.coin-studio.example/online/astrology/gotoapp.html", Application.lastOpenedURL );
		Child( uiRoot, "UI_Gameplay_Pig" ).SetActive( false );
		Time.timeScale = 0f;
		// Leaving hides the panel and every ad child, brings back the help panel and the pig HUD,
		// clears houseads_help and restores time.
		ads.GetComponent<UI_houseads>().LeaveAd();
		Assert.Empty( Showing( ads ) );
		Assert.False( ads.activeSelf );
		Assert.True( openHelp.activeSelf && Child( uiRoot, "UI_Gameplay_Pig" ).activeSelf );
		Assert.Equal( 0, globals.houseads_help );
		Assert.Equal( 1f, Time.timeScale );

		// A fresh UI_houseads with samsungtvad at 0 shows exactly two children. The test accepts
		// any such pair and checks only the opened URL.
		ads.SetActive( true );
		Object.Destroy( ads.GetComponent<UI_houseads>() );
		Frames( 1 );
		ads.AddComponent<UI_houseads>();
		Frames( 1 );
		string[] picked = Showing( ads );
		Assert.Equal( 2, picked.Length );
		ads.GetComponent<UI_houseads>().GotoAd();
		Assert.Contains( "/online/", Application.lastOpenedURL );
	}

	[Fact]
	public void WindPushesTheBodiesInsideItsTrigger()
	{
		Load( "Pista1_1" );
		WindComponent wind = Make( "Wind", null, typeof( WindComponent ) ).GetComponent<WindComponent>();
		// Force (10, 0) adds 0.2 to the x velocity of a body for each frame per entry.
		wind.Force = new Vector2( 10f, 0f );
		Collider2D body = Make( "Body", null, typeof( Rigidbody2D ), typeof( Collider2D ) ).GetComponent<Collider2D>();
		Collider2D gone = Make( "Gone", null, typeof( Rigidbody2D ), typeof( Collider2D ) ).GetComponent<Collider2D>();
		// "Still" has no Rigidbody2D, and "Gone" loses its collider after entering, yet its body
		// ends at the same 0.2.
		Collider2D still = Make( "Still", null, typeof( Collider2D ) ).GetComponent<Collider2D>();
		wind.SendMessage( "OnTriggerEnter2D", gone );
		wind.SendMessage( "OnTriggerEnter2D", still );
		Object.Destroy( gone );
		Frames( 1 );
		wind.SendMessage( "OnTriggerEnter2D", body );
		Frames( 1 );
		Assert.Equal( 0.2f, body.attachedRigidbody.velocity.x, 4 );
		Assert.Equal( 0.2f, gone.gameObject.GetComponent<Rigidbody2D>().velocity.x, 4 );
		// A second entry without an exit counts the body twice, so the next frame adds 0.4 and
		// takes it from 0.2 to 0.6.
		wind.SendMessage( "OnTriggerEnter2D", body );
		Frames( 1 );
		Assert.Equal( 0.6f, body.attachedRigidbody.velocity.x, 4 );
		// Two exits undo both entries, so a further frame leaves the velocity at 0.6.
		wind.SendMessage( "OnTriggerExit2D", body );
		wind.SendMessage( "OnTriggerExit2D", body );
		Frames( 1 );
		Assert.Equal( 0.6f, body.attachedRigidbody.velocity.x, 4 );
	}

	[Fact]
	public void PopupShowsItsTextAndItsButtonsCloseIt()
	{
		Level( "Pista1_1" );
		// After a frame, a popup with a textKey shows that key in its label, while one without
		// keeps the text its opener set.
		UI_Popup popup = NGUITools.AddChild( GameObject.Find( "UI Root" ), Popup() ).GetComponent<UI_Popup>();
		popup.textKey = "gold not enough";
		UI_Popup plain = NGUITools.AddChild( GameObject.Find( "UI Root" ), Popup() ).GetComponent<UI_Popup>();
		Child( plain.gameObject, "UI_Popup2/Label" ).GetComponent<UILabel>().text = "set by its opener";
		Frames( 1 );
		Assert.Equal( "gold not enough", Child( popup.gameObject, "UI_Popup2/Label" ).GetComponent<UILabel>().text );
		Assert.Equal( "set by its opener", Child( plain.gameObject, "UI_Popup2/Label" ).GetComponent<UILabel>().text );
		// With id 5, Yes loads no level and opens no URL. Yes and No each destroy their popup
		// after a frame.
		popup.popupId = 5;
		Application.lastOpenedURL = null;
		popup.ClickYes();
		plain.ClickNo();
		Frames( 1 );
		Assert.True( popup == null && plain == null );
		Assert.Equal( "Pista1_1", Application.loadedLevelName );
		Assert.Null( Application.lastOpenedURL );
	}
}
