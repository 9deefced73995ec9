using System;
using GSP;
using GSP.Base;
using GSP.Leaderboard;

/// <summary>
/// The project's short example. "sdk" runs the game-services SDK against its stand-in library;
/// "game" plays the engine's part for the game's Menu scene; with no argument, both run.
/// </summary>
class Program
{
	static void Main( string[] args )
	{
		string part = args.Length > 0 ? args[0] : "all";
		if( part == "sdk" || part == "all" ) Sdk();
	}

	static void Sdk()
	{
		Console.WriteLine( "initialize: " + GSPSession.initialize( "example-app", "example-secret" ) );
		Console.WriteLine( "checkIn: " + GSPSession.checkIn() );

		GSPLocalPlayer me;
		Console.WriteLine( "getLocalPlayer: " + GSPLocalPlayer.getLocalPlayer( out me ) + " id " + me.id + ", name " + me.name );
		Console.WriteLine( "setCustomProperty: " + me.setCustomProperty( "favouriteWorld", "2" ) );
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
