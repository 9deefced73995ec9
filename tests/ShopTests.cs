/*
 * Tests the in-game shop screen, UI_menu_shop, using the GameScene helpers to load scenes, create
 * objects, open the shop, advance frames and read popups. Each test writes save values into the
 * static globals and then opens the shop or calls its click handlers directly. It checks the
 * resulting gold and item counts, PlayerPrefs, labels, the popups under the given root, and the
 * keys in Social.reported. Platform, network status, billing answers and picked Facebook friends
 * are set by hand to choose each branch. Static stubs are put back in finally blocks so that later
 * tests are not affected.
 */
using System.Linq;
using Facebook.Unity;
using UnityEngine;
using Xunit;
using static GameScene;

public class ShopTests
{
	/// <summary>
	/// Reports whether the named child of a shop list is active, which is how the shop hides items
	/// that cannot be bought.
	/// </summary>
	static bool Shown( GameObject list, string item ) { return Child( list, item ).activeSelf; }

	/// <summary>
	/// Reads the gold counter text at its fixed path under the shop object.
	/// </summary>
	static string GoldLabel( UI_menu_shop shop ) { return Child( shop.gameObject, "Back Panel/background box/Menu top/UI_Gold/Text" ).GetComponent<UILabel>().text; }

	/// <summary>The Menu scene's parts the shop uses.</summary>
	static void MenuShop()
	{
		// Besides the UI root, an exit key binding is created disabled, so that a test can check
		// that closing the shop enables it again.
		Load( "Menu" );
		Make( "UI Root", null );
		Make( "UI_Gameplay_Exit", null, typeof( UIKeyBinding ) ).GetComponent<UIKeyBinding>().enabled = false;
	}

	[Fact]
	public void OpeningHidesWhatCannotBeBought()
	{
		MenuShop();
		// With these owned values, the test expects the listed help, clothes, head and costume
		// items to be hidden and the others shown.
		globals.SV_GOLD = 1234;
		globals.SV_HELPPIGS = 200;
		globals.SV_CLOTHES_SKIRT2 = 1;
		globals.SV_HEAD_GLASS = 2;
		globals.SV_COSTUME_ELF = 1;
		UI_menu_shop shop = OpenShop( "UI Root" );
		Assert.Equal( "1234", GoldLabel( shop ) );
		Assert.False( Shown( shop.scroll_help, "01 Item" ) || Shown( shop.scroll_help, "03 Item" ) );
		Assert.True( Shown( shop.scroll_help, "04 Item" ) );
		Assert.False( Shown( shop.scroll_clothes, "03 Item" ) );
		Assert.True( Shown( shop.scroll_clothes, "04 Item" ) );
		Assert.False( Shown( shop.scroll_head, "01 Item" ) || Shown( shop.scroll_costume, "04 Item" ) );
		Assert.True( Shown( shop.scroll_head, "02 Item" ) && Shown( shop.scroll_costume, "01 Item" ) );
		Assert.True( Shown( shop.scroll_gold, "04 Item" ) );
		// On the default platform, gold items 05 and 06 are hidden. The Android block below
		// expects them to be shown.
		Assert.False( Shown( shop.scroll_gold, "05 Item" ) || Shown( shop.scroll_gold, "06 Item" ) );
		// The interstitial flag stays 0 when the shop opens and becomes 1 only after a frame has
		// run.
		Assert.Equal( 0, globals.interstitial_ok );
		Frames( 1 );
		Assert.Equal( 1, globals.interstitial_ok );

		MenuShop();
		// With in-app purchases off and the network offline, no gold item is shown and the
		// interstitial flag stays 0 after a frame.
		globals.GL_INAPP = 0;
		InternetReachabilityVerifier net = Make( "net", null, typeof( InternetReachabilityVerifier ) ).GetComponent<InternetReachabilityVerifier>();
		net.status = InternetReachabilityVerifier.Status.Offline;
		shop = OpenShop( "UI Root" );
		Frames( 1 );
		Assert.Equal( 0, globals.interstitial_ok );
		Assert.True( shop.scroll_gold.transform.Cast<Transform>().All( t => !t.gameObject.activeSelf ) );
		Assert.True( Shown( shop.scroll_help, "01 Item" ) );

		MenuShop();
		Application.platform = RuntimePlatform.Android;
		shop = OpenShop( "UI Root" );
		Assert.True( Shown( shop.scroll_gold, "01 Item" ) && Shown( shop.scroll_gold, "06 Item" ) );
	}

