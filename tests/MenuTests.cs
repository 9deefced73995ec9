/*
 * Exercises the world-selection menu and its parts: the first-run intro, world and star buttons,
 * return codes from levels, fading, saving on quit, level select, intro callbacks, dressing the
 * girl, the wardrobe and the parallax camera. Tests set the static globals first and then activate
 * the menu, so its startup code reads those values. Assertions check which buttons and popups are
 * active, what was saved and how the globals changed. Menu, Girl, Script, Fill, Children and
 * Engine come from GameScene.
 */
using System.Linq;
using Facebook.Unity;
using UnityEngine;
using Xunit;
using static GameScene;

public class MenuTests
{
	/// <summary>
	/// Activates the menu and runs one frame so its startup logic runs before assertions. Globals
	/// must therefore be set before this call.
	/// </summary>
	static gameplay_menu Start( gameplay_menu menu )
	{
		menu.gameObject.SetActive( true );
		Frames( 1 );
		return menu;
	}

	[Fact]
	public void FirstRunPlaysTheIntro()
	{
		// With no world unlocked, the intro plays: girl1 starts at x -2.92 in animator state 1,
		// and the cinematic's audio plays instead of the menu music.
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
		// World one unlocked with 17 stars in world two: the B counter reads "17/60" and the plain
		// counter "0/60", with no unlock or arrow buttons and no popup.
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
		// All 20 levels hold 5 stars and 60 are counted. The world advances to 2, both finish
		// achievements are reported, one "win1" popup opens, the right arrow appears and girl1 is
		// set happy.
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

	/// <summary>
	/// Return code 2 opens world 2's level list, and 30 opens world 3's and also raises one "lose1"
	/// popup. In both cases the code is cleared to 0 and the video button is hidden.
	/// </summary>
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
		// SV_MUSIC 0 keeps the music off, and glob_transition 1 shows the transition and clears
		// the flag. The Android platform turns Facebook on, initialises FB and sets the skip key
		// to "touch to skip".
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

		// On a second start with the flag cleared, no transition shows and GL_FACEBOOK reads 0,
		// though the platform is still Android.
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
		// After one 0.15 s frame the root panel's alpha is 0.5. After four more frames it is 0 and
		// menu_ui is off.
		menu.HideUI();
		Engine.Frame( 0.15f );
		Assert.Equal( 0.5f, panel.alpha, 3 );
		Frames( 4 );
		Assert.Equal( 0f, panel.alpha );
		Assert.False( gameplay_menu.menu_ui );
		// World 2 is locked here, so ShowUI offers unlock and shop but no wardrobe or video, and
		// fades the panel back to 1.
		menu.ShowUI();
		Assert.True( menu.btnUnlock.activeSelf && menu.btnShop.activeSelf );
		Assert.False( menu.btnWardrope.activeSelf || menu.btnVideo.activeSelf );
		Frames( 4 );
		Assert.Equal( 1f, panel.alpha );

		// While a level list is open, ShowUI shows that world's level buttons and star counters
		// instead of the shop and up buttons.
		gameplay_menu.pistes_looking = true;
		menu.ShowUI();
		Assert.True( menu.level2Buttons.activeSelf && menu.btnStars.activeSelf && menu.btnStars2B.activeSelf );
		Assert.False( menu.btnShop.activeSelf || menu.btnUp.activeSelf );

		// World 5 shows the construction sign and the left arrow, with no level list and no shop.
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
		// Values changed after start are written by Engine.Quit to PlayerPrefs and to
		// PlayerPrefs.txt in the persistent data path. Each key takes a key=value line, and array
		// slots carry an index suffix, so MN_WORLD3_BUTT[4] is saved as MN_WORLD3_BUTT_4.
		globals.SV_GOLD = 321;
		globals.MN_WORLD3_BUTT[4] = 3;
		Engine.Quit();
		Assert.Equal( 321, PlayerPrefs.GetInt( "SV_GOLD" ) );
		string saved = System.IO.File.ReadAllText( System.IO.Path.Combine( Application.persistentDataPath, "PlayerPrefs.txt" ) );
		Assert.Contains( "SV_GOLD=321\n", saved );
		Assert.Contains( "MN_WORLD3_BUTT_4=3\n", saved );
	}
}

