/*
 * Thin static facade over NZDebug. The debugLevel setter translates the library's own level enum
 * into NZDebug.logLevel, and the Enter, Leave, Callback, Log and Error methods forward straight to
 * the matching NZDebug calls, so callers log through this class rather than through NZDebug.
 */
using Valrinor.Base;

using GSPSystem = GSP.GSPSystem;

namespace GSP.Internal
{
internal class GSPDebug
{
    #region static accessor

    /// <summary>
    /// Written only by the setter below. The getter returns this stored value, which can differ
    /// from NZDebug.logLevel if that is changed elsewhere.
    /// </summary>
    static GSPSystem.GSPDebugLevel _debugLevel;
    public static GSPSystem.GSPDebugLevel debugLevel {
        get {
            return _debugLevel;
        }
        set {
            _debugLevel = value;
            switch (debugLevel) {
            case GSPSystem.GSPDebugLevel.GSP_DEBUG_LEVEL_NONE :
                NZDebug.logLevel = NZDebug.LogLevel.NONE;
                break;
            case GSPSystem.GSPDebugLevel.GSP_DEBUG_LEVEL_VERBOSE :
                NZDebug.logLevel = NZDebug.LogLevel.VERBOSE;
                break;
            case GSPSystem.GSPDebugLevel.GSP_DEBUG_LEVEL_DEBUG :
                NZDebug.logLevel = NZDebug.LogLevel.DEBUG;
                break;
            case GSPSystem.GSPDebugLevel.GSP_DEBUG_LEVEL_ERROR :
                NZDebug.logLevel = NZDebug.LogLevel.ERROR;
                break;
            // A level outside the four handled ones is still stored in _debugLevel, but
            // NZDebug.logLevel is left as it was.
            default :
                break;
            }
        }
    }

    #endregion // static accessor

    #region public static api

    public static void Enter(string method)
    {
        NZDebug.Enter(method);
    }
    public static void Enter(string method, string messages)
    {
        NZDebug.Enter(method, messages);
    }

    public static void Leave(string method)
    {
        NZDebug.Leave(method);
    }
    public static void Leave(string method, string messages)
    {
        NZDebug.Leave(method, messages);
    }

    public static void Callback(string method)
    {
        NZDebug.Callback(method);
    }
    public static void Callback(string method, string messages)
    {
        NZDebug.Callback(method, messages);
    }


    /// <summary>
    /// Sends general messages, including the exceptions caught throughout these files, to NZDebug's
    /// verbose level rather than its error level.
    /// </summary>
    public static void Log(string log)
    {
        NZDebug.Verbose(log);
    }
    public static void Error(string log)
    {
        NZDebug.Error(log);
    }

    #endregion // public static api
}

} // namespace GSP.Internal
