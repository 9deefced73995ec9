// Stand-in for the app store's billing service: a purchase answers unpaid. Only a test's own call
// may set it to answer paid.
using System;

public static class Billing
{
	static bool paid;

	internal static void AnswerPaid( bool value ) { paid = value; }

	/// <summary>Buys a product and answers whether it was paid.</summary>
	public static void Buy( string productId, Action<string, bool> onResult )
	{
		UnityEngine.Debug.Log( "store: buy " + productId + ( paid ? ", paid" : ", unpaid" ) );
		onResult( productId, paid );
	}
}
