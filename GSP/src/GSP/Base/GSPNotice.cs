/**
 * A notice object.
 */

using System;
using System.Collections.Generic;

using GSP.Internal;

using Valrinor.Base;


namespace GSP.Base
{
	/// <summary>
	/// Read-only view over a notice dictionary held by GSPObject; each property reads its key
	/// through getAttribute and casts the raw value.
	/// </summary>
	public sealed class GSPNotice : GSPObject
	{

		#region enums

		public enum GSPNoticeAction
		{
			GSP_NOTICE_ACTION_NONE,
			GSP_NOTICE_ACTION_TERMINATE
		}

		#endregion

		private const string keyForId = "noticeId";
		private const string keyForMessage = "msg";
		private const string keyForActionOnClose = "actionOnClose";
		private const string keyForActionNone = "none";
		private const string keyForActionTerminate = "terminate";



		#region getters/setter

		public string id
		{
			get { return (string)getAttribute(keyForId); }
		}

		public string message
		{
			get { return (string)getAttribute(keyForMessage); }
		}

		/// <summary>
		/// Maps the raw string to the enum: "none" gives NONE and "terminate" gives TERMINATE,
		/// while any other string is logged as an error and still treated as TERMINATE.
		/// </summary>
		public GSPNoticeAction actionOnClose
		{
			get
			{
				string strAction = (string)getAttribute(keyForActionOnClose);
				if (strAction == keyForActionNone)
				{
					return GSPNoticeAction.GSP_NOTICE_ACTION_NONE;
				}
				else if (strAction == keyForActionTerminate)
				{
					return GSPNoticeAction.GSP_NOTICE_ACTION_TERMINATE;
				}
				GSPDebug.Error("Unknown actionOnClose : " + strAction);
				return GSPNoticeAction.GSP_NOTICE_ACTION_TERMINATE;
			}
		}

		#endregion

		public GSPNotice()
		{

		}

		public GSPNotice(Dictionary<string, object> dic) : base(dic)
		{

		}

		public static GSPResult getNotices(out GSPNotice[] notices)
		{
			GSPDebug.Enter("GSPNotice::getNotices");

			// prepare json
			Dictionary<string, object> dicForJson =
			new Dictionary<string, object>()
			{
				{ "uri", "GSP://infodesk.getNotices" }
			};

			// call native function
			string result = GSPJsonBinder.SynchronousRequest(GSPJsonParser.ObjectToJson(dicForJson));
			Dictionary<string, object> dicFromJson = GSPJsonParser.JsonToObject<Dictionary<string, object>>(result);
			GSPResult ret = null;
			notices = null;
			
			try
			{
				ret = new GSPResult((Dictionary<string, object>)dicFromJson["result"]);
				if (ret.isSuccess() && dicFromJson.ContainsKey("notices"))
				{
					object[] arrRaw = (object[])dicFromJson["notices"];
					// An empty reply array yields a zero-length array rather than null, so callers
					// can tell an empty list apart from a failed request.
					if (arrRaw.Length > 0)
					{
						Dictionary<string, object>[] arrNotices = (Dictionary<string, object>[])dicFromJson["notices"];
						notices = new GSPNotice[arrNotices.Length];
						
						for (int i = 0; i < arrNotices.Length; i++)
						{
							notices[i] = new GSPNotice(arrNotices[i]);
						}
					}
					else
					{
						notices = new GSPNotice[0];
					}
				}
			}
			catch (Exception e)
			{
				ret = new GSPResult(GSPResultCode.GSP_RESULT_INTERNAL_ERROR, e.ToString());
				notices = null;
				GSPDebug.Log("Exception : " + e);
			}

			GSPDebug.Leave("GSPNotice::getNotices", result);
			return ret;
		}

		/// <summary>
		/// Returns once the work is scheduled; action later receives both the result and the
		/// notices array from the synchronous overload, queued through QueueOnMainThread.
		/// </summary>
		public static void getNotices(Action<GSPResult, GSPNotice[]> action)
		{
			GSPDebug.Enter("GSPNotice::getNotices<async>");

			NZSingletonGO<NZAsyncManager>.Instance.RunAsync(delegate { 
			
				GSPNotice[] notices = null;
				GSPResult result = getNotices(out notices);

				NZSingletonGO<NZAsyncManager>.Instance.QueueOnMainThread(delegate {
					GSPDebug.Callback("GSPNotice::getNotices<async> - " + result);
					action(result, notices);
				});
			});

			GSPDebug.Leave("GSPNotice::getNotices<async>");
		}
	}
}
