// Stand-in for the ad SDK: it shows no ad, and prints each request with the section and type set.
using System;

public static class AdController {
	public const int TYPE_DISPLAY = 1;
	static string section;
	static int type;

	public static void initAdWithSectionId (string sectionId, int adType) {
		section = sectionId;
		type = adType;
	}

	public static void loadAd () {
		Console.WriteLine ("ad requested: section " + section + ", type " + type);
	}
}
