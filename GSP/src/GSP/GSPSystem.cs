/**
 * System module
 */

using System;
using System.Collections.Generic;

using GSP.Internal;

using Valrinor.Base;


namespace GSP
{
    public sealed class GSPSystem
    {
        #region enums

        /// <summary>
        /// setDebugLevel sends these numbers to native code as (int)level, so the values are part
        /// of that exchange; no member has the value 2.
        /// </summary>
        public enum GSPDebugLevel
        {
            GSP_DEBUG_LEVEL_VERBOSE = 0,
            GSP_DEBUG_LEVEL_DEBUG = 1,
            GSP_DEBUG_LEVEL_ERROR = 3,
            GSP_DEBUG_LEVEL_NONE = 4
        }

		/// <summary>
		/// getServerType casts the reply's value to this enum, and it returns UNKNOWN when the call
		/// fails or the key is missing.
		/// </summary>
		public enum GSPServerType
		{
            GSP_SERVER_TYPE_LIVE = 0,
            GSP_SERVER_TYPE_TEST = 1,
            GSP_SERVER_TYPE_DEV = 2,
            GSP_SERVER_TYPE_UNKNOWN = 3
        }

        #endregion


        #region public function

        /// <summary>
        /// Sets the managed GSPDebug level first, then forwards the same level to native code as an
        /// int. The native reply is read into a GSPResult but not returned, so its outcome appears
        /// only in the Leave log.
        /// </summary>
        public static void setDebugLevel(GSPDebugLevel level)
        {
            GSPDebug.Enter("GSPSystem::setDebugLevel");
            // The managed level is updated even if the native request below fails or throws.
            GSPDebug.debugLevel = level;
            
			// prepare json
			Dictionary<string, object> dicForJson =
			new Dictionary<string, object>()
			{
				{ "uri", "GSP://system.setDebugLevel" }, 
				{
					"params", new Dictionary<string, object>()
    				{
    					{ "level", (int)level }
    				}
				}
			};
		
			// call native function
			string result = GSPJsonBinder.SynchronousRequest(GSPJsonParser.ObjectToJson(dicForJson));
			Dictionary<string ,object> dicFromJson = GSPJsonParser.JsonToObject<Dictionary<string, object>>(result);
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

            GSPDebug.Leave("GSPSystem::setDebugMode" + ret);
        }

        public static double getTime()
        {
            GSPDebug.Enter("GSPSystem::getTime");

            // prepare json
            Dictionary<string, object> dicForJson =
            new Dictionary<string, object>()
            {
                { "uri", "GSP://system.getTime" }
            };

            // call native function
            string result = GSPJsonBinder.SynchronousRequest(GSPJsonParser.ObjectToJson(dicForJson));
            Dictionary<string, object> dicFromJson = GSPJsonParser.JsonToObject<Dictionary<string, object>>(result);
            GSPResult ret = null;
            double time = 0;

            try
            {
                ret = new GSPResult((Dictionary<string, object>)dicFromJson["result"]);

                // A non-success result leaves time at 0 even when the reply carries a value.
                if (ret.isSuccess() && dicFromJson.ContainsKey("time"))
                {
                    time = System.Convert.ToDouble(dicFromJson["time"]);
                }
            }
            catch (Exception e)
            {
                GSPDebug.Log("Exception : " + e);
                ret = new GSPResult(GSPResultCode.GSP_RESULT_INTERNAL_ERROR, e.ToString());
            }

            GSPDebug.Leave("GSPSystem::getTime" + ret + ", " + time);
            return time;
        }

        /// <summary>
        /// Returns null when the call fails or the key is missing, and an empty string when reading
        /// the reply throws. getCountry, getLanguage and getSDKVersion follow the same pattern with
        /// their own keys.
        /// </summary>
        internal static string getAppId()
        {
            GSPDebug.Enter("GSPSystem::getAppId");

            // prepare json
            Dictionary<string, object> dicForJson =
            new Dictionary<string, object>()
            {
                { "uri", "GSP://system.getAppId" }
            };

            // call native function
            string result = GSPJsonBinder.SynchronousRequest(GSPJsonParser.ObjectToJson(dicForJson));
            Dictionary<string, object> dicFromJson = GSPJsonParser.JsonToObject<Dictionary<string, object>>(result);
            GSPResult ret = null;
            string appId = null;

            try
            {
                ret = new GSPResult((Dictionary<string, object>)dicFromJson["result"]);

                if (ret.isSuccess() && dicFromJson.ContainsKey("appId"))
                {
                    appId = (string)dicFromJson["appId"];
                }
            }
            catch (Exception e)
            {
                GSPDebug.Log("Exception : " + e);
                ret = new GSPResult(GSPResultCode.GSP_RESULT_INTERNAL_ERROR, e.ToString());
				// The exception path returns an empty string instead of null, which lets a caller
				// tell it apart from a plain failure.
				appId = "";
            }

            GSPDebug.Leave("GSPSystem::getAppId" + ret + ", " + appId);
            return appId;
        }

