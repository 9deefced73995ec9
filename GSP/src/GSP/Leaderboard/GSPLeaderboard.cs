using System;
using System.Collections.Generic;
using GSP.Internal;
using Valrinor.Base;

namespace GSP.Leaderboard
{
    public sealed class GSPLeaderboard : GSPObject
    {
        // constant player scopes
        public const string GSP_LEADERBOARD_PLAYER_SCOPE_ALL            = ""; // unfiltered
        /// <summary>
        /// These strings go unchanged into the "playerScope" parameter of getLeaderboard; that
        /// parameter is a plain string, so callers are not restricted to these values.
        /// </summary>
        public const string GSP_LEADERBOARD_PLAYER_SCOPE_COUNTRY_ETC    = "zz";
        public const string GSP_LEADERBOARD_PLAYER_SCOPE_COUNTRY_KR     = "kr";
        public const string GSP_LEADERBOARD_PLAYER_SCOPE_COUNTRY_US     = "us";
        public const string GSP_LEADERBOARD_PLAYER_SCOPE_COUNTRY_AU     = "au";
        public const string GSP_LEADERBOARD_PLAYER_SCOPE_COUNTRY_CA     = "ca";
        public const string GSP_LEADERBOARD_PLAYER_SCOPE_COUNTRY_DE     = "de";
        public const string GSP_LEADERBOARD_PLAYER_SCOPE_COUNTRY_ES     = "es";
        public const string GSP_LEADERBOARD_PLAYER_SCOPE_COUNTRY_FR     = "fr";
        public const string GSP_LEADERBOARD_PLAYER_SCOPE_COUNTRY_GB     = "gb";
        public const string GSP_LEADERBOARD_PLAYER_SCOPE_COUNTRY_IT     = "it";

        // Attributes' keys
        private const string keyForScoreCode    = "scoreCode";
        /// <summary>
        /// Each key names an attribute read by the getters below; scoreCode, playerScope and
        /// timeScope are also the parameter names in getLeaderboard's request.
        /// </summary>
        private const string keyForName         = "name";
        private const string keyForResetTime    = "resetTime";
        private const string keyForPlayerScope  = "playerScope";
        private const string keyForTimeScope    = "timeScope";

        // attributes getter
        public string       scoreCode           { get { return (string) getAttribute(keyForScoreCode); } }
        public string       name                { get { return (string) getAttribute(keyForName); } }
        /// <summary>
        /// The stored value is in milliseconds; this gives seconds, fractions kept: 1999 ms gives 1.999.
        /// </summary>
        public double       resetTime           { get { return Convert.ToInt64(getAttribute(keyForResetTime))/1000.0; } }
        public string       playerScope         { get { return (string) getAttribute(keyForPlayerScope); } }
        /// <summary>
        /// An unboxing cast with no try: it succeeds only when the stored object is a boxed int or
        /// this enum, and throws InvalidCastException for any other numeric type, such as a boxed
        /// long.
        /// </summary>
        public GSPLeaderboardTimeScope timeScope { get { return (GSPLeaderboardTimeScope) getAttribute(keyForTimeScope); } }

        // TimeScope defines period of reports
        public enum GSPLeaderboardTimeScope
        {
            /// <summary>
            /// Members are sent as their int values, so DAILY is 0 and ALLTIME is 3; reordering or
            /// inserting members changes the numbers sent.
            /// </summary>
            GSP_LEADERBOARD_TIME_SCOPE_DAILY = 0,
            GSP_LEADERBOARD_TIME_SCOPE_WEEKLY,
            GSP_LEADERBOARD_TIME_SCOPE_MONTHLY,
            GSP_LEADERBOARD_TIME_SCOPE_ALLTIME
        };

        // Constructors
        public GSPLeaderboard()
        {
        }
        /// <summary>
        /// Used by getLeaderboard to wrap the reply's "leaderboard" dictionary.
        /// </summary>
        public GSPLeaderboard(Dictionary<string, object> dic) : base(dic)
        {
        }

        // public API

