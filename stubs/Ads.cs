// Stand-in for the ad services (Unity Ads, the banner and interstitial plug-ins): no ad is
// fetched or shown; each call writes one line to standard output that names the ad.
using System;

namespace UnityEngine.Advertisements
{
	public static class Advertisement
	{
		internal static bool initialized;

		public static void Initialize(string appId, bool testMode) => initialized = true;

		// Ready once initialized.
		public static bool isReady(string zoneId) => initialized;

		public static void Show() => Console.WriteLine("ad: video shown");
	}
}

namespace GssAdSdk
{
	public static class MelrovikAds
	{
		public const string BannerTopLeftPosition = "top left";

		public static void getBanner(string screen, string position, bool show) => Console.WriteLine("ad: banner on " + screen + ", " + position);
	}
}

public static class AlternateAdCall
{
	public static void CallInterstitialAd(string screen) => Console.WriteLine("ad: interstitial on " + screen);
}
