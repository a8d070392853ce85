/*
 * Gender values with fixed integer codes, where zero means unknown.
 */
namespace GoogleMobileAds.Api
{
	public enum Gender
	{
		Unknown = 0,
		Male = 1,
		Female = 2,
	}
}
