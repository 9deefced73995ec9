/*
 * Tests the GSP SDK's session, system, player, leaderboard, coupon, item, social, notice and log
 * calls. Most tests first check in through CheckedIn, then call each feature both in its
 * synchronous form, which fills out parameters and returns a GSPResult, and in its callback form,
 * which goes through Answer. GSPSession holds static state that every test reuses, so a test
 * either re-initializes it or calls uninitialize to start from nothing. The callback forms of the
 * calls here are adapted to the single-argument callback that Answer expects, often by dropping
 * the result and keeping the data.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using GSP;
using GSP.Base;
using GSP.Item;
using GSP.Leaderboard;
using GSP.Social;
using UnityEngine;
using Xunit;

public class SdkTests
{
	/// <summary>
	/// Initializes and checks in with fixed credentials and returns the local player, failing the
	/// test at the first step that does not succeed.
	/// </summary>
	static GSPLocalPlayer CheckedIn()
	{
		Assert.True( GSPSession.initialize( "app-test", "secret" ).isSuccess() );
		Assert.True( GSPSession.checkIn().isSuccess() );
		GSPLocalPlayer me;
		Assert.True( GSPLocalPlayer.getLocalPlayer( out me ).isSuccess() );
		return me;
	}

	/// <summary>Runs frames until the async call's callback has run; it runs on this thread.</summary>
	static T Answer<T>( Action<Action<T>> call )
	{
		// The callback records the thread it ran on, so the test can confirm that it was delivered
		// on the thread that pumps frames.
		int thread = 0;
		bool done = false;
		T value = default( T );
		// ShopTests sets Time.timeScale to 0, so it is reset here before any frames are pumped.
		Time.timeScale = 1f;
		call( v => { value = v; done = true; thread = Thread.CurrentThread.ManagedThreadId; } );
		// The loop waits at most 200 rounds: about 2 seconds of sleeping, and 100 seconds of frame
		// time at 0.5 seconds per frame.
		for( int i = 0; i < 200 && !done; i++ ) {
			Thread.Sleep( 10 );
			Engine.Frame( 0.5f );
		}
		Assert.True( done );
		Assert.Equal( Thread.CurrentThread.ManagedThreadId, thread );
		return value;
	}

	[Fact]
	public void SessionChecksInOnlyAfterInitialize()
	{
		// Starting with no session shows which error each layer gives: checkIn reports
		// NOT_INITIALIZED, and calls that need a player report NOT_CHECKED_IN.
		GSPSession.uninitialize();
		Assert.Equal( GSPResultCode.GSP_RESULT_NOT_INITIALIZED, GSPSession.checkIn().code );
		Assert.Null( GSPSession.getAuthToken() );
		Assert.Equal( GSPResultCode.GSP_RESULT_NOT_CHECKED_IN, GSPLeaderboard.reportScore( "s", 1 ).code );
		Assert.True( GSPSession.initialize( "app-session", "secret" ).isSuccess() );
		Assert.True( Answer<GSPResult>( a => GSPSession.checkIn( a ) ).isSuccess() );
		GSPLocalPlayer me;
		GSPLocalPlayer.getLocalPlayer( out me );
		// The auth token is expected to include both the app id given to initialize and the
		// checked-in player's id.
		Assert.Contains( "app-session", GSPSession.getAuthToken() );
		Assert.Contains( me.id, GSPSession.getAuthToken() );
		Assert.True( me.hasPlayed );
	}

	[Fact]
	public void SystemAnswersFromThisMachine()
	{
		CheckedIn();
		// Time is compared with the machine's UTC Unix seconds, allowing 5 seconds either way.
		Assert.InRange( GSPSystem.getTime(), DateTimeOffset.UtcNow.ToUnixTimeSeconds() - 5, DateTimeOffset.UtcNow.ToUnixTimeSeconds() + 5 );
		Assert.False( string.IsNullOrEmpty( GSPSystem.getCountry() ) );
		Assert.False( string.IsNullOrEmpty( GSPSystem.getLanguage() ) );
		Assert.False( string.IsNullOrEmpty( GSPSystem.getSDKVersion() ) );
		Assert.Equal( GSPSystem.GSPServerType.GSP_SERVER_TYPE_TEST, GSPSystem.getServerType() );
		string text;
		// Against the test server, the keyboard request returns the text that was passed in, so it
		// can be checked in both forms.
		Assert.True( GSPSystem.requestTextWithKeyboard( "typed", out text ).isSuccess() );
		Assert.Equal( "typed", text );
		Assert.Equal( "again", Answer<string>( a => GSPSystem.requestTextWithKeyboard( "again", ( r, t ) => a( t ) ) ) );
	}

	[Fact]
	public void LocalPlayerReadsPrivatePropertiesBeforePublicOnes()
	{
		GSPLocalPlayer me = CheckedIn();
		// The third argument marks the value as private. "red" is stored publicly and "blue"
		// privately under the same key.
		Assert.True( me.setCustomProperty( "hat", "red" ).isSuccess() );
		Assert.True( me.setCustomProperty( "hat", "blue", true ).isSuccess() );
		Assert.True( Answer<GSPResult>( a => me.setCustomProperty( "shoes", "green", a ) ).isSuccess() );
		// The player is fetched again so that the properties set above are read back from the SDK
		// rather than from the old object.
		me = Answer<GSPLocalPlayer>( a => GSPLocalPlayer.getLocalPlayer( ( r, p ) => a( p ) ) );
		Assert.Equal( "blue", me.getCustomProperty( "hat" ) );
		Assert.Equal( "green", me.getCustomProperty( "shoes" ) );
		// An unknown key gives an empty string, not null.
		Assert.Equal( "", me.getCustomProperty( "missing" ) );
		GSPPlayer seen;
		// Looking up the same id as an ordinary player shows only the public value.
		GSPPlayer.getPlayer( me.id, out seen );
		Assert.Equal( "red", seen.getCustomProperty( "hat" ) );
	}

	[Fact]
	public void PlayersAreFoundAmongTheKnownOnes()
	{
		GSPLocalPlayer me = CheckedIn();
		// Following the id makes it a known player, so that getPlayer can find it.
		GSPFollowership.follow( "friend-p" );
		GSPPlayer player;
		Assert.True( GSPPlayer.getPlayer( "friend-p", out player ).isSuccess() );
		Assert.Equal( "friend-p", player.name );
		Assert.False( player.hasPlayed );
		Assert.Equal( GSPResultCode.GSP_RESULT_NOT_FOUND, GSPPlayer.getPlayer( "nobody", out player ).code );
		Assert.Null( player );
		Dictionary<string, GSPPlayer> players;
		// Unknown ids are left out of the result instead of failing the call. Assert.Equal
		// compares Keys as a sequence, so the requested order is also checked.
		Assert.True( GSPPlayer.getPlayers( new[] { "friend-p", "nobody", me.id }, out players ).isSuccess() );
		Assert.Equal( new[] { "friend-p", me.id }, players.Keys );
		// The call fails with NOT_FOUND only when none of the ids is known.
		Assert.Equal( GSPResultCode.GSP_RESULT_NOT_FOUND, GSPPlayer.getPlayers( new[] { "nobody" }, out players ).code );
		Assert.Equal( me.id, Answer<GSPPlayer>( a => GSPPlayer.getPlayerWithName( me.name, ( r, p ) => a( p ) ) ).id );
		Assert.Equal( "friend-p", Answer<GSPPlayer>( a => GSPPlayer.getPlayer( "friend-p", ( r, p ) => a( p ) ) ).id );
		Assert.Single( Answer<Dictionary<string, GSPPlayer>>( a => GSPPlayer.getPlayers( new[] { "friend-p" }, ( r, p ) => a( p ) ) ) );
	}

	[Fact]
	public void LeaderboardKeepsTheBestScoreAndPagesIt()
	{
		GSPLocalPlayer me = CheckedIn();
		// Scores of 40, 12 and 55 are reported, and the board is expected to keep only the best
		// one, 55, as a single entry.
		Assert.True( GSPLeaderboard.reportScore( "stars", 40 ).isSuccess() );
		Assert.True( GSPLeaderboard.reportScore( "stars", 12 ).isSuccess() );
		Assert.True( Answer<GSPResult>( a => GSPLeaderboard.reportScore( "stars", 55, a ) ).isSuccess() );
		GSPLeaderboard board;
		Assert.True( GSPLeaderboard.getLeaderboard( "stars", GSPLeaderboard.GSPLeaderboardTimeScope.GSP_LEADERBOARD_TIME_SCOPE_DAILY, "", out board ).isSuccess() );
		Assert.Equal( GSPLeaderboard.GSPLeaderboardTimeScope.GSP_LEADERBOARD_TIME_SCOPE_DAILY, board.timeScope );
		double now = DateTimeOffset.UtcNow.ToUnixTimeSeconds();
		// A daily board's reset time falls within the next 86400 seconds. The all-time board below
		// reports 0.
		Assert.InRange( board.resetTime, now, now + 86400 );
		Assert.Equal( 0, Answer<GSPLeaderboard>( a => GSPLeaderboard.getLeaderboard( "stars",
			GSPLeaderboard.GSPLeaderboardTimeScope.GSP_LEADERBOARD_TIME_SCOPE_ALLTIME, "", ( r, b ) => a( b ) ) ).resetTime );

		GSPScore[] scores;
		Assert.True( board.getRankedScores( 0, 10, out scores ).isSuccess() );
		GSPScore best = Assert.Single( scores );
		Assert.Equal( 1, best.rank );
		Assert.Equal( 55, best.value );
		Assert.Equal( me.id, best.player.id );
		Assert.InRange( best.playedTime, now - 5, now + 5 );
		// The arguments read as an offset and a count: offset 1 goes past the single entry, and a
		// count of 0 returns an empty array rather than failing.
		Assert.Empty( Answer<GSPScore[]>( a => board.getRankedScores( 1, 10, ( r, s ) => a( s ) ) ) );
		board.getRankedScores( 0, 0, out scores );
		Assert.Empty( scores );

		GSPScore mine;
		int size;
		Assert.True( board.getLocalPlayerScore( out mine, out size ).isSuccess() );
		Assert.Equal( 1, size );
		Assert.Equal( 55, mine.value );
		Assert.Equal( 1, Answer<int>( a => board.getLocalPlayerScore( ( r, s, n ) => a( n ) ) ) );
		// On a board this player never reported to, the call still returns, with a null score and
		// a size of 0.
		GSPLeaderboard.getLeaderboard( "unreported", GSPLeaderboard.GSPLeaderboardTimeScope.GSP_LEADERBOARD_TIME_SCOPE_WEEKLY, "", out board );
		board.getLocalPlayerScore( out mine, out size );
		Assert.Null( mine );
		Assert.Equal( 0, size );
	}

	[Fact]
	public void CouponDeliversAnItemOnce()
	{
		CheckedIn();
		GSPDeliveredItem item;
		Assert.True( GSPCoupon.use( "GIFT-1", out item ).isSuccess() );
		Assert.Equal( "GIFT-1", item.code );
		Assert.Equal( GSPDeliveredItem.GSP_SENDER_TYPE_COUPON, item.senderType );
		Assert.Equal( 1, item.quantity );
		// The coupon item expires about 30 days from now, that is 2,592,000 seconds, give or take
		// 5.
		Assert.InRange( item.expiryTime - DateTimeOffset.UtcNow.ToUnixTimeSeconds(), 30 * 86400 - 5, 30 * 86400 + 5 );
		// A second use of the same code fails with COUPON_ALREADY_USED and clears the out item.
		Assert.Equal( GSPResultCode.GSP_RESULT_COUPON_ALREADY_USED, GSPCoupon.use( "GIFT-1", out item ).code );
		Assert.Null( item );
		Assert.Equal( GSPResultCode.GSP_RESULT_INVALID_ARGUMENT, GSPCoupon.use( "", out item ).code );
		Assert.Equal( "GIFT-2", Answer<GSPDeliveredItem>( a => GSPCoupon.use( "GIFT-2", ( r, i ) => a( i ) ) ).code );
	}

	[Fact]
	public void DeliveredItemsLeaveTheListOnceConfirmed()
	{
		CheckedIn();
		GSPDeliveredItem item;
		// Using a coupon is how the test gets an item into the delivered list.
		GSPCoupon.use( "ITEM-1", out item );
		GSPDeliveredItem[] items;
		Assert.True( GSPDeliveredItem.getItems( out items ).isSuccess() );
		Assert.Contains( items, i => i.id == item.id );
		// The item is requested before it is confirmed. Confirming takes it off the list, and
		// afterwards both calls report NOT_FOUND.
		Assert.True( Answer<GSPResult>( a => item.request( a ) ).isSuccess() );
		Assert.True( item.confirm().isSuccess() );
		Assert.DoesNotContain( Answer<GSPDeliveredItem[]>( a => GSPDeliveredItem.getItems( ( r, i ) => a( i ) ) ), i => i.id == item.id );
		Assert.Equal( GSPResultCode.GSP_RESULT_NOT_FOUND, Answer<GSPResult>( a => item.confirm( a ) ).code );
		Assert.Equal( GSPResultCode.GSP_RESULT_NOT_FOUND, item.request().code );
	}

	[Fact]
	public void SocialFollowsAndRecommends()
	{
		CheckedIn();
		Assert.True( GSPFollowership.follow( "friend-a" ).isSuccess() );
		Assert.True( Answer<GSPResult>( a => GSPFollowership.follow( "friend-b", a ) ).isSuccess() );
		int before;
		// The count is read after both follows, so the assertion below depends only on the one
		// unfollow.
		GSPFollowership.getFolloweeCount( out before );
		Assert.True( Answer<GSPResult>( a => GSPFollowership.unfollow( "friend-b", a ) ).isSuccess() );
		// Unfollowing a player who is no longer followed reports NOT_FOUND.
		Assert.Equal( GSPResultCode.GSP_RESULT_NOT_FOUND, GSPFollowership.unfollow( "friend-b" ).code );
		Assert.Equal( before - 1, Answer<int>( a => GSPFollowership.getFolloweeCount( ( r, n ) => a( n ) ) ) );
		GSPPlayer[] players;
		Assert.True( GSPFollowership.getFollowees( out players ).isSuccess() );
		Assert.Contains( players, p => p.id == "friend-a" );
		Assert.DoesNotContain( players, p => p.id == "friend-b" );
		Assert.Equal( before - 1, Answer<GSPPlayer[]>( a => GSPFollowership.getFollowees( ( r, p ) => a( p ) ) ).Length );
		// The player who was unfollowed now appears among recommendees, while the player still
		// followed does not.
		GSPFollowership.getRecommendees( out players );
		Assert.Contains( players, p => p.id == "friend-b" );
		Assert.DoesNotContain( Answer<GSPPlayer[]>( a => GSPFollowership.getRecommendees( ( r, p ) => a( p ) ) ), p => p.id == "friend-a" );
	}

	[Fact]
	public void NoticesNameTheApp()
	{
		GSPSession.uninitialize();
		GSPNotice[] notices;
		// Without a session, getNotices still succeeds and returns an empty array.
		Assert.True( GSPNotice.getNotices( out notices ).isSuccess() );
		Assert.Empty( notices );
		CheckedIn();
		GSPNotice notice = Assert.Single( Answer<GSPNotice[]>( a => GSPNotice.getNotices( ( r, n ) => a( n ) ) ) );
		// After checking in, the single notice's message names the app id used by CheckedIn.
		Assert.Contains( "app-test", notice.message );
		Assert.False( string.IsNullOrEmpty( notice.id ) );
		Assert.Equal( GSPNotice.GSPNoticeAction.GSP_NOTICE_ACTION_NONE, notice.actionOnClose );
	}

	[Fact]
	public void LogsTakeIndexesOneToFifty()
	{
		CheckedIn();
		GSPLogPredefined50 log = new GSPLogPredefined50();
		// Reporting a log with no fields set fails as an invalid argument.
		Assert.Equal( GSPResultCode.GSP_RESULT_INVALID_ARGUMENT, log.report().code );
		Assert.True( log.set( 1, "first" ).isSuccess() );
		// Indexes 1 and 50 are accepted, and setting 50 again replaces its value. Index 51 and
		// index 0 are rejected.
		Assert.True( log.set( 50, "last" ).isSuccess() );
		Assert.True( log.set( 50, "last, mended" ).isSuccess() );
		Assert.Equal( GSPResultCode.GSP_RESULT_INVALID_ARGUMENT, log.set( 51, "past" ).code );
		Assert.Equal( GSPResultCode.GSP_RESULT_INVALID_ARGUMENT, log.set( 0, "before" ).code );
		Assert.True( log.report().isSuccess() );
		Assert.True( Answer<GSPResult>( a => log.report( a ) ).isSuccess() );
	}
}
