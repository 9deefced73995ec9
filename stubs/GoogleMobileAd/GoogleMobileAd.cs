// Stand-in for the ad service (GoogleMobileAd): loading an interstitial reports it loaded at once;
// showing it only logs it. No ad is fetched or shown.
using System;

public static class GoogleMobileAd
{
	internal static int shown;

	public static event Action OnInterstitialLoaded;

	public static void LoadInterstitialAd()
	{
		if( OnInterstitialLoaded != null ) OnInterstitialLoaded();
	}

	public static void ShowInterstitialAd()
	{
		shown++;
		UnityEngine.Debug.Log( "interstitial shown" );
	}
}
