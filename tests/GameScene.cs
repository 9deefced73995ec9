using System;
using System.Collections.Generic;
using System.Reflection;
using UnityEngine;

/// <summary>
/// Plays the engine host's part for the game's scenes: builds the objects a scene holds, named
/// as the scripts look them up (blank placeholders for art), sets the fields the scene would set,
/// activates them and runs frames.
/// </summary>
static class GameScene
{
	/// <summary>An inactive holder: prefabs under it are not in the scene, as assets are not.</summary>
	public static GameObject prefabs;

	/// <summary>Loads a level on this Linux player for a new player: first-run values, time running.</summary>
	public static void Load( string level )
	{
		Application.LoadLevel( level );
		Engine.Frame( 0f );
		Time.timeScale = 1f;
		Application.platform = RuntimePlatform.LinuxPlayer;
		Screen.SetResolution( 1920, 1080, true );
		foreach( FieldInfo f in typeof( globals ).GetFields( BindingFlags.Public | BindingFlags.Static ) ) {
			if( f.FieldType == typeof( int[] ) ) Array.Clear( (int[])f.GetValue( null ) );
			else if( f.FieldType == typeof( int ) && !f.Name.StartsWith( "glob_pista" ) ) f.SetValue( null, f.Name.StartsWith( "GL_" ) ? 1 : 0 );
		}
		globals.GL_FACEBOOK = 0;
		globals.SV_MUSIC = globals.SV_SOUND = globals.SV_SEEADS = 1;
		globals.notification_invite = globals.notification_share = 1;
		gameplay_menu.cinematic_play = false;
		prefabs = new GameObject( "prefabs" );
		prefabs.SetActive( false );
		Make( "sounds", null, typeof( AudioSource ), typeof( sounds ) );
	}

	/// <summary>A new object under parent (the root when null) with the components.</summary>
	public static GameObject Make( string name, GameObject parent, params Type[] components )
	{
		GameObject go = new GameObject( name );
		if( parent != null ) go.transform.SetParent( parent.transform );
		foreach( Type t in components ) {
			typeof( GameObject ).GetMethod( "AddComponent" ).MakeGenericMethod( t ).Invoke( go, null );
		}
		return go;
	}

	/// <summary>Children by name, as a list of names, each made inactive when it starts with '-'.</summary>
	public static void Children( GameObject parent, params string[] names )
	{
		foreach( string name in names ) {
			GameObject child = Make( name.TrimStart( '-' ), parent, typeof( SpriteRenderer ) );
			child.SetActive( !name.StartsWith( "-" ) );
		}
	}

	/// <summary>The script on a new inactive object, to be filled and then activated.</summary>
	public static T Script<T>( string name, GameObject parent = null ) where T : Component
	{
		GameObject go = Make( name, parent );
		go.SetActive( false );
		return go.AddComponent<T>();
	}

	/// <summary>Sets each GameObject field of the script still empty to a new object named after it.</summary>
	public static void Fill( Component script, GameObject parent )
	{
		foreach( FieldInfo f in script.GetType().GetFields( BindingFlags.Public | BindingFlags.Instance ) ) {
			if( f.FieldType == typeof( GameObject ) && (GameObject)f.GetValue( script ) == null ) {
				f.SetValue( script, Make( f.Name, parent, typeof( BoxCollider ), typeof( UIKeyBinding ) ) );
			}
		}
	}

	/// <summary>The child at a path of names, "a/b".</summary>
	public static GameObject Child( GameObject go, string path )
	{
		foreach( string name in path.Split( '/' ) ) {
			GameObject found = null;
			foreach( Transform t in go.transform ) if( t.gameObject.name == name ) found = t.gameObject;
			if( found == null ) return null;
			go = found;
		}
		return go;
	}

	public static void Frames( int count )
	{
		for( int i = 0; i < count; i++ ) Engine.Frame( 0.05f );
	}

	/// <summary>The popup prefab: a UI_Popup with its UI_Popup2/Label.</summary>
	public static GameObject Popup()
	{
		GameObject popup = Make( "popup", prefabs, typeof( UI_Popup ) );
		Make( "Label", Make( "UI_Popup2", popup ), typeof( UILabel ) );
		return popup;
	}