	[Fact]
	public void BuyingWithGoldTakesTheCostAndSaves()
	{
		Level( "Pista1_3" );
		globals.SV_GOLD = 2500;
		globals.SV_HELPPIGS = 180;
		UI_menu_shop shop = OpenShop( "UI Root" );
		// Item 1 of tab 1 takes 2000 gold (2500 to 500) and adds 20 pigs (180 to 200). It also
		// updates the in-level pig label, saves the value to PlayerPrefs and plays the shop's
		// sound.
		shop.Clicked_Tab1_Item1();
		Assert.Equal( 500, globals.SV_GOLD );
		Assert.Equal( 200, globals.SV_HELPPIGS );
		Assert.False( Shown( shop.scroll_help, "02 Item" ) );
		Assert.Equal( "500", GoldLabel( shop ) );
		Assert.Equal( "200", GameObject.Find( "UI_Gameplay_Pig" ).GetComponent<UI_click_pig>().numberPig.GetComponent<UILabel>().text );
		Assert.Equal( 200, PlayerPrefs.GetInt( "SV_HELPPIGS" ) );
		Assert.Equal( "bought item", Assert.Single( Popups( "UI Root" ) ).textKey );
		Assert.True( shop.GetComponent<AudioSource>().isPlaying );

		// With only 500 gold, item 4 adds no lines and opens a "gold not enough" popup.
		shop.Clicked_Tab1_Item4();
		Assert.Equal( 500, globals.SV_GOLD );
		Assert.Equal( 0, globals.SV_HELPLINES );
		UI_Popup notEnough = Popups( "UI Root" ).Last();
		Assert.Equal( "gold not enough", notEnough.textKey );
		Assert.Equal( (int)UI_Popup.enumPopupId.shop_gold_not_enough, notEnough.popupId );
		// Answering yes switches the shop to the gold tab. The popup is destroyed after a frame,
		// which Unity's overloaded == reports as null.
		notEnough.ClickYes();
		Assert.True( shop.scroll_gold.activeSelf && shop.tab1off.activeSelf );
		Assert.False( shop.scroll_help.activeSelf || shop.tab1on.activeSelf );
		Assert.Equal( "get gold", shop.label.GetComponent<UILocalize>().key );
		Frames( 1 );
		Assert.True( notEnough == null );

		// With exactly 2000 gold the same item succeeds, leaving 0 gold and 20 on the cloud line
		// label.
		globals.SV_GOLD = 2000;
		shop.Clicked_Tab1_Item4();
		Assert.Equal( 0, globals.SV_GOLD );
		Assert.Equal( "20", GameObject.Find( "UI_Gameplay_Cloud" ).GetComponent<UI_click_cloud>().numberLine.GetComponent<UILabel>().text );
	}

	[Theory]
	[InlineData( "Clicked_Tab2_Item4", "collect1" )]
	[InlineData( "Clicked_Tab3_Item1", "collect2" )]
	[InlineData( "Clicked_Tab4_Item4", "collect3" )]
	public void TheLastItemOfAKindIsAnAchievement( string click, string achievement )
	{
		MenuShop();
		globals.SV_GOLD = 600;
		// Every other item of each kind is marked as owned, so each click buys the last one and
		// the test expects only that kind's achievement in Social.reported.
		globals.SV_CLOTHES_SKIRT2 = 1;
		globals.SV_HEAD_CLOWN = globals.SV_HEAD_MASK = globals.SV_HEAD_DISCO = globals.SV_HEAD_CROWN = 1;
		globals.SV_COSTUME_NINJA = globals.SV_COSTUME_HERO = globals.SV_COSTUME_SANTA = 1;
		UI_menu_shop shop = OpenShop( "UI Root" );
		Social.reported.Clear();
		// The handler is looked up by name through reflection, so each data row can name a
		// different click method.
		typeof( UI_menu_shop ).GetMethod( click ).Invoke( shop, null );
		Assert.Equal( achievement, Assert.Single( Social.reported.Keys ) );
		Assert.True( globals.SV_GOLD < 600 );
		Assert.Equal( globals.SV_GOLD.ToString(), GoldLabel( shop ) );
		Assert.Equal( globals.SV_GOLD, PlayerPrefs.GetInt( "SV_GOLD" ) );
		Assert.Equal( "bought item", Assert.Single( Popups( "UI Root" ) ).textKey );
	}

