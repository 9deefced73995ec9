/*
 * Result codes for GSP calls. Zero is success and every failure is negative. Codes -1 to -5 and
 * -99 share their values with NZResult.ResultCode. Codes -101 to -106 cover session and server
 * states, and codes -201 to -205 cover coupon redemption.
 */
#define NZ_UNITY

////////////////////////////////////////////////////////////
// Interface
////////////////////////////////////////////////////////////

using UnityEngine;
using Valrinor.Base;
using Valrinor.InterfaceBroker;

namespace GSP
{
	public enum GSPResultCode
	{
		GSP_RESULT_SUCCESS                        =   0,
		GSP_RESULT_INVALID_ARGUMENT               =  -1,
		GSP_RESULT_CONNECTION_FAILED              =  -2,
		GSP_RESULT_TIMEOUT                        =  -3,
		GSP_RESULT_INVALID_SERVER_RESPONSE        =  -4,
		GSP_RESULT_PARSING_FAILED                 =  -5,
		/// <summary>
		/// This is the code that NZInterfaceBroker puts in the reply it builds when a native call
		/// fails.
		/// </summary>
		GSP_RESULT_INTERNAL_ERROR                 = -99,
		GSP_RESULT_NOT_INITIALIZED                = -101,
		GSP_RESULT_NOT_CHECKED_IN                 = -102,
		GSP_RESULT_AUTH_FAILURE                   = -103,
		GSP_RESULT_NOT_FOUND                      = -104,
		GSP_RESULT_SERVER_REFUSED                 = -105,
		GSP_RESULT_INVALID_UID                    = -106,
		GSP_RESULT_COUPON_ALREADY_USED            = -201,
		GSP_RESULT_COUPON_RUN_OUT                 = -202,
		GSP_RESULT_COUPON_EXPIRED                 = -203,
		GSP_RESULT_COUPON_EXCEEDED_PER_PLAYER     = -204,
		GSP_RESULT_COUPON_DEDICATED               = -205,
	};
}