        /*
         * Get #GSPLeaderboard with score code and time scope
         *
         * Parameters:
         *     scoreCode          [in]
         *     timeScope 	      [in]
         *     playerScope        [in]
         *     leaderboard        [out]
         */ 
        public static GSPResult getLeaderboard(string scoreCode, GSPLeaderboardTimeScope timeScope, string playerScope, out GSPLeaderboard leaderboard)
        {
            // timeScope is sent as its int value; e.g. GSP_LEADERBOARD_TIME_SCOPE_WEEKLY is sent
            // as 1.
            GSPDebug.Enter("GSPLeaderboard::getLeaderboard");

            // make json
            Dictionary<string, object> json = new Dictionary<string, object>()
            {
                {"uri"          , "GSP://leaderboard.getLeaderboard"},
                {"params"       , new Dictionary<string, object>()
                    {
                        {keyForScoreCode  , scoreCode},
                        {keyForTimeScope  , (int)timeScope},
                        {keyForPlayerScope, playerScope}
                    }
                }
            };
            
            // synchronous request
            string reply = GSPJsonBinder.SynchronousRequest(GSPJsonParser.ObjectToJson(json));

            // parse reply
            Dictionary<string, object> dic = GSPJsonParser.JsonToObject<Dictionary<string, object>>(reply);

            // leaderboard stays null unless the reply succeeds and has "leaderboard"; unlike the
            // player lookups, an exception also leaves it null.
            GSPResult           result      = null;
            leaderboard    = null;
            try 
            {
				result = new GSPResult((Dictionary<string, object>)dic["result"]);
                if (result.isSuccess() && dic.ContainsKey("leaderboard"))
                {
                    leaderboard = new GSPLeaderboard((Dictionary<string, object>)dic["leaderboard"]);
                }
            }
            catch (Exception e)
            {
                GSPDebug.Log("Exception : " + e);
                // No out value needs resetting here, because the assignment to leaderboard is the
                // last statement in the try.
                result = new GSPResult(GSPResultCode.GSP_RESULT_INTERNAL_ERROR, e.ToString());
            }

            GSPDebug.Leave("GSPLeaderboard::getLeaderboard - " + result);
            return result;
        }

        /*
         * Asynchronous version of getLeaderboard
         *
         * See getLeaderboard
         *
         * Parameters:
         *     scoreCode          [in]
         *     timeScope 	      [in]
         *     playerScope        [in]
         *     action             [in]
         */ 
        public static void getLeaderboard(string scoreCode, GSPLeaderboardTimeScope timeScope, string playerScope
            , System.Action<GSPResult, GSPLeaderboard> action)
        {
            GSPDebug.Enter("GSPLeaderboard::getLeaderboard<async>");
            // All three arguments are captured by the closure; action is checked for null before
            // it is invoked, so passing null still sends the request.
            NZSingletonGO<NZAsyncManager>.Instance.RunAsync(() =>
                {
                    GSPLeaderboard leaderboard;
                    GSPResult result = getLeaderboard(scoreCode, timeScope, playerScope, out leaderboard);

                    NZSingletonGO<NZAsyncManager>.Instance.QueueOnMainThread(() =>
                        {
                            GSPDebug.Callback("GSPLeaderboard::getLeaderboard<async> - " + result);
                            if(action != null)
                            {
                                action(result, leaderboard);
                            }
                        }
                        );
                });

            GSPDebug.Leave("GSPLeaderboard::getLeaderboards<async>");
        }

