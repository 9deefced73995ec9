/*
 * Models one delivered item, backed by the attribute dictionary taken from a server reply. The
 * static getItems fetches the list of delivered items. The instance methods request and confirm
 * send the item's whole attribute dictionary back under params.item. Each call has two forms. The
 * synchronous form builds a request, passes it through GSPJsonBinder and reads root["result"]. The
 * Action form runs the synchronous one through NZAsyncManager and delivers its result on the main
 * thread.
 */
using System;
using System.Collections.Generic;

using Valrinor.Base;
using GSP.Internal;

namespace GSP.Item
{
/// <summary>
/// Class that represents an item.
/// </summary>
public sealed class GSPDeliveredItem : GSPObject
{

    #region public accessors

    /// <summary>
    /// The type of the sender who sends the item.
    /// </summary>
    public string senderType { get { return (string)getAttribute(keyForSenderType); } }
    /// <summary>
    /// A coupon code is for confirming an item which is delivered through coupon.
    /// </summary>
    public string code { get { return (string)getAttribute(keyForCode); } }
    /// <summary>
    /// The reason why the item was sent.
    /// </summary>
    public string reason { get { return (string)getAttribute(keyForReason); } }
    /// <summary>
    /// The quantity of the delivered item.
    /// </summary>
    public int quantity { get { return (int)getAttribute(keyForQuantity); } }
    /// <summary>
    /// The expiration time(relative time that is the number of seconds, which have passed since January 1, 1970 00:00:00 UTC) of the delivered item.
    /// </summary>
    public double expiryTime { get { return Convert.ToDouble(Convert.ToInt64(getAttribute(keyForExpiryTime))/1000); } }

    #endregion // public accessors

    #region public class & constructor
	/// <summary>
	/// An item made without a dictionary starts with an empty one, so every string accessor returns
	/// null.
	/// </summary>
	public GSPDeliveredItem() : base() {}
	public GSPDeliveredItem(Dictionary<string, object> dic) : base(dic) {}
	#endregion // public class & constructor

	#region public static interface

	/// <summary>
	/// Known senderType strings, for comparing with the senderType accessor.
	/// </summary>
	public static string GSP_SENDER_TYPE_ADMIN = "admin";
	public static string GSP_SENDER_TYPE_COUPON = "coupon";

	public static GSPResult getItems(out GSPDeliveredItem[] items)
	{
		GSPDebug.Enter("GSPDeliveredItem::getItems");

		Dictionary<string, object> request = new Dictionary<string, object>() {
			{"uri",   "GSP://deliveredItem.getItems"},
		};

		// Parsing happens outside the try, but JsonToObject catches every exception. A failed
		// parse leaves root null, and indexing it inside the try then gives an internal-error
		// result.
		string rstJson = GSPJsonBinder.SynchronousRequest(GSPJsonParser.ObjectToJson(request));
		Dictionary<string, object> root 
			= GSPJsonParser.JsonToObject<Dictionary<string, object>> (rstJson);

		GSPResult ret = null;
		items = null;

		try {
			ret = new GSPResult( (Dictionary<string, object>)(root["result"]) );

			// On success without an "items" key, items stays null. An empty "items" array gives a
			// zero-length array instead, so callers can tell the two cases apart.
			if(ret.isSuccess() && root.ContainsKey("items")){                
				// The reply array must be an object[] of dictionaries. Any other shape throws
				// InvalidCastException, which the catch reports as an internal error.
				object[] itemsAttribute = (object[]) root["items"];

				items = new GSPDeliveredItem[itemsAttribute.GetLength(0)];

				for(int i=0; i< itemsAttribute.GetLength(0); ++i){
					items[i] = new GSPDeliveredItem((Dictionary<string, object>)itemsAttribute[i]);
	            }
			}
		}
		catch(Exception e){
			GSPDebug.Log("Exception : " + e);
			ret = new GSPResult(GSPResultCode.GSP_RESULT_INTERNAL_ERROR, e.ToString());
		}

		GSPDebug.Leave("GSPDeliveredItem::getItems - " + ret);

		return ret;
	}

	public static void getItems(Action<GSPResult, GSPDeliveredItem[]> action)
	{
		GSPDebug.Enter("GSPDeliveredItem::getItems<async>");
		// Leave below is logged once the delegate is handed to RunAsync, not when the callback
		// fires. Completion is logged by GSPDebug.Callback inside the queued delegate.
		NZAsyncManager.Instance.RunAsync( delegate() {

			GSPDeliveredItem[] items = null;
			GSPResult result = getItems(out items);

			NZAsyncManager.Instance.QueueOnMainThread( delegate() {
				GSPDebug.Callback("GSPDeliveredItem::getItems<async> - " + result);
				action(result, items);
			});

		});

		GSPDebug.Leave("GSPDeliveredItem::getItems<async>");
	}