		public static string getCountry()
		{
			GSPDebug.Enter("GSPSystem::getCountry");
			
			// prepare json
			Dictionary<string, object> dicForJson =
			new Dictionary<string, object>()
			{
				{ "uri", "GSP://system.getCountry" }
			};
			
			// call native function
			string result = GSPJsonBinder.SynchronousRequest(GSPJsonParser.ObjectToJson(dicForJson));
			Dictionary<string, object> dicFromJson = GSPJsonParser.JsonToObject<Dictionary<string, object>>(result);
			GSPResult ret = null;
			string country = null;
			
			try
			{
				ret = new GSPResult((Dictionary<string, object>)dicFromJson["result"]);
				
				if (ret.isSuccess() && dicFromJson.ContainsKey("country"))
				{
					country = (string)dicFromJson["country"];
				}
			}
			catch (Exception e)
			{
				GSPDebug.Log("Exception : " + e);
				ret = new GSPResult(GSPResultCode.GSP_RESULT_INTERNAL_ERROR, e.ToString());
				country = "";
			}
			
			GSPDebug.Leave("GSPSystem::getCountry" + ret + ", " + country);
			return country;
		}

		public static string getLanguage()
		{
			GSPDebug.Enter("GSPSystem::getLanguage");
			
			// prepare json
			Dictionary<string, object> dicForJson =
			new Dictionary<string, object>()
			{
				{ "uri", "GSP://system.getLanguage" }
			};
			
			// call native function
			string result = GSPJsonBinder.SynchronousRequest(GSPJsonParser.ObjectToJson(dicForJson));
			Dictionary<string, object> dicFromJson = GSPJsonParser.JsonToObject<Dictionary<string, object>>(result);
			GSPResult ret = null;
			string language = null;
			
			try
			{
				ret = new GSPResult((Dictionary<string, object>)dicFromJson["result"]);

                if (ret.isSuccess() && dicFromJson.ContainsKey("language"))
				{
					language = (string)dicFromJson["language"];
				}
			}
			catch (Exception e)
			{
				GSPDebug.Log("Exception : " + e);
				ret = new GSPResult(GSPResultCode.GSP_RESULT_INTERNAL_ERROR, e.ToString());
				language = "";
			}
			
			GSPDebug.Leave("GSPSystem::getLanguage" + ret + ", " + language);
			return language;
		}

        /**
		 * get a version of sdk
         */
		public static string getSDKVersion()
		{
			GSPDebug.Enter("GSPSystem::getSDKVersion");
			
			// prepare json
			Dictionary<string, object> dicForJson =
				new Dictionary<string, object>()
			{
				{ "uri", "GSP://system.getSDKVersion" }
			};
			
			// call native function
			string result = GSPJsonBinder.SynchronousRequest(GSPJsonParser.ObjectToJson(dicForJson));
			Dictionary<string, object> dicFromJson = GSPJsonParser.JsonToObject<Dictionary<string, object>>(result);
			GSPResult ret = null;
			string sdkVersion = null;
			
			try
			{
				ret = new GSPResult((Dictionary<string, object>)dicFromJson["result"]);
				
				if (ret.isSuccess() && dicFromJson.ContainsKey("sdkVersion"))
				{
					sdkVersion = (string)dicFromJson["sdkVersion"];
				}
			}
			catch (Exception e)
			{
				GSPDebug.Log("Exception : " + e);
				ret = new GSPResult(GSPResultCode.GSP_RESULT_INTERNAL_ERROR, e.ToString());
				sdkVersion = "";
			}
			
			GSPDebug.Leave("GSPSystem::getSDKVersion" + ret + ", " + sdkVersion);
			return sdkVersion;
		}

