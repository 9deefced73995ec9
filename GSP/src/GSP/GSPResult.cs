/*
 * Holds a result code and description for the GSP calls. The parameterless constructor means
 * success with an empty description, and the dictionary constructor reads both fields from a
 * native reply.
 */
using System.Collections.Generic;


namespace GSP
{
	public sealed class GSPResult
	{
		private GSPResultCode m_code;
		private string m_description;
		
		
		#region getters/setter
		
		public GSPResultCode code
		{
			get { return m_code;}
		}
		
		public string description
		{
			get { return m_description;}
		}
		
		#endregion



		public GSPResult() : this(GSPResultCode.GSP_RESULT_SUCCESS, "")
		{
			
		}
		
		public GSPResult(GSPResultCode code, string description)
		{
			m_code = code;
			m_description = description;
		}

		/// <summary>
		/// A missing key leaves that field at its default: a null description, or the enum's zero
		/// value for the code.
		/// </summary>
		public GSPResult(Dictionary<string, object> dic)
		{
			if (dic.ContainsKey("code"))
			{
				m_code = (GSPResultCode)dic["code"];
			}

			if (dic.ContainsKey("description"))
			{
				m_description = (string)dic["description"];
			}
		}

		public bool isSuccess()
		{
			return code == GSPResultCode.GSP_RESULT_SUCCESS;
		}

		public override string ToString()
		{
			return "GSPResult(" + code + ", " + description + ")";
		}
	}
}
