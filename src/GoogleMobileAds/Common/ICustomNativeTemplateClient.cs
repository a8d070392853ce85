/*
 * Sets out access to one loaded custom native template ad: its template id, the list of its asset
 * names, and the text or image bytes stored under a given asset name. It also reports clicks on a
 * named asset and records impressions. The names from GetAvailableAssetNames are the keys to pass
 * to GetText, GetImageByteArray and PerformClick.
 */
using System.Collections.Generic;

namespace GoogleMobileAds.Common
{
	public interface ICustomNativeTemplateClient
	{
		/// <summary> Returns the template id of the current custom native template ad.</summary>
		string GetTemplateId();

		/// <summary> Returns the image asset byte array for the specified key in the
		/// current custom native template ad.</summary>
		byte[] GetImageByteArray(string key);

		/// <summary> Returns a list of all the asset names defined for the current
		/// custom native template ad.</summary>
		List<string> GetAvailableAssetNames();

		/// <summary> Returns the text asset for the specified key in the current
		/// custom native template ad.</summary>
		string GetText(string key);

		/// <summary> Performs a click on the asset with name specified by the
		/// <c>assetName</c> parameter.</summary>
		void PerformClick(string assetName);

		/// <summary> Records an impression to the current custom native ad for use
		/// in tracking revenue.</summary>
		void RecordImpression();
	}
}
