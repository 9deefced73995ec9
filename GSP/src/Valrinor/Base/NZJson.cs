/*
 * Converts between JSON text and objects with JsonFx. Any exception is logged and turned into
 * default(T) or null, so callers must check for those values.
 */
using System;
using JsonFx.Json;
using Valrinor.Base;

namespace Valrinor.Base
{
	public class NZJson
	{
		public static Type JsonToObject<Type>( string json )
		{
			try {
				JsonReader reader = new JsonReader();
				return reader.Read<Type>( json );
			}
			catch( Exception e ) {
				NZDebug.Exception( e );
			}

			return default( Type );
		}

		public static string ObjectToJson( object obj )
		{
			try {
				JsonWriter writer = new JsonWriter();
				return writer.Write( obj );
			}
			catch( Exception e ) {
				NZDebug.Exception( e );
			}

			return null;
		}
	}
}