	/// <summary>The popups open under a UI root.</summary>
	public static List<UI_Popup> Popups( string root )
	{
		List<UI_Popup> list = new List<UI_Popup>();
		foreach( Transform t in GameObject.Find( root ).transform ) {
			if( t.GetComponent<UI_Popup>() != null ) list.Add( t.GetComponent<UI_Popup>() );
		}
		return list;
	}

	/// <summary>The transition prefab the scripts instantiate to leave for another level.</summary>
	public static EMTransition Transition()
	{
		GameObject t = Make( "transition", prefabs, typeof( EMTransition ), typeof( transition_close ) );
		return t.GetComponent<EMTransition>();
	}

	/// <summary>The girl, dressed in Awake from the saved flags.</summary>
	public static girl1_animation Girl( GameObject parent = null )
	{
		girl1_animation girl = Script<girl1_animation>( "girl1", parent );
		girl.gameObject.AddComponent<Animator>();
		Fill( girl, girl.gameObject );
		Children( girl.head, "girl1_head_empty", "-girl1_head_empty2", "girl1_head_spiraki", "-girl1_head_ninja", "-girl1_head_hero",
			"-girl1_head_santa", "-girl1_head_elf", "-girl1_head_glasses", "-girl1_head_clown", "-girl1_head_mask", "-girl1_head_disco",
			"-girl1_head_crown", "girl1_head_mouth", "girl1_head_nose" );
		Children( Child( girl.head, "girl1_head_mouth" ), "-girl1_head_clown" );
		Children( Child( girl.head, "girl1_head_nose" ), "-girl1_head_clown" );
		Children( girl.skirt, "girl1_skirt", "-girl1_skirt2", "-girl1_skirt3", "-girl1_skirtHero", "-girl1_skirtSanta", "-girl1_skirtElf" );
		Children( girl.left_hand, "-hero", "-santa", "-elf" );
		Children( girl.right_hand, "-hero", "-santa", "-elf" );
		Children( girl.left_shoe, "PapoutsiL", "-PapoutsiNinja", "-PapoutsiHero", "-PapoutsiSanta", "-PapoutsiElf" );
		Children( girl.right_shoe, "PapoutsiR", "-PapoutsiNinja", "-PapoutsiHero", "-PapoutsiSanta", "-PapoutsiElf" );
		girl.left_sleeve.AddComponent<SpriteRenderer>();
		girl.right_sleeve.AddComponent<SpriteRenderer>();
		girl.gameObject.SetActive( true );
		return girl;
	}

	/// <summary>The Menu scene: "Pista" with gameplay_menu and its music, under "UI Root".</summary>
	public static gameplay_menu Menu()
	{
		Load( "Menu" );
		GameObject uiRoot = Make( "UI Root", null, typeof( UIPanel ) );
		gameplay_menu menu = Script<gameplay_menu>( "Pista" );
		menu.gameObject.AddComponent<AudioSource>().Play();
		menu.uiroot = uiRoot;
		menu.girl1 = Girl().gameObject;
		menu.target_popup = Popup();
		menu.cinematic = Make( "cinematic", null, typeof( AudioSource ) );
		menu.cinematic.SetActive( false );
		cinematic intro = menu.cinematic.AddComponent<cinematic>();
		intro.girl1 = menu.girl1;
		intro.pista = menu.gameObject;
		Fill( intro, null );
		menu.render_camera = Make( "render_camera", null, typeof( Animator ) );
		menu.click_to_skip = Make( "click_to_skip", uiRoot, typeof( UILabel ), typeof( UILocalize ) );
		menu.transition = Make( "transition", null );
		menu.transition.SetActive( false );
		Fill( menu, uiRoot );
		foreach( GameObject stars in new[] { menu.btnStars2, menu.btnStars2B, menu.btnStars2C, menu.btnStars2D } ) {
			Make( "Num", stars, typeof( UILabel ) );
		}
		return menu;
	}

