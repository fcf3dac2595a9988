// Stand-in for the Heyzap, Chartboost and display-ad SDKs: not the SDKs. No ad service is reached;
// each call prints one line on standard output saying what it was asked, so a run shows when an ad
// would appear.
using System;

public static class HeyzapAds {
	public const int FLAG_NO_OPTIONS = 0;
	public static void start(string publisherId, int flags) => Console.WriteLine("ad: Heyzap start, publisher " + publisherId);
}

public static class HZInterstitialAd {
	public static void show(string tag) => Console.WriteLine("ad: Heyzap interstitial shown, tag \"" + tag + "\"");
}

public static class AdController {
	public const int TYPE_DISPLAY = 1;
	public static void initAdWithSectionId(string sectionId, int type) => Console.WriteLine("ad: display ad set up, section " + sectionId);
	public static void loadAdToCache() => Console.WriteLine("ad: display ad cached");
	public static void loadAd() => Console.WriteLine("ad: display ad loaded");
}

namespace Chartboost {
	public static class CBBinding {
		public static void init(string appId, string appSignature) => Console.WriteLine("ad: Chartboost init, app " + appId);
		public static void showInterstitial(string location) => Console.WriteLine("ad: Chartboost interstitial shown at " + location);
	}
}