	public GSPResult request()
	{
		GSPDebug.Enter("GSPDeliveredItem::request");

		// Sends this item's full attribute dictionary as params.item. Only the reply's result is
		// read, and the item's attributes are not updated from the reply.
		Dictionary<string, object> request = new Dictionary<string, object> {
            {"uri", "GSP://deliveredItem.request"},
            {"params", new Dictionary<string, object> {
                {"item"  , m_dic },
            }},
        };
        
        string rstJson = GSPJsonBinder.SynchronousRequest(GSPJsonParser.ObjectToJson(request));
        Dictionary<string, object> root = GSPJsonParser.JsonToObject<Dictionary<string, object>> (rstJson);

		GSPResult ret = null;

		try {
			ret = new GSPResult( (Dictionary<string, object>)(root["result"]) );
		}
		catch(Exception e){
			GSPDebug.Log("Exception : " + e);
			ret = new GSPResult(GSPResultCode.GSP_RESULT_INTERNAL_ERROR, e.ToString());
		}

		GSPDebug.Leave("GSPDeliveredItem::request - " + ret);

		return ret;
	}

	public void request(Action<GSPResult> action)
	{
		GSPDebug.Enter("GSPDeliveredItem::request<async>");
		NZAsyncManager.Instance.RunAsync( delegate() {

			GSPResult result = request();

			NZAsyncManager.Instance.QueueOnMainThread( delegate() {
				GSPDebug.Callback("GSPDeliveredItem::request<async> - " + result);
				action(result);
			});

		});

		GSPDebug.Leave("GSPDeliveredItem::request<async>");
	}

	public GSPResult confirm()
	{
		GSPDebug.Enter("GSPDeliveredItem::confirm");

		// Same shape as request, but sent to deliveredItem.confirm, and only the returned result
		// is used.
		Dictionary<string, object> request = new Dictionary<string, object> {
			{"uri", "GSP://deliveredItem.confirm"},
			{"params", new Dictionary<string, object> {

				{"item"  , m_dic },

			}},
	};

		string rstJson = GSPJsonBinder.SynchronousRequest(GSPJsonParser.ObjectToJson(request));
		Dictionary<string, object> root = GSPJsonParser.JsonToObject<Dictionary<string, object>> (rstJson);

		GSPResult ret = null;

		try {
			ret = new GSPResult( (Dictionary<string, object>)(root["result"]) );
		}
		catch(Exception e){
			GSPDebug.Log("Exception : " + e);
			ret = new GSPResult(GSPResultCode.GSP_RESULT_INTERNAL_ERROR, e.ToString());
		}

		GSPDebug.Leave("GSPDeliveredItem::confirm - " + ret);

		return ret;
	}

	public void confirm(Action<GSPResult> action)
	{
		GSPDebug.Enter("GSPDeliveredItem::confirm<async>");
		NZAsyncManager.Instance.RunAsync( delegate() {

			GSPResult result = confirm();

			NZAsyncManager.Instance.QueueOnMainThread( delegate() {
				GSPDebug.Callback("GSPDeliveredItem::confirm<async> - " + result);
				action(result);
			});

		});

		GSPDebug.Leave("GSPDeliveredItem::confirm<async>");
	}


	#endregion // public static interface

    #region public accessors
    
    public string id { get { return (string)getAttribute(keyForId); } }

    #endregion // public accessors

    #region private fieds

    /// <summary>
    /// Keys into the reply's item dictionary. Note that expiryTime reads "validityTime", not a key
    /// named after expiry.
    /// </summary>
    private const string keyForId = "itemId";
	private const string keyForCode = "itemCode";
	private const string keyForSenderType = "senderType";
	private const string keyForReason = "reason";
	private const string keyForQuantity = "quantity";
	/// <summary>
	/// expiryTime reads this value as a millisecond count. Convert.ToInt64 followed by integer
	/// division by 1000 drops the fraction before the double conversion, so 1500999 becomes 1500.0,
	/// and a missing value reads as 0.
	/// </summary>
	private const string keyForExpiryTime = "validityTime";

	#endregion // private accessors
}

} // namespace GSP