	[Fact]
	public void GoldPacksGoThroughTheStore()
	{
		MenuShop();
		UI_menu_shop shop = OpenShop( "UI Root" );
		// On the default platform, this gold pack changes nothing and shows no popup.
		shop.Clicked_Gold_Buy3();
		Assert.Equal( 0, globals.SV_GOLD );
		Assert.Empty( Popups( "UI Root" ) );

		Application.platform = RuntimePlatform.Android;
		shop.Clicked_Gold_Buy1();
		Assert.Equal( 0, globals.SV_GOLD );
		// On Android, the billing stub by default answers as not paid, which gives a "cancel pay"
		// popup.
		Assert.Equal( "cancel pay", Assert.Single( Popups( "UI Root" ) ).textKey );

		// The billing stub is static, so it is set back to not paid in the finally block even if
		// an assertion fails.
		Billing.AnswerPaid( true );
		try {
			Social.reported.Clear();
			shop.Clicked_Gold_Buy4();
			// A paid pack 4 adds 100000 gold, sets SV_SEEADS to 0, saves the gold and reports the
			// "payer" achievement.
			Assert.Equal( 100000, globals.SV_GOLD );
			Assert.Equal( 0, globals.SV_SEEADS );
			Assert.Equal( 100000, PlayerPrefs.GetInt( "SV_GOLD" ) );
			Assert.Equal( "payer", Assert.Single( Social.reported.Keys ) );
			Assert.Equal( "bought gold", Popups( "UI Root" ).Last().textKey );
			Assert.Equal( "100000", GoldLabel( shop ) );

			// When the network status is Error, the purchase shows an "internet" popup and the
			// gold stays the same.
			Make( "net", null, typeof( InternetReachabilityVerifier ) ).GetComponent<InternetReachabilityVerifier>().status = InternetReachabilityVerifier.Status.Error;
			shop.Clicked_Gold_Buy2();
			Assert.Equal( 100000, globals.SV_GOLD );
			Assert.Equal( "internet", Popups( "UI Root" ).Last().textKey );
		}
		finally {
			Billing.AnswerPaid( false );
		}
	}

	[Fact]
	public void GoldForAnAdNeedsALoadedInterstitial()
	{
		MenuShop();
		Application.platform = RuntimePlatform.Android;
		UI_menu_shop shop = OpenShop( "UI Root" );
		// Before a frame has run, no interstitial is loaded, so the ad pack shows an "internet"
		// popup.
		shop.Clicked_Gold_Buy5();
		Assert.Equal( 0, globals.SV_GOLD );
		Assert.Equal( "internet", Assert.Single( Popups( "UI Root" ) ).textKey );

		Frames( 1 );
		Assert.Equal( 1, globals.interstitial_ok );
		int shown = GoogleMobileAd.shown;
		// With countads_gold set to 9, a watched ad is expected to report "ads_gold". It also adds
		// 5 gold, shows one ad and clears the interstitial flag.
		globals.countads_gold = 9;
		Social.reported.Clear();
		shop.Clicked_Gold_Buy5();
		Assert.Equal( shown + 1, GoogleMobileAd.shown );
		Assert.Equal( 5, globals.SV_GOLD );
		Assert.Equal( 5, PlayerPrefs.GetInt( "SV_GOLD" ) );
		Assert.Equal( 0, globals.interstitial_ok );
		Assert.Equal( "ads_gold", Assert.Single( Social.reported.Keys ) );

		// On a non-Android platform the ad pack gives no gold, even when the interstitial flag is
		// set.
		Application.platform = RuntimePlatform.LinuxPlayer;
		globals.interstitial_ok = 1;
		shop.Clicked_Gold_Buy5();
		Assert.Equal( 5, globals.SV_GOLD );
	}

