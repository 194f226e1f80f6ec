// Stand-in for the ads and analytics SDK (GssAdSdk): it prints what it is asked to do.
using System;

namespace GssAdSdk
{
	public static class MelrovikAds
	{
		public static void logScreen (string screen) { Console.WriteLine ("screen " + screen); }
	}

	public static class AlternateAdCall
	{
		public static void CallInterstitialAd (string reason) { Console.WriteLine ("interstitial ad asked for: " + reason); }
	}
}
