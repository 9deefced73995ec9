/*
 * Wraps a string-keyed attribute dictionary that subclasses read through getAttribute and write
 * through setAttribute. Both accessors log and swallow any exception, so a missing key, a null key
 * or a null dictionary gives null or false instead of throwing.
 */
using System;
using System.Collections.Generic;

namespace GSP
{
	/// Base class of instancing GSPSystem library object
	public class GSPObject
	{
		public GSPObject()
		{
            m_dic = new Dictionary<string, object>();
		}
		/// <summary>
		/// Keeps the caller's dictionary itself rather than a copy, so later changes made by either
		/// side are seen by both.
		/// </summary>
		public GSPObject(Dictionary<string, object> dic)
		{
            m_dic = dic;
		}

        /// this function must catch any exceptions
        public object getAttribute(string key)
        {
            try {
                if(m_dic.ContainsKey(key)){
                    return m_dic[key];
                }
            }
            catch(Exception e){
                GSP.Internal.GSPDebug.Log("Exception : " + e.ToString());
            }
            return null;
        }

        /// this function must catch any exceptions
        protected bool setAttribute(string key, object attribute)
        {
            try {
                m_dic[key] = attribute;
                return true;
            }
            catch(Exception e){
                GSP.Internal.GSPDebug.Log("Exception : " + e.ToString());
            }
            return false;
        }

		protected Dictionary<string, object> m_dic;
	}
}
