/*
 * Holds a result code and a description. A result is built directly, defaults to success with an
 * empty description, or is read from a dictionary with "code" and "description" keys.
 */
using System.Collections.Generic;
using Valrinor.Base;

namespace Valrinor.Base
{
    public class NZResult
    {
        public enum ResultCode
        {
            SUCCESS = 0,
            INVALID_ARGUMENT = -1,          
            CONNECTION_FAILED = -2,
            TIMEOUT = -3,
            INVALID_SERVER_RESPONSE = -4,
            PARSING_FAILED = -5,
            INTERNAL_ERROR = -99
        }

        public NZResult():this( ResultCode.SUCCESS, "" )
        {
        }

        public NZResult(ResultCode code, string description)
        {
            m_code = code;
            m_description = description;
        }

        public NZResult(Dictionary<string, object> dic)
        {
            // A missing key leaves the field at its default: code 0, which is SUCCESS, or a null
            // description.
            if (dic.ContainsKey("code"))
                m_code = (ResultCode)dic["code"];

            if (dic.ContainsKey("description"))
                m_description = (string)dic["description"];
        }

        private ResultCode m_code;
        private string m_description;       

        public ResultCode code
        {
            get { return m_code; }
        }

        public string description
        {
            get { return m_description; }
        }

        public bool isSuccess()
        {
            return code == ResultCode.SUCCESS;
        }

        public override string ToString()
        {
            return string.Format("NZResult({0}, {1})",code, description);
        }
    }
}
