using System;
using System.Collections.Generic;
using GSP.Internal;
using Valrinor.Base;

namespace GSP.Base
{
    public class GSPPlayer : GSPObject
    {
        // constant attribute for keys
        private const string keyForId               = "playerId";
        /// <summary>
        /// Like keyForId, keyForName is both an attribute name in the stored dictionary and the
        /// parameter name sent in a lookup request (getPlayerWithName and getPlayer respectively).
        /// </summary>
        private const string keyForName             = "name";
        /// <summary>
        /// Compared by hasPlayed against the id of the running app.
        /// </summary>
        private const string keyForAppId            = "appId";
        /// <summary>
        /// Names the public property map; GSPLocalPlayer keeps its private properties under a
        /// separate key.
        /// </summary>
        private const string keyForCustomProperty   = "customProperty";

        // constructors
        public GSPPlayer()
        {
        }
        /// <summary>
        /// The dictionary is passed on to GSPObject; the parameterless constructor gives a player
        /// with no attributes, which the single-player lookups return when they throw.
        /// </summary>
        public GSPPlayer(Dictionary<string, object> dic) : base(dic)
        {
        }

        // attributes getter
        public string id
        {
            get
            {
                // The cast has no try around it, so a stored value that is not a string throws to
                // the caller.
                return (string)getAttribute(keyForId);
            }
        }
        
        public string name
        {
            get
            {
                return (string)getAttribute(keyForName);
            }
        }
        
        public bool hasPlayed
        {
            get
            {
                try
                {
                    // True only when the stored appId equals GSPSystem.getAppId() by string value;
                    // with ==, two null strings also compare equal.
                    string appId = (string)getAttribute(keyForAppId);
                    string curAppId = GSPSystem.getAppId();
                    return (curAppId == appId);
                }
                catch (Exception e)
                {
                    GSPDebug.Log("Exception : " + e);
                }
                // Reached when a cast or getAppId throws; the error is logged and treated as not
                // played.
                return false;
            }
        }

        public virtual string getCustomProperty(string key)
        {
            try
            {
                // Returns a value only if the map exists and contains the key; e.g. with
                // {"rank":"gold"}, key "rank" gives "gold" and key "tier" gives "".
                Dictionary<string, object> property = (Dictionary<string, object>)getAttribute(keyForCustomProperty);
                if (property != null && property.ContainsKey(key))
                {
                    return (string)property[key];
                }
            }
            catch (Exception e)
            {
                GSPDebug.Log("Exception : " + e);
            }
            // The empty string, not null, covers a missing map, a missing key and a failed cast,
            // so callers cannot distinguish an absent property from an empty one.
            return "";
        }

        // public API

        /*
         * Get GSPPlayer with ID
         *
         * Parameters:
         * 	   playerId         [in]  a player ID
         *     player           [out] GSPPlayer pointer
         */ 
        public static GSPResult getPlayer(string playerId, out GSPPlayer player)
        {
            GSPDebug.Enter("GSPPlayer::getPlayer", playerId);

            // make json
            Dictionary<string, object> json = new Dictionary<string, object>()
            {
                {"uri"          , "GSP://player.getPlayer"},
                {"params"       , new Dictionary<string, object>()
                    {
                        {keyForId  , playerId}
                    }
                }
            };
            
            // synchronous request
            string reply = GSPJsonBinder.SynchronousRequest(GSPJsonParser.ObjectToJson(json));
            
            // parse reply
            Dictionary<string, object> dic = GSPJsonParser.JsonToObject<Dictionary<string, object>>(reply);

            // player starts null so it is assigned on every path; it stays null for a non-success
            // result or a reply without "player".
            GSPResult           result  = null;
            player              = null;
            try 
            {
				result = new GSPResult((Dictionary<string, object>)dic["result"]);
				
                if (result.isSuccess() && dic.ContainsKey("player"))
                {
                    player = new GSPPlayer((Dictionary<string, object>)dic["player"]);
                }
            }
            catch (Exception e)
            {
                GSPDebug.Log("Exception : " + e);
                result = new GSPResult(GSPResultCode.GSP_RESULT_INTERNAL_ERROR, e.ToString());
                // On an exception the out value is an empty GSPPlayer, not null, so the returned
                // GSPResult is the reliable way to detect failure.
                player = new GSPPlayer();
            }

            GSPDebug.Leave("GSPPlayer::getPlayer - " + result);
            return result;
        }

