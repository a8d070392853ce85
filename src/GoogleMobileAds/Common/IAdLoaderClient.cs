/*
 * Sets out what an ad loader client must provide: LoadAd takes an AdRequest, and the result comes
 * back through either the custom native template loaded event or the failed-to-load event, so
 * handlers should be attached before LoadAd is called.
 */
using System;
using GoogleMobileAds.Api;

namespace GoogleMobileAds.Common
{
	public interface IAdLoaderClient
	{
		/// <summary> This event is called when a custom native template ad is
		/// loaded.</summary>
		event EventHandler<CustomNativeEventArgs> OnCustomNativeTemplateAdLoaded;

		/// <summary> This event is called when an ad has failed to load. </summary>
		event EventHandler<AdFailedToLoadEventArgs> OnAdFailedToLoad;

		/// <summary> Loads an ad with the specified configurations. </summary> 
		void LoadAd(AdRequest request);

	}
}