		public static GSPServerType getServerType()
		{
			GSPDebug.Enter("GSPSystem::getLanguage");
			
			// prepare json
			Dictionary<string, object> dicForJson =
				new Dictionary<string, object>()
			{
				{ "uri", "GSP://system.getServerType" }
			};
			
			// call native function
			string result = GSPJsonBinder.SynchronousRequest(GSPJsonParser.ObjectToJson(dicForJson));
			Dictionary<string, object> dicFromJson = GSPJsonParser.JsonToObject<Dictionary<string, object>>(result);
			GSPResult ret = null;
			// UNKNOWN is both the fallback and a real enum value, so callers cannot tell a failed
			// call from a reply that reports UNKNOWN.
			GSPServerType serverType = GSPServerType.GSP_SERVER_TYPE_UNKNOWN;
			
			try
			{
				ret = new GSPResult((Dictionary<string, object>)dicFromJson["result"]);

                // The unboxing cast succeeds only if the boxed value is an int or this enum; any
                // other boxed type throws, is caught, and the method still returns UNKNOWN.
                if (ret.isSuccess() && dicFromJson.ContainsKey("serverType"))
				{
					serverType = (GSPServerType)dicFromJson["serverType"];
				}
			}
			catch (Exception e)
			{
				GSPDebug.Log("Exception : " + e);
				ret = new GSPResult(GSPResultCode.GSP_RESULT_INTERNAL_ERROR, e.ToString());
			}
			
			GSPDebug.Leave("GSPSystem::getLanguage" + ret + ", " + serverType);
			return serverType;
		}

		/// <summary>
		/// Asks native code for text input seeded with defaultText and waits for the reply. text is
		/// the reply's text on success, null when the call fails or omits it, and an empty string
		/// when reading the reply throws. Every path inside the try and catch assigns it, as an out
		/// parameter requires.
		/// </summary>
		public static GSPResult requestTextWithKeyboard(string defaultText, out string text)
		{
			GSPDebug.Enter("GSPSystem::requestTextWithKeyboard", defaultText);
			
			// prepare json
			Dictionary<string, object> dicForJson =
			new Dictionary<string, object>()
			{
				{ "uri", "GSP://system.requestTextWithKeyboard" },
				{
					"params", new Dictionary<string, object>()
    				{
    					{ "defaultText", defaultText }
    				}
				}
			};
			
			// call native function
			string result = GSPJsonBinder.SynchronousRequest(GSPJsonParser.ObjectToJson(dicForJson));
			Dictionary<string, object> dicFromJson = GSPJsonParser.JsonToObject<Dictionary<string, object>>(result);
			GSPResult ret = null;
			
			try
			{
				ret = new GSPResult((Dictionary<string, object>)dicFromJson["result"]);
				
				if (ret.isSuccess() && dicFromJson.ContainsKey("text"))
				{
					text = (string)dicFromJson["text"];
				}
				else
				{
					text = null;
				}
			}
			catch (Exception e)
			{
				GSPDebug.Log("Exception : " + e);
				ret = new GSPResult(GSPResultCode.GSP_RESULT_INTERNAL_ERROR, e.ToString());
				text = "";
			}
			
			GSPDebug.Leave("GSPSystem::requestTextWithKeyboard - " + ret);
			return ret;
		}
		
		/// <summary>
		/// Wraps the blocking overload in a RunAsync delegate, so this call returns right after
		/// scheduling. action gets both the result and the text, queued through QueueOnMainThread.
		/// </summary>
		public static void requestTextWithKeyboard(string defaultText, Action<GSPResult, string> action)
		{
			GSPDebug.Enter("GSPSystem::requestTextWithKeyboard<async>", defaultText);

			NZSingletonGO<NZAsyncManager>.Instance.RunAsync(delegate
			{
				// This local is captured by the inner delegate, so the queued callback sees the
				// value the synchronous call assigned.
				string text;
				GSPResult result = requestTextWithKeyboard(defaultText, out text);
				
				NZSingletonGO<NZAsyncManager>.Instance.QueueOnMainThread(delegate {
					GSPDebug.Callback("GSPSystem::requestTextWithKeyboard<async> - " + result);
					action(result, text);
				});
			});

			GSPDebug.Leave("GSPSystem::requestTextWithKeyboard<async>");
		}

        #endregion
    }
}
