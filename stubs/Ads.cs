// Stand-ins for the Unity Ads and Chartboost SDKs: no ad network is reached here, and each cache and
// show writes one console line. Unity Ads is ready only where a test's own call makes it so.
using UnityEngine;

namespace UnityEngine.Advertisements
{
	public static class Advertisement
	{
		internal static bool ready;

		public static bool IsReady() => ready;

		public static void Show()
		{
			Engine.Print("Unity Ads shows an ad");
		}
	}
}

namespace ChartboostSDK
{
	public sealed class CBLocation
	{
		readonly string name;

		CBLocation(string name)
		{
			this.name = name;
		}

		public static readonly CBLocation Default = new CBLocation("Default");
		public static readonly CBLocation MainMenu = new CBLocation("Main Menu");
		public override string ToString() => name;
	}

	public static class Chartboost
	{
		public static void cacheInterstitial(CBLocation location)
		{
			Engine.Print("Chartboost caches an interstitial at " + location);
		}

		public static void cacheRewardedVideo(CBLocation location)
		{
			Engine.Print("Chartboost caches a rewarded video at " + location);
		}

		public static void showInterstitial(CBLocation location)
		{
			Engine.Print("Chartboost shows an interstitial at " + location);
		}
	}
}