        /*
         * Asynchronous version of getPlayer
         *
         * See getPlayer
         *
         * Parameters:
         * 	   playerId         [in]
         * 	   action           [in]
         */ 
        public static void getPlayer(string playerId, System.Action<GSPResult, GSPPlayer> action)
        {
            GSPDebug.Enter("GSPPlayer::getPlayer<async>", playerId);
            // The blocking getPlayer runs inside the RunAsync delegate and action is called from
            // QueueOnMainThread; action is invoked without a null check, so it must not be null.
            NZSingletonGO<NZAsyncManager>.Instance.RunAsync(() =>
                {
                    GSPPlayer player;
                    GSPResult result = getPlayer(playerId, out player);

                    NZSingletonGO<NZAsyncManager>.Instance.QueueOnMainThread(() =>
                        {
                            GSPDebug.Callback("GSPPlayer::getPlayer<async> - " + result);
                            action(result, player);
                        }
                        );
                });

            GSPDebug.Leave("GSPPlayer::getPlayer<async>");
        }
        
        /*
         * Get GSPPlayers with player IDs
         *
         * Parameters:
         * 	   playerIds        [in]  a set of player IDs
         *     players             [out] ids and GSPPlayers 
         */ 
        public static GSPResult getPlayers(string[] playerIds, out Dictionary<string,GSPPlayer> players)
        {
            // playerIds.ToString() logs the array's type name, not its ids; a null playerIds
            // throws NullReferenceException here, before any request is built.
            GSPDebug.Enter("GSPPlayer::getPlayers", playerIds.ToString());

            // make json
            Dictionary<string, object> json = new Dictionary<string, object>()
            {
                {"uri"          , "GSP://player.getPlayers"},
                {"params"       , new Dictionary<string, object>()
                    {
                        {"playerIds", playerIds}
                    }
                }
            };
            
            // synchronous request
            string reply = GSPJsonBinder.SynchronousRequest(GSPJsonParser.ObjectToJson(json));
            
            // parse reply
            Dictionary<string, object> dic = GSPJsonParser.JsonToObject<Dictionary<string, object>>(reply);

            GSPResult           result  = null;
            // Stays null unless the reply succeeds and contains "players"; an empty "players" map
            // yields an empty dictionary rather than null.
            players                 = null;
            try 
            {
				result = new GSPResult((Dictionary<string, object>)dic["result"]);
				
                if (result.isSuccess() && dic.ContainsKey("players"))
                {
                    players = new Dictionary<string, GSPPlayer>();
                    // The reply's keys become the output's keys; e.g. {"p1":{...},"p2":{...}}
                    // gives two entries, "p1" and "p2", each wrapped in a new GSPPlayer. The keys
                    // come from a dictionary, so Add never meets a duplicate.
                    Dictionary<string, object> jsonPlayers = (Dictionary<string, object>)dic["players"];
                    
                    foreach (KeyValuePair<string, object> kvp in jsonPlayers)
                    {
                        players.Add(kvp.Key, new GSPPlayer((Dictionary<string, object>)kvp.Value));
                    }
                }
            }
            catch (Exception e)
            {
                GSPDebug.Log("Exception : " + e);
                result = new GSPResult(GSPResultCode.GSP_RESULT_INTERNAL_ERROR, e.ToString());
                // Reset to null because the loop may already have filled part of the dictionary
                // when a cast failed; unlike getPlayer, the failure case returns null rather than
                // an empty object.
                players = null;
            }

            GSPDebug.Leave("GSPPlayer::getPlayers - " + result);
            return result;
        }

