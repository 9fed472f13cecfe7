// Stand-ins for the ad SDKs behind Ads_Manager (interstitials) and AdController (display ads): no ad
// is requested or shown and nothing goes over a network; each call prints one line that names it.
using System;

public static class Ads_Manager {
	public static void ADMOB_INT_REQUEST(){
		Console.WriteLine("ad: Ads_Manager.ADMOB_INT_REQUEST");
	}

	public static void ShowInterstitial(){
		Console.WriteLine("ad: Ads_Manager.ShowInterstitial");
	}
}

public static class AdController {
	public const int TYPE_DISPLAY = 1;

	public static void initAdWithSectionId(string sectionId, int type){
		Console.WriteLine("ad: AdController.initAdWithSectionId(" + sectionId + ", " + type + ")");
	}

	public static void loadAd(){
		Console.WriteLine("ad: AdController.loadAd");
	}
}