/// <summary>
/// Tests menu pieces separately: level buttons, intro callbacks, girl dressing, wardrobe and
/// camera.
/// </summary>
public class MenuPartsTests
{
	[Fact]
	public void LevelSelectShowsStarsAndLoadsAnUnlockedLevel()
	{
		Load( "Menu" );
		// Level 7 at index 6 holds 3, level 1 at index 0 holds 7, and level 8 stays at 0, which
		// leaves it locked.
		globals.MN_WORLD2_BUTT[6] = 3;
		globals.MN_WORLD2_BUTT[0] = 7;
		menu_pistes_buttons buttons = Script<menu_pistes_buttons>( "level2Buttons" );
		buttons.level = 2;
		buttons.transition = Transition();
		buttons.soundeffect = new AudioClip();
		Fill( buttons, buttons.gameObject );
		foreach( Transform button in buttons.transform ) {
			// Each button gets a sound player and the background, lock, number and star children
			// that the script toggles.
			button.gameObject.AddComponent<UIPlaySound>();
			Children( button.gameObject, "-Background", "Background Gray", "Lock", "-Number", "-StarOff1", "-StarOff2", "-StarOff3",
				"-StarOn1", "-StarOn2", "-StarOn3", "-StarOn4" );
		}
		buttons.gameObject.SetActive( true );

		// With value 3, butt7 shows its background and number, stars 1 and 2 on and star 3 off,
		// and it gets the click sound. Locked butt8 shows its lock and gets no sound.
		string[] shown = buttons.butt7.transform.Cast<Transform>().Where( t => t.gameObject.activeSelf ).Select( t => t.gameObject.name ).ToArray();
		Assert.Equal( new[] { "Background", "Number", "StarOff3", "StarOn1", "StarOn2" }, shown.OrderBy( n => n ) );
		Assert.Same( buttons.soundeffect, buttons.butt7.GetComponent<UIPlaySound>().audioClip );
		Assert.True( Child( buttons.butt8, "Lock" ).activeSelf );
		Assert.False( Child( buttons.butt8, "Background" ).activeSelf );
		Assert.Null( buttons.butt8.GetComponent<UIPlaySound>().audioClip );
		// With value 7, butt1 shows neither the on nor the off sprite for its first star.
		Assert.False( Child( buttons.butt1, "StarOff1" ).activeSelf || Child( buttons.butt1, "StarOn1" ).activeSelf );

		// Clicking the locked button loads nothing, even after two frames, and counts no game.
		buttons.ClickButton8();
		Frames( 2 );
		Assert.Equal( 0, globals.glob_game_count );
		Assert.Equal( "Menu", Application.loadedLevelName );

		// The unlocked button counts a game and requests a transition at once, and Pista2_7 loads
		// a frame later.
		buttons.ClickButton7();
		Assert.Equal( 1, globals.glob_game_count );
		Assert.Equal( 1, globals.glob_transition );
		Assert.Equal( "Menu", Application.loadedLevelName );
		Frames( 1 );
		Assert.Equal( "Pista2_7", Application.loadedLevelName );
	}

	[Fact]
	public void IntroUnlocksAndSavesOnAFirstViewOnly()
	{
		gameplay_menu menu = Menu();
		menu.gameObject.SetActive( true );
		cinematic intro = menu.cinematic.GetComponent<cinematic>();
		// Two sound effect calls in a row leave one one-shot on the shared sounds source.
		intro.SoundEffect( 1 );
		intro.SoundEffect( 2 );
		Assert.Single( sounds.Instance.GetComponent<AudioSource>().oneShots );
		// Girl1 jumps to x 0.51, girl 4's step hides the trampoline, pogo and jackhammer, and act
		// 3 fires "end" then "act3".
		intro.SetGirl1Postion();
		Assert.Equal( 0.51f, menu.girl1.transform.position.x );
		intro.SetGirl4Postion();
		Assert.False( intro.trampoline.activeSelf || intro.pogo.activeSelf || intro.jackhammer.activeSelf );
		intro.StartGirlAct3();
		Assert.Equal( new[] { "end", "act3" }, menu.girl1.GetComponent<Animator>().triggers );

		// On a first view, finishing girl 1's intro unlocks world 1 with level 1 at 1 and saves
		// MN_WORLD1. It also ends cinematic_playing, shows the menu UI and starts the music.
		intro.FinishGirl1Intro();
		Assert.False( menu.cinematic.activeSelf );
		Assert.Equal( 1, globals.MN_WORLD1 );
		Assert.Equal( 1, globals.MN_WORLD1_BUTT[0] );
		Assert.Equal( 1, PlayerPrefs.GetInt( "MN_WORLD1" ) );
		Assert.False( gameplay_menu.cinematic_playing );
		Assert.True( gameplay_menu.menu_ui );
		Assert.True( menu.GetComponent<AudioSource>().isPlaying );

		// A replay of world 4's intro saves nothing.
		menu = Menu();
		globals.MN_WORLD1 = 1;
		// cinematic_play set to true marks this as a replay. Finishing clears the flag and still
		// shows the menu UI.
		gameplay_menu.cinematic_play = true;
		menu.gameObject.SetActive( true );
		PlayerPrefs.SetInt( "MN_WORLD4", 0 );
		menu.cinematic.GetComponent<cinematic>().FinishGirl4Intro();
		Assert.False( gameplay_menu.cinematic_play );
		Assert.Equal( 0, globals.MN_WORLD4 );
		Assert.Equal( 0, PlayerPrefs.GetInt( "MN_WORLD4" ) );
		Assert.True( gameplay_menu.menu_ui );
	}

