/*
 * Reads UTF-8 text line by line from a byte array or a Unity TextAsset. A cursor moves past each
 * line and its terminator on every ReadLine call.
 */
using System.Text;
using UnityEngine;

namespace Valrinor.Base
{
	public class NZByteReader
	{
		byte[] _bytes;
		int _offset;

		public NZByteReader( byte[] bytes )           { _bytes = bytes; }
		public NZByteReader( TextAsset asset )        { _bytes = asset.bytes; }

		public bool canRead
		{
			get { return (_bytes != null && _offset < _bytes.Length); }
		}

		static string ReadLine( byte[] bytes, int start, int count )
		{
			return Encoding.UTF8.GetString( bytes, start, count );
		}

		public string ReadLine()
		{
			return ReadLine( true );
		}

		public string ReadLine( bool skipEmptyLines )
		{
			int max = _bytes.Length;

			// Skip empty characters
			if( skipEmptyLines ) {
				while( _offset < max && _bytes[_offset] < 32 ) ++_offset;
			}

			int end = _offset;

			if( end < max ) {
				bool foundNewLine = false;

				// Find the next new line
				while( end < max ) {
					int ch = _bytes[end++];

					if( ch == '\n' || ch == '\r' ) {
						foundNewLine = true;
						break;
					}
				}

				// With no terminator, end moves one past the data so that end - _offset - 1 still
				// covers the last byte: "ab" from offset 0 ends at 3 and reads 2 bytes.
				if( !foundNewLine ) ++end;

				// Read the line and advance the offset
				string line = ReadLine( _bytes, _offset, end - _offset - 1 );
				_offset = end;
				return line;
			}
			else _offset = max;
			return null;
		}
	}
}
