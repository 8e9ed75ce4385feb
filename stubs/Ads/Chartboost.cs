// Stand-in for the Chartboost SDK (ad services are not rebuilt): interstitials cached and shown by location.
using System.Collections.Generic;

namespace ChartboostSDK {

	public class CBLocation {

		public static readonly CBLocation Default = new CBLocation ("Default");

		readonly string location;

		CBLocation (string location) {
			this.location = location;
		}

		public override string ToString () {
			return location;
		}
	}

	public static class Chartboost {

		static readonly HashSet<CBLocation> cached = new HashSet<CBLocation> ();

		public static void cacheInterstitial (CBLocation location) {
			// Caching here succeeds at once, so hasInterstitial is true straight away, unlike
			// Chartboost, which first downloads the ad.
			cached.Add (location);
			AdLog.Write ("Chartboost interstitial requested at " + location);
		}

		public static bool hasInterstitial (CBLocation location) {
			return cached.Contains (location);
		}

		public static void showInterstitial (CBLocation location) {
			if (cached.Remove (location))
				AdLog.Write ("Chartboost interstitial shown at " + location);
		}

		internal static void Reset () {
			cached.Clear ();
		}
	}
}
