// Stand-in for the ads service: no ads are shown; each call prints what it would show or hide.
using System;

public static class AdsManager
{
	public static void ShowAd ()
	{
		Console.WriteLine ("Ads: show full-screen ad");
	}

	public static void ShowBannerBC ()
	{
		Console.WriteLine ("Ads: show banner");
	}

	public static void HideBannerBC ()
	{
		Console.WriteLine ("Ads: hide banner");
	}
}
