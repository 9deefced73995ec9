using System;
using System.Collections.Generic;
using GSP.Internal;
using Valrinor.Base;

namespace GSP.Base
{
    public sealed class GSPLocalPlayer : GSPPlayer
    {
        // constant attribute for keys
        private const string keyForPrivateProperty  = "privateProperty";

        // constructors
        private GSPLocalPlayer()
        {
        }
        /// <summary>
        /// Wraps a reply's "localPlayer" dictionary so attributes can be read through getAttribute;
        /// both constructors are private, so callers obtain instances only through getLocalPlayer.
        /// </summary>
        private GSPLocalPlayer(Dictionary<string, object> dic) : base(dic)
        {
        }

        // public API

        /*
         * Get local player
         *
         * Parameters:
         *     localPlayer      [out] GSPLocalPlayer object pointer
         *
         */ 
        public static GSPResult getLocalPlayer(out GSPLocalPlayer localPlayer)
        {
            GSPDebug.Enter("GSPLocalPlayer::getLocalPlayer");

            // make json
            Dictionary<string, object> json = new Dictionary<string, object>()
            {
                {"uri"          , "GSP://localPlayer.getLocalPlayer"}
            };
            
            // synchronous request
            string reply = GSPJsonBinder.SynchronousRequest(GSPJsonParser.ObjectToJson(json));
            
            // parse reply
            Dictionary<string, object> dic = GSPJsonParser.JsonToObject<Dictionary<string, object>>(reply);

            // localPlayer is set to null first so the out parameter is assigned on every path; a
            // non-success result, or a success reply without a "localPlayer" entry, leaves it
            // null.
            GSPResult           result       = null;
            localPlayer             = null;
            // Only the statements inside try are guarded: a missing "result" key or a failed cast
            // becomes GSP_RESULT_INTERNAL_ERROR, while an exception thrown by the request or the
            // JSON parse above reaches the caller.
            try 
            {
                result = new GSPResult((Dictionary<string, object>)dic["result"]);
                if (result.isSuccess() && dic.ContainsKey("localPlayer"))
                {
                    localPlayer = new GSPLocalPlayer((Dictionary<string, object>)dic["localPlayer"]);                    
                }
            }
            catch (Exception e)
            {
                GSPDebug.Log("Exception : " + e);
                result = new GSPResult(GSPResultCode.GSP_RESULT_INTERNAL_ERROR, e.ToString());
                // On an exception the out value is an empty GSPLocalPlayer rather than null, so a
                // null check alone cannot tell this case from success; callers must check the
                // returned result.
                localPlayer = new GSPLocalPlayer();
            }

            GSPDebug.Leave("GSPLocalPlayer::getLocalPlayer - " + result);
            return result;
        }
        
        /*
         * Asynchronous version of getLocalPlayer
         *
         * See getLocalPlayer
         *
         * Parameters:
         * 	   action           [in]
         */ 
        public static void getLocalPlayer(System.Action<GSPResult, GSPLocalPlayer> action)
        {
            GSPDebug.Enter("GSPLocalPlayer::getLocalPlayer<async>");
            // The blocking getLocalPlayer runs inside the RunAsync delegate, and action is called
            // only from the QueueOnMainThread delegate after the reply is parsed; action is
            // invoked without a null check, so it must not be null.
            NZSingletonGO<NZAsyncManager>.Instance.RunAsync(() =>
                {
                    GSPLocalPlayer player;
                    GSPResult result = getLocalPlayer(out player);

                    NZSingletonGO<NZAsyncManager>.Instance.QueueOnMainThread(() =>
                        {
                            GSPDebug.Callback("GSPLocalPlayer::getLocalPlayer<async> - " + result);
                            action(result, player);
                        }
                        );
                });

            GSPDebug.Leave("GSPLocalPlayer::getLocalPlayer<async>");
        }

        // attributes getter
        public override string getCustomProperty(string key)
        {
            try
            {
                // Values written with isPrivate true are looked up first; for example, if both the
                // private and the public map hold key "lv", the private value is returned and the
                // public one is never read.
                Dictionary<string, object> property = (Dictionary<string, object>)getAttribute(keyForPrivateProperty);
                if (property != null && property.ContainsKey(key))
                {
                    return (string)property[key];
                }
                else
                {
                    // A key missing from the private map, or a missing private map, falls through
                    // to GSPPlayer's lookup in the public properties.
                    return base.getCustomProperty(key);
                }
            }
            catch (Exception e)
            {
                GSPDebug.Log("Exception : " + e);
            }
            // Reached only when a cast above throws, e.g. the private map or the stored value has
            // an unexpected type; a missing key also yields "", so the empty string cannot tell
            // absent from empty.
            return "";
        }
        
        /*
         * Set local player properties
         *
         * Parameters:
         *     key, property [in]
         */
        public GSPResult setCustomProperty(string key, string property)
        {
            // Defaults to a public property by passing isPrivate false.
            return setCustomProperty(key, property, false);
        }
        public GSPResult setCustomProperty(string key, string property, bool isPrivate)
        {
            GSPDebug.Enter("GSPLocalPlayer::setCustomProperty");

            // make json
            Dictionary<string, object> json = new Dictionary<string, object>()
            {
                {"uri"          , "GSP://localPlayer.setCustomProperty"},
                {"params"       , new Dictionary<string, object>()
                    {
                        {"localPlayer", m_dic},
                        {"key", key},
                        {"property", property},
                        {"isPrivate", isPrivate}
                    }
                }
            };
            
            // synchronous request
            string reply = GSPJsonBinder.SynchronousRequest(GSPJsonParser.ObjectToJson(json));
            
            // parse reply
            Dictionary<string, object> dic = GSPJsonParser.JsonToObject<Dictionary<string, object>>(reply);

            // Only the reply's "result" is read; nothing in this method writes the new value back
            // into this object, so getCustomProperty on the same instance keeps returning what it
            // held before the call.
            GSPResult           result  = null;
            
            try 
            {
				result = new GSPResult((Dictionary<string, object>)dic["result"]);
            }
            catch (Exception e)
            {
                GSPDebug.Log("Exception : " + e);
                result = new GSPResult(GSPResultCode.GSP_RESULT_INTERNAL_ERROR, e.ToString());
            }

            GSPDebug.Leave("GSPLocalPlayer::setCustomProperty - " + result);
            return result;
        }

        /*
         * Asynchronous version of setCustomProperty
         *
         * See setCustomProperty
         *
         * Parameters:
         * 	   key, property, action         [in]
         */ 
        public void setCustomProperty(string key, string property, System.Action<GSPResult> action)
        {
            // Forwards with isPrivate false, matching the synchronous two-argument overload.
            setCustomProperty(key, property, false, action);
        }
        public void setCustomProperty(string key, string property, bool isPrivate, System.Action<GSPResult> action)
        {
            GSPDebug.Enter("GSPLocalPlayer::setCustomProperty<async>");
            // The blocking setCustomProperty runs inside the RunAsync delegate with key, property
            // and isPrivate captured by the closure, and its result reaches action through
            // QueueOnMainThread; action is not null-checked.
            NZSingletonGO<NZAsyncManager>.Instance.RunAsync(() =>
                {
                    GSPResult result = setCustomProperty(key, property, isPrivate);

                    NZSingletonGO<NZAsyncManager>.Instance.QueueOnMainThread(() =>
                        {
                            GSPDebug.Callback("GSPLocalPlayer::setCustomProperty<async> - " + result);
                            action(result);
                        }
                        );
                });

            GSPDebug.Leave("GSPLocalPlayer::setCustomProperty<async>");
        }
    }
}