	[Fact]
	public void GoldForInvitesCountsTheFriends()
	{
		MenuShop();
		UI_menu_shop shop = OpenShop( "UI Root" );
		FB.pickedFriends = new System.Collections.Generic.List<string>();
		// With no friends picked, the invite pack sets GL_FACEBOOK to 1 but gives no gold and
		// shows no popup.
		shop.Clicked_Gold_Buy6();
		Assert.Equal( 1, globals.GL_FACEBOOK );
		Assert.Equal( 0, globals.SV_GOLD );
		Assert.Empty( Popups( "UI Root" ) );

		// FB.pickedFriends is static, so it is cleared in the finally block. Three picked friends
		// give 3 gold, one per friend, and the popup text includes the count.
		FB.pickedFriends = new System.Collections.Generic.List<string> { "11", "12", "13" };
		try {
			shop.Clicked_Gold_Buy6();
		}
		finally {
			FB.pickedFriends.Clear();
		}
		Assert.Equal( 3, globals.SV_GOLD );
		Assert.Equal( 3, PlayerPrefs.GetInt( "SV_GOLD" ) );
		Assert.Equal( "invite2 3.", Child( Assert.Single( Popups( "UI Root" ) ).gameObject, "UI_Popup2/Label" ).GetComponent<UILabel>().text );
		Assert.Equal( "3", GoldLabel( shop ) );
	}

	[Fact]
	public void TabsShowTheirListAndBackCloses()
	{
		MenuShop();
		// The shop is opened with time stopped, so that the test can check that Back restores
		// Time.timeScale to 1.
		Time.timeScale = 0f;
		UI_menu_shop shop = OpenShop( "UI Root" );
		shop.Clicked_Tab3();
		Assert.True( shop.tab3on.activeSelf && !shop.tab3off.activeSelf && shop.scroll_head.activeSelf );
		Assert.False( shop.scroll_help.activeSelf || shop.scroll_gold.activeSelf || shop.tab1on.activeSelf );
		Assert.Equal( "head", shop.label.GetComponent<UILocalize>().key );
		shop.Clicked_TabGold();
		Assert.True( shop.scroll_gold.activeSelf && shop.tabGold != null );
		Assert.False( shop.scroll_head.activeSelf || shop.tab3on.activeSelf );
		Assert.Equal( "get gold", shop.label.GetComponent<UILabel>().text );
		// Closing the shop destroys it after a frame and enables the menu's exit key binding
		// again.
		shop.Clicked_Back();
		Frames( 1 );
		Assert.True( shop == null );
		Assert.True( GameObject.Find( "UI_Gameplay_Exit" ).GetComponent<UIKeyBinding>().enabled );
		Assert.Equal( 1f, Time.timeScale );

		Level( "Pista2_5" );
		Time.timeScale = 0f;
		// Inside a level, closing the shop enables the pause binding instead.
		OpenShop( "UI Root" ).Clicked_Back();
		Assert.True( GameObject.Find( "UI_Gameplay_Pause" ).GetComponent<UIKeyBinding>().enabled );
		Assert.Equal( 1f, Time.timeScale );

		Level( "Pista2_5" );
		// With finishpista set and the shop opened under "UI Root2", its popups appear under that
		// root. Back leaves the pause binding disabled, but time still resumes.
		gameplay.finishpista = 1;
		Time.timeScale = 0f;
		shop = OpenShop( "UI Root2" );
		shop.Clicked_Tab1_Item1();
		Assert.Equal( "gold not enough", Assert.Single( Popups( "UI Root2" ) ).textKey );
		shop.Clicked_Back();
		Assert.False( GameObject.Find( "UI_Gameplay_Pause" ).GetComponent<UIKeyBinding>().enabled );
		Assert.Equal( 1f, Time.timeScale );
	}
}
