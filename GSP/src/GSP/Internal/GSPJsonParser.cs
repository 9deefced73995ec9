/*
 * Wraps JsonFx reading and writing so that neither direction throws. A failed parse returns the
 * default of the requested type (null for dictionaries), a failed write returns null, and the
 * exception is logged at verbose level.
 */
using System;
using Valrinor.Base;

using JsonFx.Json;

namespace GSP.Internal
{

internal class GSPJsonParser
{
    /// <summary>
    /// The type parameter is named Type, which hides System.Type inside this method.
    /// </summary>
    public static Type JsonToObject<Type>(string json)
    {
        try {
            JsonReader reader = new JsonReader ();
            return reader.Read<Type>(json);
        }
        catch (Exception e) {
            GSPDebug.Log("GSPJsonParser::JsonToObject Exception - " + e);
            return default(Type);
        }
    }

    public static string ObjectToJson(object obj)
    {
        try {
            JsonWriter writer = new JsonWriter();
            return writer.Write(obj);
        }
        catch (Exception e) {
            GSPDebug.Log("GSPJsonParser::ObjectToJson Exception - " + e);
            return null;
        }
    }
}

} // namespace GSP.Internal
