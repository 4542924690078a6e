using UnityEngine;
using GoogleMobileAds.Api;

using ChartboostSDK;
using UnityEngine.Advertisements;




public class AdsManager : MonoBehaviour
{
	private BannerView bannerView;
	private InterstitialAd interstitial;
	private int adDelay = 30;
	void Awake()
	{

	}

	// Use this for initialization
	void Start()
	{
		RequestBanner();
		// Shows one ad at startup without starting the repeating schedule.
		showAdNow();
		Chartboost.cacheInterstitial(CBLocation.MainMenu);
		Chartboost.cacheRewardedVideo(CBLocation.MainMenu);
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	
	public void showAd()
	{
		// Each call adds 20 seconds before the next, so gaps run 50, 70, 90 seconds and keep
		// growing.
		adDelay += 20;
		Invoke("showAd", adDelay);
		// Falls back from the AdMob interstitial to Unity Ads, then Chartboost, requesting a new
		// interstitial whenever another network was used.
		if(interstitial != null)
		{
			if(interstitial.IsLoaded())
			{
				interstitial.Show();
			}
			else if(Advertisement.IsReady())
			{
				Advertisement.Show();
				RequestInterstitial();
			}
			else
			{
				Chartboost.showInterstitial(CBLocation.Default);
				RequestInterstitial();
			}
		}
		else if(Advertisement.IsReady())
		{
			Advertisement.Show();
			RequestInterstitial();
		}
		else
		{
			Chartboost.showInterstitial(CBLocation.Default);
			RequestInterstitial();
		}


	}

	public void showAdNow()
	{
		if(interstitial != null)
		{
			if(interstitial.IsLoaded())
			{
				interstitial.Show();
			}
			else if(Advertisement.IsReady())
			{
				Advertisement.Show();
				RequestInterstitial();
			}
			else
			{
				Chartboost.showInterstitial(CBLocation.Default);
				RequestInterstitial();
			}
		}
		else if(Advertisement.IsReady())
		{
			Advertisement.Show();
			RequestInterstitial();
		}
		else
		{
			Chartboost.showInterstitial(CBLocation.Default);
			RequestInterstitial();
		}
	}

	public void HandleConnectSuccess()
	{

	}
	
	
	// Notification that Tapjoy connect call failed.
	public void HandleConnectFailure()
	{
		Debug.Log("Tapjoy Connect Failure");
	}

	private void RequestBanner()
	{
		// Placeholder unit id; a real AdMob banner id must go here.
		string adUnitId = "YOUR_ADMOB_BANNER_AD_UNIT_ID";
		
		// Create a 320x50 banner at the bottom of the screen.
		bannerView = new BannerView(
			adUnitId,
			AdSize.Banner,
			AdPosition.Bottom);

		// Create an empty ad request.
		AdRequest request = new AdRequest.Builder().Build();
		
		// Load the banner with the request.
		bannerView.LoadAd(request);
	}
	private void hideBanner()
	{
		bannerView.Hide();
	}
	
	private void showBanner()
	{
		bannerView.Show();
	}

	private void RequestInterstitial()
	{
		string adUnitId = "YOUR_ADMOB_INTERSTITIAL_AD_UNIT_ID";
		
		// Release the previous interstitial before creating a new one.
		if(interstitial != null)
		{
			interstitial.Destroy();
		}
		// Create an interstitial.
		interstitial = new InterstitialAd(adUnitId);
		
		// Create an empty ad request.
		AdRequest request = new AdRequest.Builder().Build();
		
		// Load the interstitial with the request.
		interstitial.LoadAd(request);
	}

}