        /*
         * Get ranked scores
         *
         * Parameters:
         * 	   begin        [in] Index of the score that starts the range
         * 	   count        [in] The number of scores to return
         * 	   scores       [out] The array of scores
         */ 
        public GSPResult getRankedScores(int begin, int count, out GSPScore[] scores)
        {
            // begin and count are sent as given, with no range check in this method.
            GSPDebug.Enter("GSPLeaderboard::getRankedScores");

            // make json
            Dictionary<string, object> json = new Dictionary<string, object>()
            {
                {"uri"          , "GSP://leaderboard.getRankedScores"},
                {"params"       , new Dictionary<string, object>()
                    {
                        {"leaderboard", m_dic},
                        {"begin", begin},
                        {"count", count}
                    }
                }
            };
            
            // synchronous request
            string reply = GSPJsonBinder.SynchronousRequest(GSPJsonParser.ObjectToJson(json));

            // parse reply
            Dictionary<string, object> dic = GSPJsonParser.JsonToObject<Dictionary<string, object>>(reply);

            // scores starts null; a non-success result or a reply without "scores" returns null,
            // while an empty "scores" array returns a zero-length array.
            GSPResult result        = null;
            scores                  = null;
            try 
            {
                result = new GSPResult((Dictionary<string, object>)dic["result"]);
                if (result.isSuccess() && dic.ContainsKey("scores"))
                {
                   // The cast needs the parsed value to be an object[]; any other collection type
                   // throws and becomes GSP_RESULT_INTERNAL_ERROR.
                   object[] jsonArray = (object[])dic["scores"];
                   // GetLength(0) of this one-dimensional array is its length; e.g. three entries
                   // give scores[0] to scores[2], each built in order from its dictionary.
                   scores  = new GSPScore[jsonArray.GetLength(0)];
                   for (int idx = 0; idx < jsonArray.GetLength(0); ++idx)
                   {
                       scores[idx] = new GSPScore((Dictionary<string, object>)jsonArray[idx]);
                   }
                }
            }
            catch (Exception e)
            {
                GSPDebug.Log("Exception : " + e);
                // scores is not reset in this catch, so a cast failure inside the loop leaves the
                // allocated array with its remaining entries null.
                result = new GSPResult(GSPResultCode.GSP_RESULT_INTERNAL_ERROR, e.ToString());
            }

            GSPDebug.Leave("GSPLeaderboard::getScores - " + result);
            return result;
        }

        /*
         * Asynchronous version of getRankedScores
         *
         * See getRankedScores
         *
         * Parameters:
         *     begin        [in]
         *     count        [in]
         *     action       [in]
         */ 
        public void getRankedScores(int begin, int count, System.Action<GSPResult, GSPScore[]> action)
        {
            GSPDebug.Enter("GSPLeaderboard::getRankedScores<async>");
            // The blocking getRankedScores runs inside the RunAsync delegate, so this instance's
            // dictionary is read when the delegate runs, not when this method is called.
            NZSingletonGO<NZAsyncManager>.Instance.RunAsync(() =>
                {
                    GSPScore[] scores;
                    GSPResult result = getRankedScores(begin, count, out scores);

                    NZSingletonGO<NZAsyncManager>.Instance.QueueOnMainThread(() =>
                        {
                            GSPDebug.Callback("GSPLeaderboard::getRankedScores<async> - " + result);
                            if(action != null)
                            {
                                action(result, scores);
                            }
                        }
                        );
                });

            GSPDebug.Leave("GSPLeaderboard::getRankedScores<async>");
        }

        /*
         * Get local player's score
         *
         * Parameters:
         *     localPlayerScore        [out] localPlayer's score
         *     leaderboardSize         [out] The total number of scores of the current leaderboard
         */ 
        public GSPResult getLocalPlayerScore(out GSPScore localPlayerScore, out int leaderboardSize)
        {
            // Only this leaderboard's dictionary is sent; the request carries no player parameter.
            GSPDebug.Enter("GSPLeaderboard::getLocalPlayerScore");

            // make json
            Dictionary<string, object> json = new Dictionary<string, object>()
            {
                {"uri"          , "GSP://leaderboard.getLocalPlayerScore"},
                {"params"       , new Dictionary<string, object>()
                    {
                        {"leaderboard", m_dic}
                    }
                }
            };
            
            // synchronous request
            string reply = GSPJsonBinder.SynchronousRequest(GSPJsonParser.ObjectToJson(json));

            // parse reply
            Dictionary<string, object> dic = GSPJsonParser.JsonToObject<Dictionary<string, object>>(reply);

            // Both outputs start empty, a null score and a size of 0, which is what callers
            // receive for a non-success result or missing keys.
            GSPResult result            = null;
            localPlayerScore            = null;
			leaderboardSize				= 0;
            try 
            {
                result = new GSPResult((Dictionary<string, object>)dic["result"]);
                // The two keys are read independently, so a success reply can yield a score with
                // size 0, or a size with a null score.
                if (result.isSuccess())
                {
                    if (dic.ContainsKey("localPlayerScore"))
                    {
                        localPlayerScore = new GSPScore((Dictionary<string, object>)dic["localPlayerScore"]);
                    }
					if (dic.ContainsKey("leaderboardSize"))
					{
						// Unboxing to int succeeds only for a boxed int; a boxed long or double
						// throws, which turns the whole call into an internal error even if
						// localPlayerScore was already set.
						leaderboardSize = (int)dic["leaderboardSize"];
					}
                }
            }
            catch (Exception e)
            {
                GSPDebug.Log("Exception : " + e);
                result = new GSPResult(GSPResultCode.GSP_RESULT_INTERNAL_ERROR, e.ToString());
            }

            GSPDebug.Leave("GSPLeaderboard::getLocalPlayerScore - " + result);
            return result;
        }

