using System.Linq;
using Facebook.Unity;
using UnityEngine;
using Xunit;
using static GameScene;

public class MenuTests
{
	static gameplay_menu Start( gameplay_menu menu )
	{
		menu.gameObject.SetActive( true );
		Frames( 1 );
		return menu;
	}

	[Fact]
	public void FirstRunPlaysTheIntro()
	{
		gameplay_menu menu = Start( Menu() );
		Assert.True( menu.cinematic.activeSelf );
		Assert.Equal( -2.92f, menu.girl1.transform.position.x, 3 );
		Assert.Equal( 1, menu.girl1.GetComponent<Animator>().GetInteger( "state" ) );
		Assert.True( gameplay_menu.cinematic_playing );
		Assert.True( menu.cinematic.GetComponent<AudioSource>().isPlaying );
		Assert.False( menu.GetComponent<AudioSource>().isPlaying );
	}

	[Fact]
	public void StartShowsWorldOneAndItsStarLabels()
	{
		gameplay_menu menu = Menu();
		globals.MN_WORLD1 = 1;
		globals.MN_WORLD2_COUNT = 17;
		Start( menu );
		Assert.False( menu.cinematic.activeSelf );
		Assert.True( menu.btnWardrope.activeSelf && menu.btnShop.activeSelf && menu.btnVideo.activeSelf && menu.btnUp.activeSelf );
		Assert.False( menu.btnUnlock.activeSelf || menu.btnRight.activeSelf || menu.btnLeft.activeSelf );
		Assert.Equal( "17/60", Child( menu.btnStars2B, "Num" ).GetComponent<UILabel>().text );
		Assert.Equal( "0/60", Child( menu.btnStars2, "Num" ).GetComponent<UILabel>().text );
		Assert.True( menu.GetComponent<AudioSource>().isPlaying );
		Assert.Empty( Popups( "UI Root" ) );
	}

	[Fact]
	public void AFinishedWorldIsMarkedWithItsAchievementsOnce()
	{
		gameplay_menu menu = Menu();
		globals.MN_WORLD1 = 1;
		globals.MN_WORLD1_COUNT = 60;
		for( int i = 0; i < 20; i++ ) globals.MN_WORLD1_BUTT[i] = 5;
		Social.reported.Clear();
		Start( menu );
		Assert.Equal( 2, globals.MN_WORLD1 );
		Assert.Equal( new[] { "finish1", "finish1_perfect" }, Social.reported.Keys.OrderBy( k => k ) );
		Assert.Equal( "win1", Assert.Single( Popups( "UI Root" ) ).textKey );
		Assert.Equal( "win1", Child( Popups( "UI Root" )[0].gameObject, "UI_Popup2/Label" ).GetComponent<UILabel>().text );
		Assert.True( menu.btnRight.activeSelf );
		Assert.True( menu.girl1.GetComponent<Animator>().GetBool( "happy" ) );

		// One star short of a level: not finished.
		menu = Menu();
		globals.MN_WORLD1 = 1;
		globals.MN_WORLD1_COUNT = 60;
		for( int i = 0; i < 19; i++ ) globals.MN_WORLD1_BUTT[i] = 2;
		globals.MN_WORLD1_BUTT[19] = 1;
		Start( menu );
		Assert.Equal( 1, globals.MN_WORLD1 );
		Assert.Empty( Popups( "UI Root" ) );
	}

	[Theory]
	[InlineData( 2, 2, 0 )]
	[InlineData( 30, 3, 1 )]
	public void AReturnOpensTheWorldsLevelListAndIsCleared( int returnMenu, int world, int lostPopups )
	{
		gameplay_menu menu = Menu();
		globals.MN_WORLD1 = globals.MN_WORLD2 = globals.MN_WORLD3 = 1;
		globals.MN_RETURNMENU = returnMenu;
		Start( menu );
		Assert.Equal( 0, globals.MN_RETURNMENU );
		Assert.Equal( world, gameplay_menu.world_looking );
		Assert.True( gameplay_menu.pistes_looking );
		Assert.True( ( world == 2 ? menu.level2Buttons : menu.level3Buttons ).activeSelf );
		Assert.False( menu.btnVideo.activeSelf );
		Assert.Equal( lostPopups, Popups( "UI Root" ).Count( p => p.textKey == "lose1" ) );
	}

	[Fact]
	public void MusicOffTransitionOnceAndFacebookOnAndroid()
	{
		gameplay_menu menu = Menu();
		globals.MN_WORLD1 = 1;
		globals.SV_MUSIC = 0;
		globals.glob_transition = 1;
		Application.platform = RuntimePlatform.Android;
		Start( menu );
		Assert.False( menu.GetComponent<AudioSource>().isPlaying );
		Assert.True( menu.transition.activeSelf );
		Assert.Equal( 0, globals.glob_transition );
		Assert.Equal( 1, globals.GL_FACEBOOK );
		Assert.True( FB.initialized );
		Assert.Equal( "touch to skip", menu.click_to_skip.GetComponent<UILocalize>().key );

		menu = Menu();
		globals.MN_WORLD1 = 1;
		Start( menu );
		Assert.False( menu.transition.activeSelf );
		Assert.Equal( 0, globals.GL_FACEBOOK );
	}

	[Fact]
	public void ShowAndHideFadeTheMenu()
	{
		gameplay_menu menu = Start( Menu() );
		UIPanel panel = menu.uiroot.GetComponent<UIPanel>();
		globals.MN_WORLD2 = 0;
		gameplay_menu.world_looking = 2;
		gameplay_menu.pistes_looking = false;
		menu.HideUI();
		Engine.Frame( 0.15f );
		Assert.Equal( 0.5f, panel.alpha, 3 );
		Frames( 4 );
		Assert.Equal( 0f, panel.alpha );
		Assert.False( gameplay_menu.menu_ui );
		menu.ShowUI();
		Assert.True( menu.btnUnlock.activeSelf && menu.btnShop.activeSelf );
		Assert.False( menu.btnWardrope.activeSelf || menu.btnVideo.activeSelf );
		Frames( 4 );
		Assert.Equal( 1f, panel.alpha );

		gameplay_menu.pistes_looking = true;
		menu.ShowUI();
		Assert.True( menu.level2Buttons.activeSelf && menu.btnStars.activeSelf && menu.btnStars2B.activeSelf );
		Assert.False( menu.btnShop.activeSelf || menu.btnUp.activeSelf );

		gameplay_menu.pistes_looking = false;
		gameplay_menu.world_looking = 5;
		menu.ShowUI();
		Assert.True( menu.btnConstruction.activeSelf && menu.btnLeft.activeSelf );
		Assert.False( menu.level2Buttons.activeSelf || menu.btnShop.activeSelf );
	}

	[Fact]
	public void QuitSavesWhatChangedInPlay()
	{
		gameplay_menu menu = Menu();
		globals.MN_WORLD1 = 1;
		Start( menu );
		globals.SV_GOLD = 321;
		globals.MN_WORLD3_BUTT[4] = 3;
		Engine.Quit();
		Assert.Equal( 321, PlayerPrefs.GetInt( "SV_GOLD" ) );
		string saved = System.IO.File.ReadAllText( System.IO.Path.Combine( Application.persistentDataPath, "PlayerPrefs.txt" ) );
		Assert.Contains( "SV_GOLD=321\n", saved );
		Assert.Contains( "MN_WORLD3_BUTT_4=3\n", saved );
	}
}
