using System;
using System.Collections.Generic;

using Valrinor.Base;
using GSP.Internal;
using GSP.Base;


namespace GSP.Social
{
public class GSPFollowership {

    #region public static interface

    /// <summary>
    /// count starts at 0 and is overwritten only when the result succeeds and the reply has a
    /// "count" entry, so a failure also returns 0.
    /// </summary>
    public static GSPResult getFolloweeCount(out int count)
    {
		GSPDebug.Enter("GSPFollowership::getFolloweeCount");

		Dictionary<string, object> request = new Dictionary<string, object> {
			{"uri", "GSP://social.getFolloweeCount"},
		};
		
		string rstJson = GSPJsonBinder.SynchronousRequest(GSPJsonParser.ObjectToJson(request));
		Dictionary<string, object> root = GSPJsonParser.JsonToObject<Dictionary<string, object>> (rstJson);

		GSPResult ret = null;
		count = 0;

		try {
			ret = new GSPResult( (Dictionary<string, object>)(root["result"]) );

			if(ret.isSuccess() && root.ContainsKey("count")){
				// The unboxing cast needs the parsed value to be exactly a boxed int. Any other
				// numeric type throws and becomes an internal error.
				count = (int) root["count"];
			}
		}
		catch(Exception e){
			GSPDebug.Log("Exception : " + e);
			ret = new GSPResult(GSPResultCode.GSP_RESULT_INTERNAL_ERROR, e.ToString());
		}

		GSPDebug.Leave("GSPFollowership::getFolloweeCount - " + ret);

		return ret;
    }

    /// <summary>
    /// action is called directly inside the queued delegate, so a null action throws there rather
    /// than here.
    /// </summary>
    public static void getFolloweeCount(Action<GSPResult, int> action)
    {
		GSPDebug.Enter("GSPFollowership::getFolloweeCount<async>");
		NZAsyncManager.Instance.RunAsync( delegate() {

			// No initializer is needed because the out call always assigns it.
			int count;
			GSPResult result = getFolloweeCount(out count);

			NZAsyncManager.Instance.QueueOnMainThread( delegate() {
				GSPDebug.Callback("GSPFollowership::getFolloweeCount<async> - " + result);
				// The callback gets the count captured in the worker delegate, which is 0 on
				// failure.
				action(result, count);
			});

				});

		GSPDebug.Leave("GSPFollowership::getFolloweeCount<async>");
    }

    /// <summary>
    /// followees stays null on failure or when the reply has no "followees" entry. An empty reply
    /// array gives a zero-length array.
    /// </summary>
    public static GSPResult getFollowees(out GSPPlayer[] followees)
    {
		GSPDebug.Enter("GSPFollowership::getFollowees");

		Dictionary<string, object> request = new Dictionary<string, object> {
			{"uri", "GSP://social.getFollowees"},
		};

		string rstJson = GSPJsonBinder.SynchronousRequest(GSPJsonParser.ObjectToJson(request));
		Dictionary<string, object> root = GSPJsonParser.JsonToObject<Dictionary<string, object>> (rstJson);

		GSPResult ret = null;
		followees = null;

		try {
			ret = new GSPResult( (Dictionary<string, object>)(root["result"]) );

			if(ret.isSuccess() && root.ContainsKey("followees")){
				// Each element must be a dictionary, which is passed as is to the GSPPlayer
				// constructor. A wrong type throws, and the catch reports an internal error.
				object[] playersAttribute = (object[]) root["followees"];

				followees = new GSPPlayer[playersAttribute.GetLength(0)];

				for(int i=0; i< playersAttribute.GetLength(0); ++i){
					followees[i] = new GSPPlayer((Dictionary<string, object>)playersAttribute[i]);
	            }
			}
		}
		catch(Exception e){
			GSPDebug.Log("Exception : " + e);
			ret = new GSPResult(GSPResultCode.GSP_RESULT_INTERNAL_ERROR, e.ToString());
		}

		GSPDebug.Leave("GSPFollowership::getFollowees - " + ret);

		return ret;
    }

