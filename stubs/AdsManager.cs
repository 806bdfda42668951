// Stand-in for the ad networks (AdMob, Chartboost, Leadbolt): each call prints the ad it would show or hide.
using System;

public static class AdsManager
{
	public static void ShowBanner() => Console.WriteLine("ad: show banner");
	public static void HideBanner() => Console.WriteLine("ad: hide banner");
	public static void ShowAdmobInterstitial() => Console.WriteLine("ad: show AdMob interstitial");
	public static void ShowChartboostInterstitial() => Console.WriteLine("ad: show Chartboost interstitial");
	public static void ShowLeadboltInterstial() => Console.WriteLine("ad: show Leadbolt interstitial");
}
