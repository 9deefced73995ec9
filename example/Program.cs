/*
 * Runs, by its first argument, a game-side demo that wires the Menu scene by hand and an SDK demo
 * that prints the result of each game-services call. Game works through shared static state. It
 * writes globals fields, builds placeholders, fills the GameObject fields of gameplay_menu and
 * menu_pistes_buttons by reflection, then activates Pista and steps Engine frames so the menu
 * scripts act on those objects. It then reads back which children are active, quits and clicks a
 * level. Sdk makes its calls in order and prints each result next to the values the call filled.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using GSP;
using GSP.Base;
using GSP.Leaderboard;
using UnityEngine;

/// <summary>
/// The project's short example. "sdk" runs the game-services SDK against its stand-in library;
/// "game" plays the engine's part for the game's Menu scene; with no argument, both run.
/// </summary>
class Program
{
	static void Main( string[] args )
	{
		// Any other first argument, such as "x", matches neither test below, so nothing runs.
		string part = args.Length > 0 ? args[0] : "all";
		if( part == "sdk" || part == "all" ) Sdk();
		if( part == "game" || part == "all" ) Game();
	}

	/// <summary>
	/// Builds the Menu scene's objects as the engine would load them, for a player back from
	/// world 1 with some stars, runs its start, clicks a level and quits.
	/// </summary>
	static void Game()
	{
		// This load runs before any object is built, so the unload it performs cannot drop them,
		// and loadedLevelName reads "Menu" from here on.
		Application.LoadLevel( "Menu" );
		globals.MN_WORLD1 = 1;
		globals.MN_RETURNMENU = 1;
		// Levels 1 to 4 go into slots 0 to 3, so if nothing was saved the array becomes {5, 3, 2,
		// 1, 0, ...}; slots 4 to 19 keep whatever globals loaded.
		int[] stars = { 5, 3, 2, 1 };
		stars.CopyTo( globals.MN_WORLD1_BUTT, 0 );

		GameObject prefabs = new GameObject( "prefabs" );
		// The parent stays inactive so the Start of transition_close, which loads pistaToGo at
		// once, does not run on this template.
		prefabs.SetActive( false );
		GameObject transition = new GameObject( "transition" );
		transition.transform.SetParent( prefabs.transform );
		transition.AddComponent<transition_close>();

		GameObject uiRoot = new GameObject( "UI Root" );
		uiRoot.AddComponent<UIPanel>();
		GameObject pista = new GameObject( "Pista" );
		// Pista stays inactive until every field is wired; it is activated further down, so
		// gameplay_menu starts with the fields already filled.
		pista.SetActive( false );
		pista.AddComponent<AudioSource>();
		gameplay_menu menu = pista.AddComponent<gameplay_menu>();
		menu.uiroot = uiRoot;
		menu.level1Buttons = new GameObject( "level1Buttons" );
		menu.level1Buttons.SetActive( false );
		menu.level1Buttons.transform.SetParent( uiRoot.transform );
		menu_pistes_buttons levels = menu.level1Buttons.AddComponent<menu_pistes_buttons>();
		levels.transition = transition.AddComponent<EMTransition>();
		List<GameObject> buttons = new List<GameObject>();
		// Each of butt1 to butt20 starts with only Lock active. GetField must find a public field
		// of that name on menu_pistes_buttons, or SetValue throws on null.
		for( int i = 1; i <= 20; i++ ) {
			GameObject button = Named( "butt" + i, menu.level1Buttons, "Lock", "StarOn1", "StarOn2", "StarOn3", "StarOn4" );
			button.AddComponent<UIPlaySound>();
			foreach( Transform child in button.transform ) child.gameObject.SetActive( child.gameObject.name == "Lock" );
			typeof( menu_pistes_buttons ).GetField( "butt" + i ).SetValue( levels, button );
			buttons.Add( button );
		}
		// Only GameObject fields that are still null get a placeholder, so uiroot and
		// level1Buttons keep the objects set above. Names starting with btn or level start hidden,
		// e.g. a field btnA is an inactive child of UI Root.
		foreach( FieldInfo field in typeof( gameplay_menu ).GetFields() ) {
			if( field.FieldType == typeof( GameObject ) && field.GetValue( menu ) == null ) {
				field.SetValue( menu, Named( field.Name, uiRoot ) );
				( (GameObject)field.GetValue( menu ) ).SetActive( !field.Name.StartsWith( "btn" ) && !field.Name.StartsWith( "level" ) );
			}
		}
		pista.SetActive( true );
		// Five frames of 0.1 each follow the activation.
		for( int i = 0; i < 5; i++ ) Engine.Frame( 0.1f );

		List<string> shown = new List<string>();
		foreach( Transform child in uiRoot.transform ) {
			string name = child.gameObject.name;
			// activeSelf is checked, not the parent chain, so this lists what the menu itself
			// switched on.
			if( child.gameObject.activeSelf && ( name.StartsWith( "btn" ) || name.StartsWith( "level" ) ) ) shown.Add( name );
		}
		Console.WriteLine( "menu shows: " + string.Join( ", ", shown ) );
		List<string> levelStars = new List<string>();
		foreach( GameObject button in buttons ) {
			int on = 0;
			foreach( Transform child in button.transform ) if( child.gameObject.name.StartsWith( "StarOn" ) && child.gameObject.activeSelf ) on++;
			// An active Lock wins over any stars; with Lock off and StarOn1 to StarOn3 on, the
			// entry is "3*".
			levelStars.Add( button.transform.Cast<Transform>().Any( t => t.gameObject.name == "Lock" && t.gameObject.activeSelf ) ? "locked" : on + "*" );
		}
		Console.WriteLine( "world 1 levels: " + string.Join( " ", levelStars ) );

		Engine.Quit();
		// This reads the stored prefs, not globals; key MN_WORLD1_BUTT_1 is slot 1, set to 3
		// above, following the name, underscore, index scheme of save_globals.
		Console.WriteLine( "quit: saved gold " + PlayerPrefs.GetInt( "SV_GOLD" ) + ", world 1 level 2 state " + PlayerPrefs.GetInt( "MN_WORLD1_BUTT_1" ) );
		// The click comes after Quit, so the prefs printed above hold nothing from it.
		levels.ClickButton2();
		Engine.Frame( 0.1f );
		Console.WriteLine( "level loaded: " + Application.loadedLevelName );
	}

	/// <summary>A blank placeholder with an Animator, and children by name.</summary>
	static GameObject Named( string name, GameObject parent, params string[] children )
	{
		GameObject go = new GameObject( name );
		go.transform.SetParent( parent.transform );
		go.AddComponent<Animator>();
		// The children start active; callers switch them, as the level buttons do to leave only
		// Lock on.
		foreach( string child in children ) new GameObject( child ).transform.SetParent( go.transform );
		return go;
	}

	static void Sdk()
	{
		Console.WriteLine( "initialize: " + GSPSession.initialize( "example-app", "example-secret" ) );
		Console.WriteLine( "checkIn: " + GSPSession.checkIn() );

		GSPLocalPlayer me;
		// C# evaluates operands left to right, so getLocalPlayer fills me before me.id is read;
		// the same holds for board below.
		Console.WriteLine( "getLocalPlayer: " + GSPLocalPlayer.getLocalPlayer( out me ) + " id " + me.id + ", name " + me.name );
		Console.WriteLine( "setCustomProperty: " + me.setCustomProperty( "favouriteWorld", "2" ) );
		// me is fetched again, so the value printed comes from a newly read player rather than the
		// object that set it.
		GSPLocalPlayer.getLocalPlayer( out me );
		Console.WriteLine( "favouriteWorld: " + me.getCustomProperty( "favouriteWorld" ) );

		Console.WriteLine( "reportScore: " + GSPLeaderboard.reportScore( "stars", 42 ) );
		GSPLeaderboard board;
		Console.WriteLine( "getLeaderboard: " + GSPLeaderboard.getLeaderboard( "stars",
			GSPLeaderboard.GSPLeaderboardTimeScope.GSP_LEADERBOARD_TIME_SCOPE_WEEKLY, GSPLeaderboard.GSP_LEADERBOARD_PLAYER_SCOPE_ALL, out board )
			+ " " + board.name + ", resets at " + DateTimeOffset.FromUnixTimeSeconds( (long)board.resetTime ).ToString( "u" ) );
		GSPScore[] scores;
		Console.WriteLine( "getRankedScores: " + board.getRankedScores( 0, 10, out scores ) );
		foreach( GSPScore score in scores ) {
			Console.WriteLine( "  #" + score.rank + " " + score.player.name + " " + score.value );
		}
	}
}