	/// <summary>
	/// Reports whether the named child of a body part is active. The name may be a path through
	/// nested children, such as "girl1_head_mouth/girl1_head_clown".
	/// </summary>
	static bool On( GameObject part, string name ) { return Child( part, name ).activeSelf; }

	[Fact]
	public void GirlIsDressedFromTheSavedFlags()
	{
		Load( "Menu" );
		// Hero and elf costumes are both 2. Building the girl leaves elf at 1 and dresses the hero
		// head, skirt and hand, without the plain skirt or left shoe.
		globals.SV_COSTUME_HERO = 2;
		globals.SV_COSTUME_ELF = 2;
		girl1_animation girl = Girl();
		Assert.Equal( 1, globals.SV_COSTUME_ELF );
		Assert.True( On( girl.head, "girl1_head_hero" ) && On( girl.skirt, "girl1_skirtHero" ) && On( girl.left_hand, "hero" ) );
		Assert.False( On( girl.head, "girl1_head_elf" ) || On( girl.skirt, "girl1_skirt" ) || On( girl.left_shoe, "PapoutsiL" ) );
		// Reset restores the default parts (empty and spiraki head, plain skirt, both plain
		// shoes), removes the hero parts and tints the left sleeve 228, 30, 38.
		girl.ResetCustomization();
		Assert.True( On( girl.head, "girl1_head_empty" ) && On( girl.head, "girl1_head_spiraki" ) && On( girl.skirt, "girl1_skirt" ) );
		Assert.True( On( girl.left_shoe, "PapoutsiL" ) && On( girl.right_shoe, "PapoutsiR" ) );
		Assert.False( On( girl.head, "girl1_head_hero" ) || On( girl.head, "girl1_head_empty2" ) || On( girl.skirt, "girl1_skirtHero" ) );
		Assert.False( On( girl.left_hand, "hero" ) || On( girl.right_shoe, "PapoutsiHero" ) );
		Assert.Equal( globals.hexColor( 228, 30, 38, 255 ), girl.left_sleeve.GetComponent<SpriteRenderer>().color );

		// Clown head at 2 replaces the spiraki with the clown head and its mouth piece, skirt 3 at
		// 2 shows skirt 3, and the left shoe is tinted black. A reset removes the clown parts
		// again.
		globals.SV_COSTUME_HERO = 1;
		globals.SV_HEAD_CLOWN = 2;
		globals.SV_CLOTHES_SKIRT3 = 2;
		girl.PutCorrectClothes();
		Assert.True( On( girl.head, "girl1_head_clown" ) && On( girl.head, "girl1_head_mouth/girl1_head_clown" ) );
		Assert.False( On( girl.head, "girl1_head_spiraki" ) );
		Assert.True( On( girl.skirt, "girl1_skirt3" ) );
		Assert.Equal( globals.hexColor( 0, 0, 0, 255 ), Child( girl.left_shoe, "PapoutsiL" ).GetComponent<SpriteRenderer>().color );
		girl.ResetCustomization();
		Assert.False( On( girl.head, "girl1_head_clown" ) || On( girl.head, "girl1_head_nose/girl1_head_clown" ) || On( girl.skirt, "girl1_skirt3" ) );

		// SV_CLOTHES_SKIRT1 6 tints the plain skirt 240, 240, 240. The wardrobe test below saves
		// this same value when colour 7 is chosen.
		globals.SV_CLOTHES_SKIRT3 = 0;
		globals.SV_HEAD_CLOWN = 0;
		globals.SV_CLOTHES_SKIRT1 = 6;
		girl.PutCorrectClothes();
		Assert.Equal( globals.hexColor( 240, 240, 240, 255 ), Child( girl.skirt, "girl1_skirt" ).GetComponent<SpriteRenderer>().color );
	}

