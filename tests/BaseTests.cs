/*
 * Unit tests pin what the game's base layer does: line reading, sparse attribute containers, reply
 * parsing, JSON typing, log levels, the main-thread dispatcher and the service manager's scene
 * singleton. They run on the stub engine, whose scene, time and globals are static and carry over
 * from test to test. That is why tests needing frames or level loads drive Engine.Frame and
 * Application.LoadLevel themselves and reset Time.timeScale.
 */
using System.Collections.Generic;
using System.Text;
using System.Threading;
using GSP;
using UnityEngine;
using Valrinor.Base;
using Xunit;

public class BaseTests
{
	/// <summary>
	/// Subclass used only to reach setAttribute through Set, so the test can write entries.
	/// </summary>
	class Attributes : NZArrayObject
	{
		public bool Set( int index, object value ) { return setAttribute( index, value ); }
	}

	class Map : NZMapObject
	{
		public bool Set( string key, object value ) { return setAttribute( key, value ); }
	}

	[Fact]
	public void ByteReaderReadsLinesAcrossLineEndings()
	{
		// The input mixes CRLF, LF and an empty line, and the empty line is skipped: "two" is
		// followed directly by "three".
		NZByteReader reader = new NZByteReader( new TextAsset( "one\r\ntwo\n\nthree" ) );
		Assert.Equal( "one", reader.ReadLine() );
		Assert.Equal( "two", reader.ReadLine() );
		Assert.Equal( "three", reader.ReadLine() );
		Assert.False( reader.canRead );
		Assert.Null( reader.ReadLine() );
		// With false, the leading empty line comes back as "" instead of being skipped.
		Assert.Equal( "", new NZByteReader( Encoding.UTF8.GetBytes( "\na" ) ).ReadLine( false ) );
	}

	[Fact]
	public void ArrayAndMapObjectsGrowAndMissOnNull()
	{
		Attributes array = new Attributes();
		Assert.True( array.Set( 1, "b" ) );
		// Writing index 4 into an array holding only index 1 grows it to length 5, and the gaps
		// read back as null.
		Assert.True( array.Set( 4, "e" ) );
		Assert.Equal( 5, array.array.Length );
		Assert.Null( array.getAttribute( 2 ) );
		// Reading past the end gives null rather than throwing, and a negative index is refused
		// with false.
		Assert.Null( array.getAttribute( 9 ) );
		Assert.False( array.Set( -1, "x" ) );
		Assert.Equal( "[null,\"b\",null,null,\"e\"]", array.ToString() );

		Map map = new Map();
		map.Set( "k", 1 );
		// A second write to the same key replaces the first value.
		map.Set( "k", 2 );
		Assert.Equal( 2, map.getAttribute( "k" ) );
		Assert.Null( map.getAttribute( "missing" ) );
	}

	[Fact]
	public void ResultReadsAReplyDictionary()
	{
		// Reply code -3 is read as TIMEOUT, which is not success.
		NZResult failed = new NZResult( new Dictionary<string, object> { { "code", -3 }, { "description", "late" } } );
		Assert.Equal( NZResult.ResultCode.TIMEOUT, failed.code );
		Assert.False( failed.isSuccess() );
		// A reply with no code counts as success, and a missing description is null.
		NZResult empty = new NZResult( new Dictionary<string, object>() );
		Assert.True( empty.isSuccess() );
		Assert.Null( empty.description );
	}

	[Fact]
	public void JsonKeepsTheTypesItsCallersCastTo()
	{
		Dictionary<string, object> dic = NZJson.JsonToObject<Dictionary<string, object>>(
			"{\"i\":7,\"l\":5000000000,\"d\":1.5,\"b\":true,\"n\":null,\"o\":[{\"a\":1}],\"s\":[\"x\",\"y\"],\"m\":[1,\"x\"],\"e\":[]}" );
		// Numbers become int when they fit and long beyond int range (5000000000), while 1.5
		// becomes double. Arrays are typed by their elements: all objects give a dictionary array,
		// all strings a string array, and mixed or empty give object[].
		Assert.IsType<int>( dic["i"] );
		Assert.IsType<long>( dic["l"] );
		Assert.IsType<double>( dic["d"] );
		Assert.Equal( true, dic["b"] );
		Assert.Null( dic["n"] );
		Assert.IsType<Dictionary<string, object>[]>( dic["o"] );
		Assert.IsType<string[]>( dic["s"] );
		Assert.IsType<object[]>( dic["m"] );
		Assert.Empty( (object[])dic["e"] );
		Assert.Null( NZJson.JsonToObject<Dictionary<string, object>>( "{broken" ) );
		Assert.Equal( "{\"1\":\"a\",\"k\":[1,false,null]}", NZJson.ObjectToJson( new Dictionary<string, object> {
			{ "1", "a" }, { "k", new object[] { 1, false, null } } } ) );
		// Dictionary keys that are not strings, here a uint, are written as JSON strings.
		Assert.Equal( "{\"3\":\"x\"}", NZJson.ObjectToJson( new Dictionary<uint, string> { { 3, "x" } } ) );
	}

