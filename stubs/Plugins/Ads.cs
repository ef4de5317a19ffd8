// Stand-in for the ad and attribution plug-ins, written from what the game's scripts call: the AppLovin
// mediation adapter's Initialize (Notification.Awake) and AppsFlyer.trackRichEvent (level, achievement and
// purchase events). There are no ads and no attribution here: both do nothing.
using System.Collections.Generic;

namespace GoogleMobileAds.Api.Mediation.AppLovin {
	public class AppLovin {
		public static void Initialize() {
		}
	}
}

public class AppsFlyer {
	public static void trackRichEvent(string eventName, Dictionary<string, string> eventValues) {
	}
}
