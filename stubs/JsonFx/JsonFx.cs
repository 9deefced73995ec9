// Stand-in for JsonFx (JsonFx.Json.JsonReader and JsonWriter), which no registry here serves.
// It hands on to System.Text.Json and gives back the shapes the callers rely on: objects as
// Dictionary<string, object>, arrays of one element type as arrays of that type (else object[]),
// whole numbers as int or long, other numbers as double, booleans as bool, null as null.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Text;
using System.Text.Json;

namespace JsonFx.Json
{
	public class JsonReader
	{
		public T Read<T>( string json )
		{
			using( JsonDocument doc = JsonDocument.Parse( json ) ) {
				// Here T is only a cast, so it must be one of the shapes listed above or the cast
				// throws; JsonFx itself builds objects of T.
				return (T)ToObject( doc.RootElement );
			}
		}

		static object ToObject( JsonElement e )
		{
			switch( e.ValueKind ) {
			case JsonValueKind.Object:
				Dictionary<string, object> dic = new Dictionary<string, object>();
				foreach( JsonProperty p in e.EnumerateObject() ) dic[p.Name] = ToObject( p.Value );
				return dic;
			case JsonValueKind.Array:
				List<object> items = new List<object>();
				foreach( JsonElement item in e.EnumerateArray() ) items.Add( ToObject( item ) );
				return ToArray( items );
			case JsonValueKind.String: return e.GetString();
			case JsonValueKind.True: return true;
			case JsonValueKind.False: return false;
			case JsonValueKind.Number:
				int i; long l;
				if( e.TryGetInt32( out i ) ) return i;
				if( e.TryGetInt64( out l ) ) return l;
				return e.GetDouble();
			default: return null;
			}
		}

		static object ToArray( List<object> items )
		{
			Type type = null;
			foreach( object item in items ) {
				Type t = item == null ? null : item.GetType();
				if( t == null || ( type != null && t != type ) ) return items.ToArray();
				type = t;
			}
			if( type == null ) return new object[0];
			Array array = Array.CreateInstance( type, items.Count );
			for( int i = 0; i < items.Count; i++ ) array.SetValue( items[i], i );
			return array;
		}
	}

	public class JsonWriter
	{
		public string Write( object value )
		{
			using( MemoryStream stream = new MemoryStream() ) {
				using( Utf8JsonWriter writer = new Utf8JsonWriter( stream ) ) WriteValue( writer, value );
				return Encoding.UTF8.GetString( stream.ToArray() );
			}
		}

		static void WriteValue( Utf8JsonWriter w, object value )
		{
			// Other objects are written as their ToString() text here, unlike JsonFx, which writes
			// their public fields and properties as a JSON object.
			if( value == null ) w.WriteNullValue();
			else if( value is string ) w.WriteStringValue( (string)value );
			else if( value is bool ) w.WriteBooleanValue( (bool)value );
			else if( value is Enum ) w.WriteNumberValue( Convert.ToInt64( value ) );
			else if( value is float || value is double || value is decimal ) w.WriteNumberValue( Convert.ToDouble( value, CultureInfo.InvariantCulture ) );
			else if( value is IConvertible && !( value is char ) ) w.WriteNumberValue( Convert.ToInt64( value, CultureInfo.InvariantCulture ) );
			else if( value is IDictionary ) {
				w.WriteStartObject();
				foreach( DictionaryEntry entry in (IDictionary)value ) {
					w.WritePropertyName( Convert.ToString( entry.Key, CultureInfo.InvariantCulture ) );
					WriteValue( w, entry.Value );
				}
				w.WriteEndObject();
			}
			else if( value is IEnumerable ) {
				w.WriteStartArray();
				foreach( object item in (IEnumerable)value ) WriteValue( w, item );
				w.WriteEndArray();
			}
			else w.WriteStringValue( value.ToString() );
		}
	}
}
