// Stand-in for the Facebook sign-in service (Facebook.Unity): a plain stand-in that starts, logs
// in and calls back at once. Its request dialog picks the friends its host set (none by default).
using System;
using System.Collections.Generic;

namespace Facebook.Unity
{
	public delegate void InitDelegate();

	public delegate void HideUnityDelegate( bool isUnityShown );

	public delegate void FacebookDelegate<T>( T result ) where T : IResult;

	public interface IResult
	{
		IDictionary<string, object> ResultDictionary { get; }
	}

	public interface ILoginResult : IResult { }

	public interface IAppRequestResult : IResult { }

	public interface IShareResult : IResult { }

	sealed class Result : ILoginResult, IAppRequestResult, IShareResult
	{
		readonly IDictionary<string, object> dictionary;

		internal Result( IDictionary<string, object> dictionary ) { this.dictionary = dictionary; }

		public IDictionary<string, object> ResultDictionary { get { return dictionary; } }
	}

	public static class FB
	{
		static int requests;
		internal static bool initialized;
		internal static bool loggedIn;
		/// <summary>The friends the request dialog picks; the host sets them.</summary>
		internal static List<string> pickedFriends = new List<string>();
		internal static readonly List<Uri> shared = new List<Uri>();

		public static bool IsLoggedIn { get { return loggedIn; } }

		public static void Init( InitDelegate onInitComplete = null, HideUnityDelegate onHideUnity = null, string authResponse = null )
		{
			initialized = true;
			if( onInitComplete != null ) onInitComplete();
		}

		/// <summary>
		/// This does nothing in this stub, unlike the Facebook SDK, which logs an app-activation
		/// event.
		/// </summary>
		public static void ActivateApp() { }

		public static void LogInWithReadPermissions( IEnumerable<string> permissions = null, FacebookDelegate<ILoginResult> callback = null )
		{
			// No dialog is shown and the permissions are ignored here, unlike the Facebook SDK,
			// which asks the player to grant them.
			loggedIn = true;
			if( callback != null ) callback( new Result( new Dictionary<string, object> { { "user_id", "me" } } ) );
		}

		public static void AppRequest( string message, IEnumerable<string> to = null, IEnumerable<object> filters = null,
			IEnumerable<string> excludeIds = null, int? maxRecipients = null, string data = "", string title = "",
			FacebookDelegate<IAppRequestResult> callback = null )
		{
			Dictionary<string, object> result = new Dictionary<string, object> { { "request", ( ++requests ).ToString() } };
			List<string> friends = to != null ? new List<string>( to ) : pickedFriends;
			if( friends.Count > 0 ) result["to"] = string.Join( ",", friends );
			if( callback != null ) callback( new Result( result ) );
		}

		public static void ShareLink( Uri contentURL = null, string contentTitle = "", string contentDescription = "",
			Uri photoURL = null, FacebookDelegate<IShareResult> callback = null )
		{
			// No share dialog opens, unlike the Facebook SDK; the link is only recorded.
			shared.Add( contentURL );
			if( callback != null ) callback( new Result( new Dictionary<string, object> { { "postId", shared.Count.ToString() } } ) );
		}
	}
}