    public static void getFollowees(Action<GSPResult, GSPPlayer[]> action)
    {
		GSPDebug.Enter("GSPFollowership::getFollowees<async>");
		// GSPDebug.Leave below runs right after the hand-off to RunAsync, so it marks dispatch,
		// not completion.
		NZAsyncManager.Instance.RunAsync( delegate() {

			GSPPlayer[] followees = null;
			GSPResult result = getFollowees(out followees);

			NZAsyncManager.Instance.QueueOnMainThread( delegate() {
				GSPDebug.Callback("GSPFollowership::getFollowees<async> - " + result);
				action(result, followees);
			});

				});

		GSPDebug.Leave("GSPFollowership::getFollowees<async>");
    }

    
    /// <summary>
    /// Same flow as getFollowees, but it reads the "recommendees" array instead.
    /// </summary>
    public static GSPResult getRecommendees(out GSPPlayer[] recommendees)
    {
		GSPDebug.Enter("GSPFollowership::getRecommendees");

		Dictionary<string, object> request = new Dictionary<string, object> {
			{"uri", "GSP://social.getRecommendees"},
		};

		string rstJson = GSPJsonBinder.SynchronousRequest(GSPJsonParser.ObjectToJson(request));
		Dictionary<string, object> root = GSPJsonParser.JsonToObject<Dictionary<string, object>> (rstJson);

		GSPResult ret = null;
		recommendees = null;

		try {
			ret = new GSPResult( (Dictionary<string, object>)(root["result"]) );

			// For example, a successful reply whose "recommendees" holds two objects gives a
			// two-element GSPPlayer array in reply order.
			if(ret.isSuccess() && root.ContainsKey("recommendees")){
				object[] playersAttribute = (object[]) root["recommendees"];

				recommendees = new GSPPlayer[playersAttribute.GetLength(0)];

				for(int i=0; i< playersAttribute.GetLength(0); ++i){
					recommendees[i] = new GSPPlayer((Dictionary<string, object>)playersAttribute[i]);
	            }
			}
		}
		catch(Exception e){
			GSPDebug.Log("Exception : " + e);
			ret = new GSPResult(GSPResultCode.GSP_RESULT_INTERNAL_ERROR, e.ToString());
		}

		GSPDebug.Leave("GSPFollowership::getRecommendees - " + ret);

		return ret;
    }

    public static void getRecommendees(Action<GSPResult, GSPPlayer[]> action)
    {
		GSPDebug.Enter("GSPFollowership::getRecommendees<async>");
		NZAsyncManager.Instance.RunAsync( delegate() {

			GSPPlayer[] recommendees = null;
			GSPResult result = getRecommendees(out recommendees);

			NZAsyncManager.Instance.QueueOnMainThread( delegate() {
				GSPDebug.Callback("GSPFollowership::getRecommendees<async> - " + result);
				action(result, recommendees);
			});

				});

		GSPDebug.Leave("GSPFollowership::getRecommendees<async>");
    }
    
    /// <summary>
    /// Sends playerId as params.playerId and returns only the parsed result.
    /// </summary>
    public static GSPResult follow(string playerId)
    {
		GSPDebug.Enter("GSPFollowership::follow");

		Dictionary<string, object> request = new Dictionary<string, object> {
            {"uri", "GSP://social.follow"},            
            {"params", new Dictionary<string, object> {

                {"playerId"  , playerId    },

            }},
        };
        
        string rstJson = GSPJsonBinder.SynchronousRequest(GSPJsonParser.ObjectToJson(request));
        Dictionary<string, object> root = GSPJsonParser.JsonToObject<Dictionary<string, object>> (rstJson);

		GSPResult ret = null;

		// A reply without a "result" object, or an unparsable reply that leaves root null, throws
		// here and is reported as an internal error.
		try {
			ret = new GSPResult( (Dictionary<string, object>)(root["result"]) );
		}
		catch(Exception e){
			GSPDebug.Log("Exception : " + e);
			ret = new GSPResult(GSPResultCode.GSP_RESULT_INTERNAL_ERROR, e.ToString());
		}

		GSPDebug.Leave("GSPFollowership::follow - " + ret);

		return ret;
    }
    
    public static void follow(string playerId, Action<GSPResult> action)
    {
		GSPDebug.Enter("GSPFollowership::follow<async>");
		NZAsyncManager.Instance.RunAsync( delegate() {

			GSPResult result = follow(playerId);

			NZAsyncManager.Instance.QueueOnMainThread( delegate() {
				GSPDebug.Callback("GSPFollowership::follow<async> - " + result);
				action(result);
			});

				});

		GSPDebug.Leave("GSPFollowership::follow<async>");
    }

    public static GSPResult unfollow(string playerId)
    {
		GSPDebug.Enter("GSPFollowership::unfollow");

		Dictionary<string, object> request = new Dictionary<string, object> {
			{"uri", "GSP://social.unfollow"},            
			{"params", new Dictionary<string, object> {

				{"playerId"  , playerId    },

			}},
	};

		string rstJson = GSPJsonBinder.SynchronousRequest(GSPJsonParser.ObjectToJson(request));
		Dictionary<string, object> root = GSPJsonParser.JsonToObject<Dictionary<string, object>> (rstJson);

		GSPResult ret = null;

		try {
			ret = new GSPResult( (Dictionary<string, object>)(root["result"]) );
		}
		catch(Exception e){
			GSPDebug.Log("Exception : " + e);
			ret = new GSPResult(GSPResultCode.GSP_RESULT_INTERNAL_ERROR, e.ToString());
		}

		GSPDebug.Leave("GSPFollowership::unfollow - " + ret);

		return ret;
    }
    
    public static void unfollow(string playerId, Action<GSPResult> action)
    {
		GSPDebug.Enter("GSPFollowership::unfollow<async>");
		// The callback receives only the GSPResult, since unfollow has no out value.
		NZAsyncManager.Instance.RunAsync( delegate() {

			GSPResult result = unfollow(playerId);

			NZAsyncManager.Instance.QueueOnMainThread( delegate() {
				GSPDebug.Callback("GSPFollowership::unfollow<async> - " + result);
				action(result);
			});

				});

		GSPDebug.Leave("GSPFollowership::unfollow<async>");
    }

    #endregion // public static interface
}

}
