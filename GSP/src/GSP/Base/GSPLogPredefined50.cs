using System;
using System.Collections.Generic;

using GSP.Internal;

using Valrinor.Base;


namespace GSP.Base
{
	public sealed class GSPLogPredefined50
	{
		private Dictionary<uint, string> m_logBody;

		public GSPLogPredefined50()
		{
			m_logBody = new Dictionary<uint, string>();
		}

		/// <summary>
		/// Keeps the given dictionary itself rather than a copy, so later set calls write into the
		/// caller's instance, and any keys outside 1 to 50 already in it are sent unchanged.
		/// </summary>
		public GSPLogPredefined50(Dictionary<uint, string> dic)
		{
			m_logBody = dic;
		}

		public GSPResult set(uint index, string log)
		{
			// Both 0 and 51 are refused with INVALID_ARGUMENT, and the dictionary is left as it
			// was.
			if (index < 1 || index > 50)
			{
				GSPDebug.Log("out of range - index should be 1 ~ 50");
				return new GSPResult(GSPResultCode.GSP_RESULT_INVALID_ARGUMENT, "out of range - index should be 1 ~ 50");
			}

			// Setting the same index again replaces its entry.
			m_logBody[index] = log;

			return new GSPResult();
		}

		public GSPResult report()
		{
			GSPDebug.Enter("GSPLogPredefined50::report");

			if (m_logBody == null || m_logBody.Count == 0)
			{
				GSPDebug.Log("no logs to report");
				return new GSPResult(GSPResultCode.GSP_RESULT_INVALID_ARGUMENT, "no logs to report");
			}

			Dictionary<string, object> dicForParams = new Dictionary<string, object>()
			{
				{ "logBody", m_logBody }
			};
			Dictionary<string, object> dicForJson =
			new Dictionary<string, object>()
			{
				{ "uri", "GSP://log.predefined50.report" },
				{ "params", dicForParams }
			};
			
			// call native function
			string result = GSPJsonBinder.SynchronousRequest(GSPJsonParser.ObjectToJson(dicForJson));
			Dictionary<string, object> dicFromJson = GSPJsonParser.JsonToObject<Dictionary<string, object>>(result);
			GSPResult ret = null;
			
			try
			{
				ret = new GSPResult((Dictionary<string, object>)dicFromJson["result"]);
			}
			catch (Exception e)
			{
				GSPDebug.Log("Exception : " + e);
				ret = new GSPResult(GSPResultCode.GSP_RESULT_INTERNAL_ERROR, e.ToString());
			}

			GSPDebug.Leave("GSPLogPredefined50::report - " + ret);
			return ret;
		}
		
		public void report(Action<GSPResult> action)
		{
			GSPDebug.Enter("GSPLogPredefined50::report<async>", m_logBody.ToString());
			NZSingletonGO<NZAsyncManager>.Instance.RunAsync(delegate { 
				GSPResult result = report();
				
				NZSingletonGO<NZAsyncManager>.Instance.QueueOnMainThread(delegate {
					GSPDebug.Callback("GSPLogPredefined50::report<async> - " + result);
					action(result);
				});
			});
			GSPDebug.Leave("GSPLogPredefined50::report<async>");
		}
	}
}
