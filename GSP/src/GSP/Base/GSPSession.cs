/**
 * Session module
 */

using System;
using System.Collections.Generic;

using UnityEngine;

using GSP.Internal;

using Valrinor.Base;

namespace GSP.Base
{
    public sealed class GSPSession
    {
        #region public function

        /// <summary>
        /// Passes the app id and secret, plus Unity's Application.persistentDataPath as resPath.
        /// Only the lookup and cast of the reply's result entry sit inside the try, so a missing or
        /// mistyped result becomes INTERNAL_ERROR carrying the exception text.
        /// </summary>
        public static GSPResult initialize(string appId, string appSecret)
        {
            GSPDebug.Enter("GSPSession::initialize");

            // prepare json
            Dictionary<string, object> dicForJson =
            new Dictionary<string, object>()
            {
                { "uri", "GSP://initialize" },
                {
                    "params", new Dictionary<string, object>()
                    {
                        { "appId", appId },
                        { "appSecret", appSecret },
                        { "resPath", Application.persistentDataPath }
                    }
                }
            };

            // call native function
            string result = GSPJsonBinder.SynchronousRequest(GSPJsonParser.ObjectToJson(dicForJson));
            // Parsing happens before the try, so an exception from SynchronousRequest or
            // JsonToObject reaches the caller instead of becoming INTERNAL_ERROR; the same holds
            // in every method below.
            Dictionary<string, object> dicFromJson = GSPJsonParser.JsonToObject<Dictionary<string, object>>(result);
            GSPResult ret = null;

            try
            {
                ret = new GSPResult((Dictionary<string, object>)dicFromJson["result"]);
            }
            catch (Exception e)
            {
                GSPDebug.Log("Exception : " + e);
                ret = new GSPResult(GSPResultCode.GSP_RESULT_INTERNAL_ERROR, e.ToString());
            }

            GSPDebug.Leave("GSPSession::initialize - " + ret);
            return ret;
        }

        /// <summary>
        /// Same request shape as initialize but with no params, and the reply is handled the same
        /// way.
        /// </summary>
        public static GSPResult uninitialize()
        {
            GSPDebug.Enter("GSPSession::uninitialize");

            // prepare json
            Dictionary<string, object> dicForJson =
            new Dictionary<string, object>()
            {
                { "uri", "GSP://uninitialize" }
            };

            // call native function
            string result = GSPJsonBinder.SynchronousRequest(GSPJsonParser.ObjectToJson(dicForJson));
            Dictionary<string, object> dicFromJson = GSPJsonParser.JsonToObject<Dictionary<string, object>>(result);
            GSPResult ret = null;

            try
            {
                ret = new GSPResult((Dictionary<string, object>)dicFromJson["result"]);
            }
            catch (Exception e)
            {
                GSPDebug.Log("Exception : " + e);
                ret = new GSPResult(GSPResultCode.GSP_RESULT_INTERNAL_ERROR, e.ToString());
            }

            GSPDebug.Leave("GSPSession::uninitialize - " + ret);
            return ret;
        }

        /// <summary>
        /// Blocks until the native reply arrives; the callback overload instead runs this through
        /// NZAsyncManager.RunAsync.
        /// </summary>
        public static GSPResult checkIn()
        {
            GSPDebug.Enter("GSPSession::checkIn");

            // prepare json
            Dictionary<string, object> dicForJson =
            new Dictionary<string, object>()
            {
                { "uri", "GSP://session.checkIn" }
            };

            // call native function
            string result = GSPJsonBinder.SynchronousRequest(GSPJsonParser.ObjectToJson(dicForJson));
            Dictionary<string, object> dicFromJson = GSPJsonParser.JsonToObject<Dictionary<string, object>>(result);
            GSPResult ret = null;

            try
            {
                ret = new GSPResult((Dictionary<string, object>)dicFromJson["result"]);
            }
            catch (Exception e)
            {
                GSPDebug.Log("Exception : " + e);
                ret = new GSPResult(GSPResultCode.GSP_RESULT_INTERNAL_ERROR, e.ToString());
            }

            GSPDebug.Leave("GSPSession::checkIn - " + ret);
            return ret;
        }

        /**
         * 로그인 요청(비동기 버전)
		 * 단기 체크인을 진행합니다.
         */
        public static void checkIn(Action<GSPResult> action)
        {
            // Returns as soon as the work is scheduled; action later receives the GSPResult from
            // the synchronous checkIn, queued through QueueOnMainThread.
            GSPDebug.Enter("GSPSession::checkIn<async>");
            NZSingletonGO<NZAsyncManager>.Instance.RunAsync(delegate {
                GSPResult result = checkIn();

                NZSingletonGO<NZAsyncManager>.Instance.QueueOnMainThread(delegate {
                    GSPDebug.Callback("GSPSession::checkIn<async> - " + result);
                    action(result);
                });
            });
            GSPDebug.Leave("GSPSession::checkIn<async>");
        }

        /// <summary>
        /// Returns only the token string; the GSPResult is logged and then dropped. The value is
        /// null when the call fails or the reply has no authToken, and an empty string when reading
        /// the reply throws, so callers must check for both.
        /// </summary>
        public static string getAuthToken()
        {
            GSPDebug.Enter("GSPSession::getAuthToken");

            // prepare json
            Dictionary<string, object> dicForJson =
            new Dictionary<string, object>()
            {
                { "uri", "GSP://session.getAuthToken" }
            };

            // call native function
            string result = GSPJsonBinder.SynchronousRequest(GSPJsonParser.ObjectToJson(dicForJson));
            Dictionary<string, object> dicFromJson = GSPJsonParser.JsonToObject<Dictionary<string, object>>(result);
            GSPResult ret = null;
            string authToken = null;

            try
            {
                ret = new GSPResult((Dictionary<string, object>)dicFromJson["result"]);

                // Success alone is not enough: a successful reply without the key still leaves
                // authToken null.
                if (ret.isSuccess() && dicFromJson.ContainsKey("authToken"))
                {
                    authToken = (string)dicFromJson["authToken"];
                }
            }
            catch (Exception e)
            {
                GSPDebug.Log("Exception : " + e);
                ret = new GSPResult(GSPResultCode.GSP_RESULT_INTERNAL_ERROR, e.ToString());
                authToken = "";
            }

            GSPDebug.Leave("GSPSession::getAuthToken" + ret);
            return authToken;
        }

        #endregion
    }
}
