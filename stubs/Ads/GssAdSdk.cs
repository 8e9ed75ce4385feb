// Stand-in for the GSS ad SDK (ad services are not rebuilt): the network callbacks, the SDK's init and quit hooks and its store addresses.
using UnityEngine;

namespace GssAdSdk {

	/// <summary>
	/// The SDK calls these with its settings; here the host does.
	/// </summary>
	public abstract class GSSNetworkHandlerDelegate : MonoBehaviour {

		public abstract void NetworkCallSuccess (string data);

		public abstract void NetworkCallFailure (string errorMsg);
	}

	public static class TenlogixAds {

		public static bool tenlogixAdsSdk_initialized;

		public static void init (string data) {
			tenlogixAdsSdk_initialized = true;
			AdLog.Write ("TenlogixAds initialised with " + (data ?? "null"));
		}

		public static void onApplicationQuit () {
			AdLog.Write ("TenlogixAds quit");
		}
	}

	/// <summary>
	/// Placeholder addresses on the studio's site.
	/// </summary>
	public static class AdNetworkID_Android {

		public const string MORE_APPS_URL = "http://studio-site.example/more-apps.html";
		public const string RateApp_URL = "http://studio-site.example/rate-app.html";
	}
}
