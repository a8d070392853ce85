/*
 * Native ad types, with custom template as the only value, coded zero.
 */
namespace GoogleMobileAds.Api
{
	public enum NativeAdType
	{
		CustomTemplate = 0,
	};
}
