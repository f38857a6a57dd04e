// Stand-in for the Chartboost ads plug-in (ChartboostSDK): caching an interstitial succeeds at
// once; showing one records it in Chartboost.shown and uncaches it.
using System.Collections.Generic;

namespace ChartboostSDK {

	public class CBLocation {
		public static readonly CBLocation Default = new CBLocation("Default");
		public static readonly CBLocation Static = new CBLocation("Static");

		public readonly string name;
		CBLocation(string name) { this.name = name; }
		public override string ToString() { return name; }
	}

	public static class Chartboost {
		// Locations whose interstitials were shown, in order.
		public static List<string> shown = new List<string>();
		static HashSet<string> cached = new HashSet<string>();

		public static bool hasInterstitial(CBLocation location) {
			return cached.Contains(location.name);
		}

		public static void cacheInterstitial(CBLocation location) {
			cached.Add(location.name);
		}

		public static void showInterstitial(CBLocation location) {
			if (cached.Remove(location.name)) shown.Add(location.name);
		}
	}
}