	/// <summary>The shop prefab, opened with NGUITools.AddChild as the game opens it.</summary>
	public static GameObject ShopPrefab()
	{
		GameObject go = Make( "UI_Shop", prefabs, typeof( AudioSource ) );
		UI_menu_shop shop = go.AddComponent<UI_menu_shop>();
		shop.target_popup = Popup();
		Fill( shop, go );
		foreach( GameObject list in new[] { shop.scroll_help, shop.scroll_clothes, shop.scroll_head, shop.scroll_costume, shop.scroll_gold } ) {
			list.AddComponent<UITable>();
			Children( list, "01 Item", "02 Item", "03 Item", "04 Item", "05 Item", "06 Item" );
		}
		shop.label.AddComponent<UILabel>();
		shop.label.AddComponent<UILocalize>();
		shop.scrollbar.AddComponent<UIScrollBar>();
		Make( "Text", Make( "UI_Gold", Make( "Menu top", Make( "background box", Make( "Back Panel", go ) ) ) ), typeof( UILabel ) );
		return go;
	}

	public static UI_menu_shop OpenShop( string root )
	{
		return NGUITools.AddChild( GameObject.Find( root ), ShopPrefab() ).GetComponent<UI_menu_shop>();
	}

	/// <summary>A level "Pista<world>_<n>": its UI roots, its HUD buttons (off, as under a panel) and "Pista".</summary>
	public static gameplay Level( string name )
	{
		Load( name );
		GameObject uiRoot = Make( "UI Root", null );
		Make( "UI Root2", null );
		Make( "UI_Gameplay_Pause", uiRoot, typeof( BoxCollider ), typeof( UIKeyBinding ) );
		Make( "UI_Gameplay_Redo", uiRoot, typeof( BoxCollider ) );
		UI_click_pig pig = Make( "UI_Gameplay_Pig", uiRoot, typeof( UI_click_pig ) ).GetComponent<UI_click_pig>();
		pig.numberPig = Make( "Number", pig.gameObject, typeof( UILabel ) );
		UI_click_cloud cloud = Make( "UI_Gameplay_Cloud", uiRoot, typeof( UI_click_cloud ) ).GetComponent<UI_click_cloud>();
		cloud.numberLine = Make( "Number", cloud.gameObject, typeof( UILabel ) );
		foreach( string button in new[] { "Button_not_clicked", "Button_clicked", "Button_clicked_twice" } ) {
			Make( button, pig.gameObject, typeof( BoxCollider ) );
			if( button != "Button_clicked_twice" ) Make( button, cloud.gameObject, typeof( BoxCollider ) );
		}
		HudOff();
		gameplay level = Script<gameplay>( "Pista" );
		Fill( level, null );
		level.adsPrirezo.transform.SetParent( prefabs.transform );
		level.gameObject.SetActive( true );
		return level;
	}

	/// <summary>Turns the level's HUD buttons off, as a panel opened over them does.</summary>
	public static void HudOff()
	{
		foreach( string hud in new[] { "UI_Gameplay_Pause", "UI_Gameplay_Redo", "UI_Gameplay_Pig", "UI_Gameplay_Cloud" } ) {
			foreach( BoxCollider c in Colliders( GameObject.Find( hud ) ) ) c.enabled = false;
			if( GameObject.Find( hud ).GetComponent<UIKeyBinding>() != null ) GameObject.Find( hud ).GetComponent<UIKeyBinding>().enabled = false;
		}
	}

	/// <summary>Whether all the level's HUD buttons are on again.</summary>
	public static bool HudOn()
	{
		bool on = GameObject.Find( "UI_Gameplay_Pause" ).GetComponent<UIKeyBinding>().enabled;
		foreach( string hud in new[] { "UI_Gameplay_Pause", "UI_Gameplay_Redo", "UI_Gameplay_Pig", "UI_Gameplay_Cloud" } ) {
			foreach( BoxCollider c in Colliders( GameObject.Find( hud ) ) ) on &= c.enabled;
		}
		return on;
	}

	static List<BoxCollider> Colliders( GameObject hud )
	{
		List<BoxCollider> list = new List<BoxCollider>();
		if( hud.GetComponent<BoxCollider>() != null ) list.Add( hud.GetComponent<BoxCollider>() );
		foreach( Transform button in hud.transform ) if( button.GetComponent<BoxCollider>() != null ) list.Add( button.GetComponent<BoxCollider>() );
		return list;
	}
}
