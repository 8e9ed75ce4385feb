// Stand-in for Unity Ads (ad services are not rebuilt): Initialize loads an ad, Show shows it once.
namespace UnityEngine.Advertisements {

	public static class Advertisement {

		static bool ready;

		public static void Initialize (string gameId, bool testMode) {
			ready = true;
			AdLog.Write ("Unity Ads requested for " + gameId);
		}

		public static bool IsReady () {
			return ready;
		}

		public static void Show () {
			if (!ready)
				return;
			ready = false;
			AdLog.Write ("Unity Ads shown");
		}

		internal static void Reset () {
			ready = false;
		}
	}
}
