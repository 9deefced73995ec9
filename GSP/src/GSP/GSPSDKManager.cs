/*
 * Singleton component that holds the app id, secret and debug level in public fields, with empty
 * strings and NONE as defaults.
 */
using Valrinor.Base;

namespace GSP
{
    public sealed class GSPSDKManager : NZSingletonGO<GSPSDKManager>
    {
        public string appId = "";
        public string appSecret = "";
        public GSPSystem.GSPDebugLevel debugLevel = GSPSystem.GSPDebugLevel.GSP_DEBUG_LEVEL_NONE;
    }
}
