/*
 * Checks the menu controller and the ads manager through the lines the browser and ad-network
 * output prints. Menu builds the menu scene by reflection. AdsTests choose which network has an ad
 * by setting InterstitialAd.fills and Advertisement.ready before the first step, which runs the
 * start-up work, and then compare printed lines.
 */
using System.Linq;
using GoogleMobileAds.Api;
using GoogleMobileAds.iOS;
using UnityEngine;
using UnityEngine.Advertisements;
using UnityEngine.UI;
using Xunit;

public class MenuTests : SceneTest
{
	// The menu scene: an AdsManager object, twenty buttons named "1" to "10" (the lock overlays
	// likewise) and the three panels.
	static MainMenuController Menu()
	{
		GameObject ads = new GameObject("AdsManager");
		ads.AddComponent<AdsManager>();
		MainMenuController menu = new GameObject("menu").AddComponent<MainMenuController>();
		menu.AdsManager = ads;
		// Button names drop "btn" and a trailing 'L', so "btn7L" and "btn7" both become "7".
		foreach (var field in typeof(MainMenuController).GetFields().Where(f => f.FieldType == typeof(Button) || f.Name.EndsWith("Panel")))
			field.SetValue(menu, field.FieldType == typeof(Button) ? new GameObject(field.Name.Substring(3).TrimEnd('L')).AddComponent<Button>() : new GameObject(field.Name));
		return menu;
	}

	static string Panels(MainMenuController menu) => $"{menu.mainPanel.activeSelf} {menu.stagePanel.activeSelf} {menu.loadingPanel.activeSelf}";

	/// <summary>
	/// With no value stored, one lock is expected hidden. The counts give how many leading locks
	/// are hidden.
	/// </summary>
	[Theory]
	[InlineData(null, 1)]
	[InlineData(3, 3)]
	[InlineData(10, 8)]
	public void StartShowsAnAdAndHidesTheLocksOfPassedStages(int? levelPassed, int hidden)
	{
		if (levelPassed != null)
			PlayerPrefs.SetInt("levelPassed", (int)levelPassed);
		MainMenuController menu = Menu();
		Engine.Step(0.25f);
		var locks = Enumerable.Range(1, 10).Select(n => (Button)typeof(MainMenuController).GetField($"btn{n}L").GetValue(menu));
		// Lock n stays shown exactly when n is greater than the hidden count.
		Assert.Equal(Enumerable.Range(1, 10).Select(n => n > hidden), locks.Select(b => b.gameObject.activeSelf));
		// AdsManager's start-up shows Chartboost once, as AdsTests checks, so the menu's start
		// accounts for the second show.
		Assert.Equal(2, Printed().Count(line => line == "Chartboost shows an interstitial at Default"));
	}

	[Fact]
	public void PlayShowsLoadingThenTheStagesFiveSecondsLater()
	{
		MainMenuController menu = Menu();
		menu.PlayTapped();
		Assert.Equal("False False True", Panels(menu));
		// The loading panel holds through 4.75 seconds and gives way to the stages at 5.
		Run(4.75f);
		Assert.Equal("False False True", Panels(menu));
		Run(0.25f);
		Assert.Equal("False True False", Panels(menu));
	}

	[Theory]
	[InlineData("8", 8, 1)]
	[InlineData("9", 0, 0)]
	public void AStageButtonStoresItsLevelAndLoadsSceneOne(string name, int level, int scene)
	{
		MainMenuController menu = Menu();
		menu.loadLevel(new GameObject(name));
		Assert.Equal("False False True", Panels(menu));
		Assert.Equal(level, PlayerPrefs.GetInt("level", 0));
		Assert.Equal(scene, Application.loadedLevel);
	}

	[Fact]
	public void LinksOpenTheirAddresses()
	{
		MainMenuController menu = Menu();
		menu.rateus();
		menu.likefacebook();
		menu.liketwitter();
		// Each link prints one browser line, in call order.
		Assert.Equal(new[] { "browser opens market://details?id=com.examplestudio.crocodile",
			"browser opens https://www.facebook.com/examplestudio/", "browser opens https://twitter.com/ExampleStudio" }, Printed());
	}
}