        /*
         * Asynchronous version of getLocalPlayerScore
         *
         * See getLocalPlayerScore
         *
         * Parameters:
         *     action                  [in] receives the result, localPlayer's score and the leaderboard size
         */ 
        public void getLocalPlayerScore(System.Action<GSPResult, GSPScore, int> action)
        {
            GSPDebug.Enter("GSPLeaderboard::getLocalPlayerScore<async>");
            // action receives three values: the result, the score (null when absent) and the size
            // (0 when absent); it is skipped if null.
            NZSingletonGO<NZAsyncManager>.Instance.RunAsync(() =>
                {
                    GSPScore localPlayerScore;
                    int leaderboardSize = 0;
					GSPResult result = getLocalPlayerScore(out localPlayerScore, out leaderboardSize);

                    NZSingletonGO<NZAsyncManager>.Instance.QueueOnMainThread(() =>
                        {
                            GSPDebug.Callback("GSPLeaderboard::getLocalPlayerScore<async> - " + result);
                            if(action != null)
                            {
                                action(result, localPlayerScore, leaderboardSize);
                            }
                        }
                        );
                });

            GSPDebug.Leave("GSPLeaderboard::getLocalPlayerScore<async>");
        }

        /*
         * Report a score
         *
         * Parameters:
         *     scoreCode       [in]
         *     valueOfScore    [in]
         */ 
        public static GSPResult reportScore(string scoreCode, long valueOfScore)
        {
            // Static, so no leaderboard instance is needed; the request carries only scoreCode and
            // valueOfScore.
            GSPDebug.Enter("GSPLeaderboard::reportScore");

            // make json
            Dictionary<string, object> json = new Dictionary<string, object>()
            {
                {"uri"          , "GSP://leaderboard.reportScore"},
                {"params"       , new Dictionary<string, object>()
                    {
                        {keyForScoreCode, scoreCode},
                        {"valueOfScore", valueOfScore}
                    }
                }
            };
            
            // synchronous request
            string reply = GSPJsonBinder.SynchronousRequest(GSPJsonParser.ObjectToJson(json));

            // parse reply
            Dictionary<string, object> dic = GSPJsonParser.JsonToObject<Dictionary<string, object>>(reply);

            // Only "result" is read from the reply; a missing key or a value that is not a
            // dictionary becomes GSP_RESULT_INTERNAL_ERROR.
            GSPResult result    = null;
            try 
            {
                result = new GSPResult((Dictionary<string, object>)dic["result"]);
            }
            catch (Exception e)
            {
                GSPDebug.Log("Exception : " + e);
                result = new GSPResult(GSPResultCode.GSP_RESULT_INTERNAL_ERROR, e.ToString());
            }

            GSPDebug.Leave("GSPLeaderboard::reportScore - " + result);
            return result;
        }

        /*
         * Asynchronouse version of reportScore
         *
         * See reportScore
         *
         * Parameters:
         *     scoreCode       [in]
         *     valueOfScore    [in]
         *     action          [in]
         */ 
        public static void reportScore(string scoreCode, long valueOfScore, System.Action<GSPResult> action)
        {
            GSPDebug.Enter("GSPLeaderboard::reportScore<async>");
            // The blocking reportScore runs inside the RunAsync delegate; with a null action the
            // score is still sent, and the result is only passed to GSPDebug.Callback.
            NZSingletonGO<NZAsyncManager>.Instance.RunAsync(() =>
                {
                    GSPResult result = reportScore(scoreCode, valueOfScore);

                    NZSingletonGO<NZAsyncManager>.Instance.QueueOnMainThread(() =>
                        {
                            GSPDebug.Callback("GSPLeaderboard::reportScore<async> - " + result);
                            if(action != null)
                            {
                                action(result);
                            }
                        }
                        );
                });

            GSPDebug.Leave("GSPLeaderboard::reportScore<async>");
        }
    }
}
