// Stand-in for the Google Mobile Ads plugin for Unity, with the native iOS SDK's calls: no ad network
// is reached here; each load, show, hide and destroy writes one console line, and an interstitial is loaded
// only where a test's own call makes it so. Compiled with the game, beside the plugin's own files,
// since they hold the AdPosition and Gender that this API takes.
using System;
using System.Collections.Generic;
using UnityEngine;

namespace GoogleMobileAds.Api
{
	public class AdSize
	{
		public int Width { get; }
		public int Height { get; }

		public AdSize(int width, int height)
		{
			Width = width;
			Height = height;
		}

		public static readonly AdSize Banner = new AdSize(320, 50);
	}

	public class AdRequest
	{
		public List<string> Keywords { get; } = new List<string>();
		public List<string> TestDevices { get; } = new List<string>();
		public DateTime? Birthday { get; set; }
		public Gender? Gender { get; set; }
		public bool? TagForChildDirectedTreatment { get; set; }
		public Dictionary<string, string> Extras { get; } = new Dictionary<string, string>();

		public class Builder
		{
			public AdRequest Build() => new AdRequest();
		}
	}

	public class AdFailedToLoadEventArgs : EventArgs { }

	public class BannerView
	{
		readonly string adUnitId;
		readonly AdSize size;
		readonly AdPosition position;

		public BannerView(string adUnitId, AdSize adSize, AdPosition position)
		{
			this.adUnitId = adUnitId;
			size = adSize;
			this.position = position;
		}

		public void LoadAd(AdRequest request)
		{
			Engine.Print($"AdMob loads a {size.Width}x{size.Height} banner for {adUnitId} at {position}");
		}

		public void Show()
		{
			Engine.Print("AdMob shows the banner");
		}

		public void Hide()
		{
			Engine.Print("AdMob hides the banner");
		}
	}

	public class InterstitialAd
	{
		// Whether a load gets an ad; never over this machine's network.
		internal static bool fills;
		readonly string adUnitId;
		bool loaded;

		public InterstitialAd(string adUnitId)
		{
			this.adUnitId = adUnitId;
		}

		public void LoadAd(AdRequest request)
		{
			loaded = fills;
			Engine.Print($"AdMob loads an interstitial for {adUnitId}: {(loaded ? "loaded" : "no fill")}");
		}

		public bool IsLoaded() => loaded;

		public void Show()
		{
			loaded = false;
			Engine.Print("AdMob shows the interstitial");
		}

		public void Destroy()
		{
			Engine.Print("AdMob destroys the interstitial");
		}
	}
}

namespace GoogleMobileAds.iOS
{
	// The native request is the list of what each call gave it, read back by its handle.
	internal static class Externs
	{
		static readonly List<List<string>> requests = new List<List<string>>();

		internal static List<string> Request(IntPtr request) => requests[(int)request - 1];

		public static IntPtr GADUCreateRequest()
		{
			requests.Add(new List<string>());
			return (IntPtr)requests.Count;
		}

		public static void GADUAddKeyword(IntPtr request, string keyword) => Request(request).Add("keyword " + keyword);
		public static void GADUAddTestDevice(IntPtr request, string deviceId) => Request(request).Add("test device " + deviceId);
		public static void GADUSetBirthday(IntPtr request, int year, int month, int day) => Request(request).Add($"birthday {year}-{month}-{day}");
		public static void GADUSetGender(IntPtr request, int genderEnum) => Request(request).Add("gender " + genderEnum);
		public static void GADUTagForChildDirectedTreatment(IntPtr request, bool childDirected) => Request(request).Add("child directed " + childDirected);
		public static void GADUSetExtra(IntPtr request, string key, string value) => Request(request).Add($"extra {key}={value}");
		public static void GADUSetRequestAgent(IntPtr request, string requestAgent) => Request(request).Add("request agent " + requestAgent);
	}
}
