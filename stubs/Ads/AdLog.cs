// Not an SDK: the record the ad SDK stand-ins share; each ad shown or requested prints one line and is kept here.
using System;
using System.Collections.Generic;

public static class AdLog {

	public static readonly List<string> lines = new List<string> ();

	internal static void Write (string line) {
		lines.Add (line);
		Console.WriteLine ("Ad: " + line);
	}

	internal static void Reset () {
		lines.Clear ();
		ChartboostSDK.Chartboost.Reset ();
		UnityEngine.Advertisements.Advertisement.Reset ();
		GssAdSdk.TenlogixAds.tenlogixAdsSdk_initialized = false;
	}
}
