// Stand-in for the ad services (the ad mediator and the splash ads): it only says which ad would show.
using System;

public static class AdMediator {
	public static void showInterstitial(){
		Console.WriteLine("ad: interstitial");
	}
}

public static class AddsCalling {
	public static void SplasAds(){
		Console.WriteLine("ad: splash");
	}
}
