/*
 * Wraps an object array with bounds-checked reads, writes that grow it, and JSON output through
 * NZJson.
 */
using System;
using Valrinor.Base;

namespace Valrinor.Base
{
	public class NZArrayObject
	{

		protected object[] m_array;

		public object[] array
		{
			get { return m_array; }
		}

		public NZArrayObject()
		{
			m_array = new object[0];
		}

		public NZArrayObject( object[] array )
		{
			m_array = array;
		}

		/// <summary>
		/// A negative or past-end index returns null. A null array also returns null, after the
		/// caught exception is logged.
		/// </summary>
		public object getAttribute( int index )
		{
			try {
				if ( index >= 0 && m_array.Length > index ) {
					return m_array[index];
				}
			}
			catch( Exception e ) {
				NZDebug.Exception( e );
			}

			return null;
		}

		protected bool setAttribute( int index, object attribute )
		{
			try {
				if ( index >= 0 ) {
					if ( m_array.Length <= index ) {
						// Grows to exactly index + 1 slots: writing index 5 into two slots gives
						// six, with slots 2 to 4 left null.
						Array.Resize<object>( ref m_array, index + 1 );
					}

					m_array[index] = attribute;
					return true;
				}
			}
			catch( Exception e ) {
				NZDebug.Exception( e );
			}

			return false;
		}

		public override string ToString()
		{
			return NZJson.ObjectToJson( array );
		}
	}
}