	[Fact]
	public void DebugLevelsMapOntoNZDebug()
	{
		GSPSystem.setDebugLevel( GSPSystem.GSPDebugLevel.GSP_DEBUG_LEVEL_ERROR );
		Assert.Equal( NZDebug.LogLevel.ERROR, NZDebug.logLevel );
		GSPSystem.setDebugLevel( GSPSystem.GSPDebugLevel.GSP_DEBUG_LEVEL_VERBOSE );
		Assert.Equal( NZDebug.LogLevel.VERBOSE, NZDebug.logLevel );
		// The raw level value 2 also maps to VERBOSE.
		GSPSystem.setDebugLevel( (GSPSystem.GSPDebugLevel)2 );
		Assert.Equal( NZDebug.LogLevel.VERBOSE, NZDebug.logLevel );
		GSPSystem.setDebugLevel( GSPSystem.GSPDebugLevel.GSP_DEBUG_LEVEL_NONE );
		Assert.Equal( NZDebug.LogLevel.NONE, NZDebug.logLevel );
	}

	[Fact]
	public void AsyncManagerWorksOffTheMainThreadAndAnswersOnIt()
	{
		int main = Thread.CurrentThread.ManagedThreadId;
		int worker = main, answered = 0;
		using( ManualResetEventSlim done = new ManualResetEventSlim() ) {
			NZAsyncManager.Instance.RunAsync( () => {
				worker = Thread.CurrentThread.ManagedThreadId;
				NZAsyncManager.Instance.QueueOnMainThread( () => answered = Thread.CurrentThread.ManagedThreadId );
				done.Set();
			} );
			Assert.True( done.Wait( 5000 ) );
		}
		Assert.NotEqual( main, worker );
		Assert.Equal( 0, answered );
		// timeScale is static and other tests may change it, so it is reset here.
		Time.timeScale = 1f;
		// The queued call runs only inside a frame, so frames are run until it has answered, at
		// most ten.
		for( int i = 0; i < 10 && answered == 0; i++ ) Engine.Frame( 0.5f );
		Assert.Equal( main, answered );
		int ran = 0;
		for( int i = 0; i < 3; i++ ) NZAsyncManager.Instance.QueueOnMainThread( () => ran++ );
		// All three queued calls run in a single frame.
		Engine.Frame( 0.5f );
		Assert.Equal( 3, ran );
		Assert.Same( NZAsyncManager.Instance, NZSingletonGO<NZAsyncManager>.Instance );
		Assert.Equal( "NZAsyncManager", NZAsyncManager.Instance.name );
	}

	[Fact]
	public void SDKManagerIsTheSceneOneElseANewOneKeptAcrossLoads()
	{
		// A manager placed in the loaded scene is the one Instance returns.
		Application.LoadLevel( "Menu" );
		GSPSDKManager placed = new GameObject( "Services" ).AddComponent<GSPSDKManager>();
		placed.appId = "placed-app";
		Assert.Same( placed, GSPSDKManager.Instance );
		Application.LoadLevel( "Pista1_1" );
		GSPSDKManager made = GSPSDKManager.Instance;
		// Loading another level drops the placed manager, so Instance makes a new one, named after
		// the type, at debug level NONE.
		Assert.NotSame( placed, made );
		Assert.Equal( "GSPSDKManager", made.name );
		Assert.Equal( GSPSystem.GSPDebugLevel.GSP_DEBUG_LEVEL_NONE, made.debugLevel );
		Application.LoadLevel( "Menu" );
		// The made manager survives the next load and is still returned.
		Assert.Same( made, GSPSDKManager.Instance );
	}
}
