using System;
using System.Collections.Generic;

using Valrinor.Base;
using GSP.Internal;

namespace GSP.Item
{
public sealed class GSPCoupon
{
    #region public static interface

    public static GSPResult use(string couponCode, out GSPDeliveredItem item)
    {
        GSPDebug.Enter("GSPCoupon::use", couponCode);

        Dictionary<string, object> request = new Dictionary<string, object> {
            {"uri", "GSP://coupon.use"},
            {"params", new Dictionary<string, object> {

                {"couponCode"  , couponCode    },
            }},
        };

        string rstJson = GSPJsonBinder.SynchronousRequest(GSPJsonParser.ObjectToJson(request));
        Dictionary<string, object> root = GSPJsonParser.JsonToObject<Dictionary<string, object>> (rstJson);

        GSPResult ret = null;
        item = null;

        // root is null when parsing failed, and a missing "result" key or a wrongly typed value
        // throws. This block turns any of those into an internal-error result.
        try {
            ret = new GSPResult( (Dictionary<string, object>)(root["result"]) );

            if(ret.isSuccess() && root.ContainsKey("item")){
                Dictionary<string, object> itemAttribute
                    = (Dictionary<string, object>) root["item"];

                // item stays null unless the call succeeded and the reply has an "item" entry.
                item = new GSPDeliveredItem(itemAttribute);
            }
        }
        catch(Exception e){
            GSPDebug.Log("Exception : " + e);
            ret = new GSPResult(GSPResultCode.GSP_RESULT_INTERNAL_ERROR, e.ToString());
        }
     
        GSPDebug.Leave("GSPCoupon::use");

        return ret;
    }

    public static void use(string couponCode, Action<GSPResult, GSPDeliveredItem> action)
    {
        GSPDebug.Enter("GSPCoupon::use<async>", couponCode);
        NZAsyncManager.Instance.RunAsync( delegate() {

            GSPDeliveredItem item = null;
            GSPResult result = use(couponCode, out item);

            NZAsyncManager.Instance.QueueOnMainThread( delegate() {
                GSPDebug.Callback("GSPCoupon::use<async> - " + result);
                action(result, item);
            });

        });

        GSPDebug.Leave("GSPCoupon::use<async>");
    }

    #endregion // public static interface
}

}
