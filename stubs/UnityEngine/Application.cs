// Stand-in for the Unity engine's application, platform, screen, prefs and math types
// (UnityEngine.Application, RuntimePlatform, Screen, Random, PlayerPrefs, Vector2, Vector3,
// Quaternion, Rect, Color): plain in-memory versions that behave as the engine does.
using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;

namespace UnityEngine
{
	public enum RuntimePlatform
	{
		OSXEditor, OSXPlayer, WindowsPlayer, OSXWebPlayer, OSXDashboardPlayer, WindowsWebPlayer,
		WindowsEditor, IPhonePlayer, Android, LinuxPlayer, WP8Player, BlackBerryPlayer,
		WSAPlayerX86, WSAPlayerX64, WSAPlayerARM
	}

	public static class Application
	{
		static string _loadedLevelName = "";
		internal static string lastOpenedURL;

		public static bool isEditor { get { return false; } }

		/// <summary>LinuxPlayer here; a host may set another to try that player's path.</summary>
		public static RuntimePlatform platform = RuntimePlatform.LinuxPlayer;

		static string dataPath;

		public static string persistentDataPath
		{
			get {
				if( dataPath == null ) {
					string home = Environment.GetEnvironmentVariable( "HOME" ) ?? Path.GetTempPath();
					Assembly entry = Assembly.GetEntryAssembly();
					// The folder is named after the entry assembly; Unity uses the company and
					// product names instead.
					string path = Path.Combine( home, ".config", "unity3d", entry == null ? "Game" : entry.GetName().Name );
					Directory.CreateDirectory( path );
					dataPath = path;
				}
				return dataPath;
			}
		}

		public static string loadedLevelName { get { return _loadedLevelName; } }

		/// <summary>Drops the scene's objects but those kept across loads, and records the name.</summary>
		public static void LoadLevel( string name )
		{
			Engine.UnloadScene();
			_loadedLevelName = name;
		}

		public static void OpenURL( string url )
		{
			// No browser opens in this stub, unlike Unity; the URL is only recorded and logged.
			lastOpenedURL = url;
			Debug.Log( "OpenURL " + url );
		}
	}

	public static class Screen
	{
		public static int width = 1920;
		public static int height = 1080;

		public static void SetResolution( int width, int height, bool fullscreen )
		{
			// The fullscreen argument is ignored here, unlike Unity, which switches the display
			// mode.
			Screen.width = width;
			Screen.height = height;
		}
	}

	public static class Random
	{
		static readonly System.Random random = new System.Random();

		/// <summary>From min up to but not including max.</summary>
		public static int Range( int min, int max )
		{
			return max <= min ? min : random.Next( min, max );
		}
	}

	/// <summary>Kept in a file under persistentDataPath, written by Save.</summary>
	public static class PlayerPrefs
	{
		static Dictionary<string, int> values;

		static string file { get { return Path.Combine( Application.persistentDataPath, "PlayerPrefs.txt" ); } }

		static Dictionary<string, int> Values()
		{
			if( values == null ) {
				values = new Dictionary<string, int>();
				if( File.Exists( file ) ) {
					foreach( string line in File.ReadAllLines( file ) ) {
						int eq = line.LastIndexOf( '=' );
						if( eq > 0 ) values[line.Substring( 0, eq )] = int.Parse( line.Substring( eq + 1 ) );
					}
				}
			}
			return values;
		}

		public static int GetInt( string key ) { return GetInt( key, 0 ); }

		public static int GetInt( string key, int defaultValue )
		{
			int value;
			return Values().TryGetValue( key, out value ) ? value : defaultValue;
		}

		public static void SetInt( string key, int value ) { Values()[key] = value; }

		public static bool HasKey( string key ) { return Values().ContainsKey( key ); }

		public static void DeleteAll() { Values().Clear(); }

		public static void Save()
		{
			List<string> lines = new List<string>();
			foreach( KeyValuePair<string, int> pair in Values() ) lines.Add( pair.Key + "=" + pair.Value );
			File.WriteAllLines( file, lines );
		}
	}

	public struct Vector2
	{
		public float x, y;

		public Vector2( float x, float y ) { this.x = x; this.y = y; }

		public static Vector2 zero { get { return new Vector2( 0, 0 ); } }

		public static Vector2 operator +( Vector2 a, Vector2 b ) { return new Vector2( a.x + b.x, a.y + b.y ); }
	}

	public struct Vector3
	{
		public float x, y, z;

		public Vector3( float x, float y, float z ) { this.x = x; this.y = y; this.z = z; }
	}

	public struct Quaternion
	{
		public float x, y, z, w;

		public Quaternion( float x, float y, float z, float w ) { this.x = x; this.y = y; this.z = z; this.w = w; }

		public static Quaternion identity { get { return new Quaternion( 0, 0, 0, 1 ); } }
	}

	public struct Rect
	{
		public float x, y, width, height;

		public Rect( float x, float y, float width, float height ) { this.x = x; this.y = y; this.width = width; this.height = height; }
	}

	public struct Color
	{
		public float r, g, b, a;

		public Color( float r, float g, float b, float a ) { this.r = r; this.g = g; this.b = b; this.a = a; }
	}
}
