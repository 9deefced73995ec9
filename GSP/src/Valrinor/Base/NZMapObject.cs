/*
 * Wraps a string-keyed dictionary. Reads give null instead of throwing, and protected writes let
 * subclasses add or overwrite entries; the whole map prints as JSON through NZJson.
 */
using System;
using System.Collections.Generic;
using Valrinor.Base;

namespace Valrinor.Base
{
	public class NZMapObject
    {
        protected Dictionary<string, object> m_dic;

        public Dictionary<string, object> dictionary
        {
            get { return m_dic; }
        }

        public NZMapObject()
		{
			m_dic = new Dictionary<string,object>();
		}

		public NZMapObject( Dictionary<string, object> dic )
		{
			m_dic = dic;
		}

		public object getAttribute( string key )
		{
			try {
                // A stored null and a missing key both come back as null; a null key throws inside
                // the try and also returns null.
                if (m_dic.ContainsKey(key))
                {
					return m_dic[key];
				}
			}
			catch( Exception e ) {
				NZDebug.Exception( e );
			}

			return null;
		}

		protected bool setAttribute( string key, object attribute )
		{
			try {
				m_dic[key] = attribute;
				return true;
			}
			catch( Exception e ) {
				NZDebug.Exception( e );
			}

			return false;
		}

        public override string ToString()
        {
            return NZJson.ObjectToJson(dictionary);
        }
    }
}
