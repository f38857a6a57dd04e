// Stand-in for the Vungle video ads plug-in: init records the app ids; playAd plays an ad to a
// completed view at once (onAdStartedEvent, then onAdFinishedEvent) and counts it in adsPlayed.
using System;

public class AdFinishedEventArgs {
	public bool IsCompletedView;
	public double TimeWatched;
	public double TotalDuration;
}

public static class Vungle {
	public static event Action onAdStartedEvent;
	public static event Action<AdFinishedEventArgs> onAdFinishedEvent;
	public static event Action<bool> adPlayableEvent;

	// The ids of the last init (android, ios, windows); null before init.
	public static string[] appIds;
	public static int adsPlayed;

	public static void init(string androidAppId, string iosAppId, string windowsAppId) {
		appIds = new string[] { androidAppId, iosAppId, windowsAppId };
		if (adPlayableEvent != null) adPlayableEvent(true);
	}

	public static void playAd() {
		adsPlayed++;
		if (onAdStartedEvent != null) onAdStartedEvent();
		AdFinishedEventArgs args = new AdFinishedEventArgs { IsCompletedView = true, TimeWatched = 15, TotalDuration = 15 };
		if (onAdFinishedEvent != null) onAdFinishedEvent(args);
	}
}
