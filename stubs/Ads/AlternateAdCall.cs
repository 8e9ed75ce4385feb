// Stand-in for the fallback interstitial call (ad services are not rebuilt).
public static class AlternateAdCall {

	public static void CallInterstitialAd (string placement) {
		AdLog.Write ("Fallback interstitial requested for " + placement);
	}
}
