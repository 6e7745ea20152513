// Stands in for the MoPub ad service: no ad is shown, each call prints one line.
using UnityEngine;

public enum MoPubAdPosition { eBottomCenter }

public static class MoPubAds {
	public const string _bannerAdUnitId = "banner", _interstitialOnGpEndId = "gameplay-end", _interstitialOnExit = "exit", _interstitialOnSelectionId = "selection";

	public static void initBanner (string adUnitId, MoPubAdPosition position) { Host.Print ("ad: initBanner " + adUnitId + " " + position); }

	public static void showBanner () { Host.Print ("ad: showBanner"); }

	public static void hideBanner () { Host.Print ("ad: hideBanner"); }

	public static void loadAd (string adUnitId) { Host.Print ("ad: loadAd " + adUnitId); }

	public static void showAd (string adUnitId) { Host.Print ("ad: showAd " + adUnitId); }
}
