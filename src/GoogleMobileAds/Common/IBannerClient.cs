namespace GoogleMobileAds.Common
{
	using System;
	using GoogleMobileAds.Api;

	/// <summary>
	/// Banner backend for one platform; the other calls act on the view made by CreateBannerView.
	/// </summary>
	internal interface IBannerClient
	{
		// Raised when an ad is loaded into the banner view.
		event EventHandler<EventArgs> OnAdLoaded;
		
		// Raised when an ad fails to load into the banner view.
		event EventHandler<AdFailedToLoadEventArgs> OnAdFailedToLoad;
		
		// Raised when the ad is opened.
		event EventHandler<EventArgs> OnAdOpening;
		
		// Raised when the ad is closed.
		event EventHandler<EventArgs> OnAdClosed;
		
		// Raised when the ad is about to return back to the app after a tap on
		// an ad's click-through.
		event EventHandler<EventArgs> OnAdLeavingApplication;

		/// <summary>
		/// Takes the ad unit, the size and the screen position once, when the view is made.
		/// </summary>
		void CreateBannerView(string adUnitId, AdSize adSize, AdPosition position);
		
		void LoadAd(AdRequest request);
		
		void ShowBannerView();
		
		void HideBannerView();
		
		void DestroyBannerView();
	}
}