	/// <summary>
	/// Builds an inactive wardrobe under a new "UI Root" with a girl, particle poofs, a top bar and
	/// a label. It has five item rows that each carry a "red" marker, a nested number label and
	/// three colour rows.
	/// </summary>
	static UI_menu_wardrobe Wardrobe()
	{
		UI_menu_wardrobe wardrobe = Script<UI_menu_wardrobe>( "UI_Wardrobe", Make( "UI Root", null ) );
		wardrobe.girl1 = Girl().gameObject;
		Fill( wardrobe, null );
		wardrobe.scrollbar.AddComponent<UIScrollBar>();
		foreach( GameObject poof in new[] { wardrobe.poof, wardrobe.poof2, wardrobe.poofSmall } ) poof.AddComponent<ParticleSystem>();
		Make( "Clipped", Make( "Back Panel", wardrobe.gameObject ), typeof( UIGrid ) );
		foreach( string name in new[] { "UI_No", "UI_Ok", "-UI_Leave" } ) Children( wardrobe.menu_top, name );
		Make( "Label", wardrobe.menu_top, typeof( UILabel ), typeof( UILocalize ) );
		foreach( string item in new[] { "01 Skirt Color", "02 Skirt2", "03 Skirt3", "04 Head Glasses", "09 Costume Ninja" } ) {
			GameObject row = Make( item, wardrobe.box );
			row.SetActive( false );
			Children( row, "-red" );
		}
		// The skirt colour row carries its number label at "Number/Number/Num", which shows
		// SV_CLOTHES_COLOR.
		Make( "Num", Make( "Number", Make( "Number", Child( wardrobe.box, "01 Skirt Color" ) ) ), typeof( UILabel ) );
		foreach( string item in new[] { "01 Default", "02 Yellow", "07 White" } ) Children( Make( item, wardrobe.box_color ), "-red" );
		wardrobe.box_color.SetActive( false );
		return wardrobe;
	}

	[Fact]
	public void WardrobeTriesOnAndFinishesOrCancels()
	{
		Load( "Menu" );
		// Skirt 2 is stored as 2 and glasses as 1. On opening, the Skirt 2 row shows its red
		// marker and the glasses row shows without one, the colour label reads "2" and "01
		// Default" is marked.
		globals.SV_CLOTHES_COLOR = 2;
		globals.SV_CLOTHES_SKIRT2 = 2;
		globals.SV_HEAD_GLASS = 1;
		gameplay_menu.world_looking = 1;
		UI_menu_wardrobe wardrobe = Wardrobe();
		wardrobe.gameObject.SetActive( true );
		Assert.True( On( wardrobe.box, "02 Skirt2" ) && On( wardrobe.box, "02 Skirt2/red" ) );
		Assert.True( On( wardrobe.box, "04 Head Glasses" ) && !On( wardrobe.box, "04 Head Glasses/red" ) );
		Assert.False( On( wardrobe.box, "03 Skirt3" ) || On( wardrobe.box, "09 Costume Ninja" ) );
		Assert.Equal( "2", Child( wardrobe.box, "01 Skirt Color/Number/Number/Num" ).GetComponent<UILabel>().text );
		Assert.True( On( wardrobe.box_color, "01 Default/red" ) );
		girl1_animation girl = wardrobe.girl1.GetComponent<girl1_animation>();

		wardrobe.ClickHeadGlasses();
		Assert.True( On( girl.head, "girl1_head_glasses" ) && On( wardrobe.box, "04 Head Glasses/red" ) );
		// Opening skirt colour swaps the item box for the colour box, shows the leave button and
		// sets the title to "choose color".
		wardrobe.ClickSkirtColor();
		Assert.True( wardrobe.box_color.activeSelf && !wardrobe.box.activeSelf && On( wardrobe.menu_top, "UI_Leave" ) );
		Assert.Equal( "choose color", Child( wardrobe.menu_top, "Label" ).GetComponent<UILocalize>().key );
		// Picking colour 7 moves the marker to "07 White", dresses the plain skirt instead of
		// skirt 2, keeps the glasses on and plays the poof.
		wardrobe.ClickSkirtColor7();
		Assert.True( On( wardrobe.box_color, "07 White/red" ) && !On( wardrobe.box_color, "01 Default/red" ) );
		Assert.True( On( girl.skirt, "girl1_skirt" ) && !On( girl.skirt, "girl1_skirt2" ) && On( girl.head, "girl1_head_glasses" ) );
		Assert.True( wardrobe.poof.GetComponent<ParticleSystem>().isPlaying );
		wardrobe.ClickQuitColor();
		Assert.True( wardrobe.box.activeSelf && On( wardrobe.menu_top, "UI_Ok" ) );

		// Finish hides the wardrobe, opens the shop and saves the outfit tried on. Colour becomes
		// 1, SKIRT1 becomes 6 from the white choice, skirt 2 returns to 1 and glasses become 2,
		// also in PlayerPrefs.
		wardrobe.ClickFinish();
		Assert.False( wardrobe.gameObject.activeSelf );
		Assert.True( wardrobe.ui_shop.activeSelf );
		Assert.Equal( 1, globals.SV_CLOTHES_COLOR );
		Assert.Equal( 6, globals.SV_CLOTHES_SKIRT1 );
		Assert.Equal( 1, globals.SV_CLOTHES_SKIRT2 );
		Assert.Equal( 2, globals.SV_HEAD_GLASS );
		Assert.Equal( 6, PlayerPrefs.GetInt( "SV_CLOTHES_SKIRT1" ) );

		// Cancel keeps the saved outfit and redresses the girl from it, taking the tried-on costume off.
		globals.SV_COSTUME_SANTA = 1;
		wardrobe.gameObject.SetActive( true );
		// SetValues refreshes the rows of the reopened wardrobe before the next items are tried
		// on.
		wardrobe.SetValues();
		wardrobe.ClickSkirt2();
		Assert.True( On( girl.skirt, "girl1_skirt2" ) );
		wardrobe.ClickCostumeSanta();
		Assert.True( On( girl.head, "girl1_head_santa" ) && On( girl.skirt, "girl1_skirtSanta" ) );
		wardrobe.ClickCancel();
		Assert.Equal( 1, globals.SV_CLOTHES_SKIRT2 );
		Assert.Equal( 1, globals.SV_CLOTHES_COLOR );
		Assert.Equal( 1, globals.SV_COSTUME_SANTA );
		// Cancel also clears the animator's "wardrobe" flag.
		Assert.False( wardrobe.girl1.GetComponent<Animator>().GetBool( "wardrobe" ) );
		Assert.False( On( girl.head, "girl1_head_santa" ) || On( girl.skirt, "girl1_skirtSanta" ) || On( girl.left_hand, "santa" ) );
		Assert.True( On( girl.head, "girl1_head_glasses" ) && On( girl.skirt, "girl1_skirt" ) );
	}

