// Stand-ins for the ad SDKs (Unity Ads, Chartboost, AdMob): no network; each counts and prints the
// interstitials it was asked to show. Whether a Unity ad is ready is a flag the start or a test sets.
using System;
using UnityEngine;

namespace UnityEngine.Advertisements
{
	public static class Advertisement
	{
		public static bool Ready;
		public static int Shown;
		public static bool IsReady() => Ready;
		public static void Show() => Console.WriteLine("Unity ad " + ++Shown);
	}
}

namespace ChartboostSDK
{
	public class CBLocation
	{
		public string name;
		public static CBLocation locationFromName(string name) => new CBLocation { name = name };
	}

	public static class Chartboost
	{
		public static int Shown;
		public static void showInterstitial(CBLocation location) => Console.WriteLine("Chartboost ad " + ++Shown + " at " + location.name);
	}
}

/// <summary>The AdMob component that GamePlayButtons finds on the object tagged "Admob".</summary>
public class AdmobAds : MonoBehaviour
{
	public static int Shown;
	public void ShowInterstitial() => Console.WriteLine("AdMob ad " + ++Shown);
}
