/*
 * Sends one JSON request string to the native GSPJsonBinder library and returns its JSON reply,
 * using three cdecl calls: submit the request and get a response handle, ask for the length of
 * that response, then copy it into a buffer. Any failure along the way becomes a JSON reply that
 * carries an internal-error result. Callers therefore get an error in the usual reply shape
 * instead of an exception.
 */
using System;
using System.Text;
using System.Runtime.InteropServices;

using Valrinor.Base;
using System.Collections.Generic;

namespace GSP.Internal
{

internal class GSPJsonBinder
{
    private const string nativeLibName = "GSPJsonBinder";

    #region internal native c interface

    [DllImport(nativeLibName, EntryPoint = "GSPSynchronousRequest", CallingConvention = CallingConvention.Cdecl)]
    private static extern int internal_synchronousRequest(
        string request
    );

    [DllImport(nativeLibName, EntryPoint = "GSPGetResponseLength", CallingConvention = CallingConvention.Cdecl)]
    private static extern int internal_getResponseLength(
        int responseHandle
    );

    [DllImport(nativeLibName, EntryPoint = "GSPGetResponse", CallingConvention = CallingConvention.Cdecl)]
    private static extern bool internal_getResponse(
        int responseHandle,
        StringBuilder strBuilder,
        int bufferSize

    );
    #endregion //internal native c interface

    public static string SynchronousRequest(string request)
    {
        GSPDebug.Enter("GSPJsonBinder::SynchronousRequest - " + request);
        try {
            int ret = internal_synchronousRequest(request);
            // A handle of 0 means the native request failed, so there is no response to read.
            if(ret == 0){
                throw new Exception("internal_synchronousRequest failure");
            }

            int len = internal_getResponseLength(ret);
            if(len <= 0){
                throw new Exception("internal_getResponseLength returned 0");
            }
            // One extra character of capacity leaves room for a terminating null character, and
            // the full Capacity is passed as the buffer size.
            StringBuilder strBuilder = new StringBuilder(len +1);

            if(!internal_getResponse(ret, strBuilder, strBuilder.Capacity)){
                throw new Exception("internal_getResponse failure");
            }

            GSPDebug.Leave("GSPJsonBinder::SynchronousRequest - " + strBuilder);
            return strBuilder.ToString();
        }
        catch (Exception e){
            GSPDebug.Log("Exception : " + e);

            // Mirrors the {"result": {"code", "description"}} shape that every caller reads
            // through root["result"], with the exception text as the description.
            Dictionary<string, object> root = new Dictionary<string, object>() {
                {"result", new Dictionary<string, object>() {
                    {"code", (int)GSPResultCode.GSP_RESULT_INTERNAL_ERROR},
                    {"description", e.ToString()}
                }},
            };

            GSPDebug.Leave("GSPJsonBinder::SynchronousRequest");

            return GSPJsonParser.ObjectToJson(root);
        }
    }

}

} // namespace GSP.Internal
