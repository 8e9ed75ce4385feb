// Stand-in for the Google Mobile Ads SDK (ad services are not rebuilt): an interstitial is loaded, then shown once.
namespace GoogleMobileAds.Api {

	public class AdRequest {

		public class Builder {

			public AdRequest Build () {
				return new AdRequest ();
			}
		}
	}

	public class InterstitialAd {

		readonly string adUnitId;
		bool loaded;

		public InterstitialAd (string adUnitId) {
			this.adUnitId = adUnitId;
		}

		public void LoadAd (AdRequest request) {
			loaded = true;
			AdLog.Write ("AdMob interstitial requested for " + adUnitId);
		}

		public bool IsLoaded () {
			return loaded;
		}

		public void Show () {
			if (!loaded)
				return;
			loaded = false;
			AdLog.Write ("AdMob interstitial shown for " + adUnitId);
		}
	}
}
