/*
 * Opens a browser share page on Facebook, Twitter, Tumblr or Pinterest for a given link by adding
 * URL-escaped query parameters to each site's share address and passing the result to
 * Application.OpenURL. Every member is static, so no instance is needed, and ShareUrl and texture
 * are shared by all callers. LoadImage is a separate coroutine that downloads an image into
 * texture.
 */
using UnityEngine;
using System.Collections;

public class ShareOnFacebook : MonoBehaviour {
	public static string ShareUrl;		//Facebook share url.
	private const string FACEBOOK_ADDRESS = "https://www.facebook.com/sharer/sharer.php";		//Facebook API.
	public static Texture2D texture;
	private const string TWITTER_ADDRESS = "http://twitter.com/intent/tweet";
	private const string TWEET_LANGUAGE = "en";
	private const string ORIGNAL_REFER = "http://www.sharedgame.example";
	private const string TLUMBR_ADDRESS = "https://www.tumblr.com/share/photo";
	private const string PINTREST_ADDRESS = "http://www.pinterest.com/pin/create/button/";
	private const string INSTAGRAM_ADDRESS = "http://twitter.com/intent/tweet";


	/// <summary>
	/// Must be started with StartCoroutine, and texture is only assigned once the download has
	/// finished, so read it after the coroutine completes.
	/// </summary>
	public static IEnumerator LoadImage(string loadPath){
		WWW loader = new WWW(loadPath);
		yield return loader;
		texture = loader.texture;
	}
	
	//Method to lauch that share dialog.
	public static void facebook(string url){
		Application.OpenURL(FACEBOOK_ADDRESS +
			"?u=" + WWW.EscapeURL(url));
	}



	//Method to lauch twitter share dialog.
	public static void Twitter(string url){
		// The referer and language are fixed constants, and only the passed link becomes the tweet
		// text.
		Application.OpenURL(TWITTER_ADDRESS +
			"?text=" + WWW.EscapeURL(url)+
			"&" + "original_referer=" + WWW.EscapeURL(ORIGNAL_REFER) +
			"&" + "lang=" + WWW.EscapeURL(TWEET_LANGUAGE));
	}
	//Tumblr share

	//Method for tumblr share
	public static void Tlumbr(string url, string name){
		Application.OpenURL(TLUMBR_ADDRESS +
			"?source=" + WWW.EscapeURL(url) +
			"&caption="+  WWW.EscapeURL(name) +
			"&click_thru=" + WWW.EscapeURL(ORIGNAL_REFER));
	}

	//Method for pintrest share
	public static void Pintrest(string url){
		Application.OpenURL(PINTREST_ADDRESS +
			"?media=" + WWW.EscapeURL(url));
	}

	public static void Instagram(string url){
		Application.OpenURL(TWITTER_ADDRESS +
			"?text=" + WWW.EscapeURL(url)+
			"&" + "original_referer=" + WWW.EscapeURL(ORIGNAL_REFER) +
			"&" + "lang=" + WWW.EscapeURL(TWEET_LANGUAGE));
	}
}
