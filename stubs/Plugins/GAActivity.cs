// Stand-in for the Google Analytics Android bridge (GoogleAnalytics.GAActivity): records each
// call in GAActivity.calls as "method:arg/arg/..." (null arguments as "null").
using System.Collections.Generic;

namespace GoogleAnalytics {

	public static class GAActivity {
		public static List<string> calls = new List<string>();

		public static void Call(string method, params object[] args) {
			List<string> parts = new List<string>();
			if (args != null)
				foreach (object a in args) parts.Add(a == null ? "null" : a.ToString());
			calls.Add(method + ":" + string.Join("/", parts));
		}
	}
}