	[Fact]
	public void MenuCameraLetterboxesAndMovesTheLayers()
	{
		Load( "Menu" );
		// At 2560x1080 the viewport narrows to width 0.75 and is centred at x = (1 - 0.75) / 2 =
		// 0.125.
		Screen.SetResolution( 2560, 1080, true );
		camera_menu cam = Script<camera_menu>( "Main Camera" );
		cam.gameObject.AddComponent<Camera>();
		cam.sky = Make( "sky", null ).transform;
		cam.paris1 = Make( "paris1", null ).transform;
		cam.paris2 = Make( "paris2", null ).transform;
		cam.paris3 = Make( "paris3", null ).transform;
		cam.paris3.position = new Vector3( 0, 4, 1 );
		cam.gameObject.SetActive( true );
		Rect rect = cam.GetComponent<Camera>().rect;
		Assert.Equal( 0.75f, rect.width, 4 );
		Assert.Equal( 0.125f, rect.x, 4 );

		// With the camera at x 12, the layers move by fixed shares: sky 12 (all), paris1 6 (half),
		// paris2 8 (two thirds) and paris3 9 (three quarters). Paris3 keeps its y of 4.
		cam.transform.position = new Vector3( 12, 0, 0 );
		Frames( 1 );
		Assert.Equal( 12f, cam.sky.position.x );
		Assert.Equal( 6f, cam.paris1.position.x );
		Assert.Equal( 8f, cam.paris2.position.x );
		Assert.Equal( 9f, cam.paris3.position.x );
		Assert.Equal( 4f, cam.paris3.position.y );

		Load( "Menu" );
		cam = Script<camera_menu>( "Main Camera" );
		cam.gameObject.AddComponent<Camera>();
		// In the reloaded scene, with every layer bound to the camera's own transform, the
		// viewport keeps its full width of 1.
		cam.sky = cam.paris1 = cam.paris2 = cam.paris3 = cam.transform;
		cam.gameObject.SetActive( true );
		Assert.Equal( 1f, cam.GetComponent<Camera>().rect.width );
	}
}