public class AdsTests : SceneTest
{
	/// <summary>
	/// This line appears whenever an interstitial load runs with fills false, which SceneTest sets
	/// for each test.
	/// </summary>
	const string NoFill = "AdMob loads an interstitial for YOUR_ADMOB_INTERSTITIAL_AD_UNIT_ID: no fill";

	static AdsManager Ads() => new GameObject("AdsManager").AddComponent<AdsManager>();

	[Fact]
	public void StartLoadsTheBannerShowsAnAdAndCachesChartboost()
	{
		Ads();
		Engine.Step(0.25f);
		// The expected order at start-up: banner load, a Chartboost show, the interstitial load,
		// then the two Chartboost caches.
		Assert.Equal(new[] { "AdMob loads a 320x50 banner for YOUR_ADMOB_BANNER_AD_UNIT_ID at Bottom", "Chartboost shows an interstitial at Default",
			NoFill, "Chartboost caches an interstitial at Main Menu", "Chartboost caches a rewarded video at Main Menu" }, Printed());
	}

	[Theory]
	[InlineData(true, false, "AdMob shows the interstitial", null)]
	[InlineData(false, true, "Unity Ads shows an ad", NoFill)]
	[InlineData(false, false, "Chartboost shows an interstitial at Default", NoFill)]
	public void TheChainShowsTheFirstNetworkWithAnAd(bool admobLoaded, bool unityReady, string shown, string requested)
	{
		AdsManager ads = Ads();
		InterstitialAd.fills = admobLoaded;
		Advertisement.ready = unityReady;
		Engine.Step(0.25f);
		int before = Printed().Length;
		// Clearing fills makes any reload print the no-fill line.
		InterstitialAd.fills = false;
		ads.showAdNow();
		Assert.Equal(new[] { shown, requested == null ? null : "AdMob destroys the interstitial", requested }.Where(line => line != null), Printed().Skip(before));
	}

	[Fact]
	public void TheScheduleShowsAgainAfterFiftyThenSeventyThenNinetySeconds()
	{
		Ads().showAd();
		// Pairs of time and total shows: one at start, then at 50, 120 and 210 seconds, gaps of
		// 50, 70 and 90.
		foreach (var (at, shows) in new[] { (49, 2), (50, 3), (119, 3), (120, 4), (209, 4), (210, 5) })
		{
			Run(at - Time.time, 1);
			Assert.Equal(shows, Printed().Count(line => line == "Chartboost shows an interstitial at Default"));
		}
	}

	[Fact]
	public void TapjoyFailureIsLoggedAndSuccessDoesNothing()
	{
		AdsManager ads = Ads();
		ads.HandleConnectSuccess();
		ads.HandleConnectFailure();
		Assert.Equal(new[] { "log: Tapjoy Connect Failure" }, Printed());
	}

	[Fact]
	public void TheIosRequestCopiesEverySetFieldThenTheAgentAndSkipsTheRest()
	{
		Assert.Equal(new[] { "request agent unity-3.0.3" }, Externs.Request(Utils.BuildAdRequest(new AdRequest.Builder().Build())));
		AdRequest request = new AdRequest.Builder().Build();
		request.Keywords.Add("crocodile");
		request.TestDevices.Add("device");
		// Only the date reaches the native request; the time of day is dropped.
		request.Birthday = new System.DateTime(1990, 4, 12, 8, 30, 0);
		// Gender is passed as its enum value, 2 for Female here.
		request.Gender = Gender.Female;
		request.TagForChildDirectedTreatment = true;
		request.Extras["color_bg"] = "00FF00";
		Assert.Equal(new[] { "keyword crocodile", "test device device", "birthday 1990-4-12", "gender 2", "child directed True",
			"extra color_bg=00FF00", "request agent unity-3.0.3" }, Externs.Request(Utils.BuildAdRequest(request)));
	}
}