        /*
         * Asynchronous version of getPlayers
         *
         * See getPlayers
         *
         * Parameters:
         * 	   playerIds         [in]
         * 	   action            [in]
         */ 
        public static void getPlayers(string[] playerIds, System.Action<GSPResult, Dictionary<string,GSPPlayer>> action)
        {
            GSPDebug.Enter("GSPPlayer::getPlayers<async>", playerIds.ToString());
            // Same pattern as the async getPlayer; the array reference is captured, so changes
            // made to it before the delegate builds the request are included in that request.
            NZSingletonGO<NZAsyncManager>.Instance.RunAsync(() =>
                {
                    Dictionary<string,GSPPlayer> players;
                    GSPResult result = getPlayers(playerIds, out players);

                    NZSingletonGO<NZAsyncManager>.Instance.QueueOnMainThread(() =>
                        {
                            GSPDebug.Callback("GSPPlayer::getPlayers<async> - " + result);
                            action(result, players);
                        }
                        );
                });

            GSPDebug.Leave("GSPPlayer::getPlayers<async>");
        }

        /*
         * Get GSPPlayer with name
         *
         * Parameters:
         * 	   name             [in]  a player name
         *     player           [out] GSPPlayer pointer
         */ 
        public static GSPResult getPlayerWithName(string name, out GSPPlayer player)
        {
            // Handles the reply exactly as getPlayer does, but sends the name under the "name" key
            // instead of an id.
            GSPDebug.Enter("GSPPlayer::getPlayerWithName");

            // make json
            Dictionary<string, object> json = new Dictionary<string, object>()
            {
                {"uri"          , "GSP://player.getPlayerWithName"},
                {"params"       , new Dictionary<string, object>()
                    {
                        {keyForName  , name}
                    }
                }
            };
            
            // synchronous request
            string reply = GSPJsonBinder.SynchronousRequest(GSPJsonParser.ObjectToJson(json));
            
            // parse reply
            Dictionary<string, object> dic = GSPJsonParser.JsonToObject<Dictionary<string, object>>(reply);

            GSPResult           result  = null;
            player              = null;
            try 
            {
				result = new GSPResult((Dictionary<string, object>)dic["result"]);
				
                if (result.isSuccess() && dic.ContainsKey("player"))
                {
                    player = new GSPPlayer((Dictionary<string, object>)dic["player"]);
                }
            }
            catch (Exception e)
            {
                GSPDebug.Log("Exception : " + e);
                result = new GSPResult(GSPResultCode.GSP_RESULT_INTERNAL_ERROR, e.ToString());
                // An empty GSPPlayer on exception, matching getPlayer.
                player = new GSPPlayer();
            }

            GSPDebug.Leave("GSPPlayer::getPlayerWithName - " + result);
            return result;
        }
        
        /*
         * Asynchronous version of getPlayerWithName
         *
         * See getPlayerWithName
         *
         * Parameters:
         * 	   name             [in]
         * 	   action           [in]
         */ 
        public static void getPlayerWithName(string name, System.Action<GSPResult, GSPPlayer> action)
        {
            GSPDebug.Enter("GSPPlayer::getPlayerWithName<async>");
            // action is invoked from QueueOnMainThread without a null check.
            NZSingletonGO<NZAsyncManager>.Instance.RunAsync(() =>
                {
                    GSPPlayer player;
                    GSPResult result = getPlayerWithName(name, out player);

                    NZSingletonGO<NZAsyncManager>.Instance.QueueOnMainThread(() =>
                        {
                            GSPDebug.Callback("GSPPlayer::getPlayerWithName<async> - " + result);
                            action(result, player);
                        }
                        );
                });

            GSPDebug.Leave("GSPPlayer::getPlayerWithName<async>");
        }
    }
}
