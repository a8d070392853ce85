/*
 * Shows a featured-game banner on this object's SpriteRenderer and opens its link when clicked.
 * FetchDetails downloads JSON for GameID, deserializes it into a FeaturedGameModel and starts the
 * Fetcher coroutine. Fetcher downloads the image, swaps in a new sprite, stores the link in HitUrl
 * and reveals FeatText. OnMouseDown reads HitUrl, so clicks do nothing until an image has loaded.
 */
using Newtonsoft.Json;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Net;
using UnityEngine;

public class FeatureApp : MonoBehaviour
{
    [SerializeField]
    GameObject FeatText;
    [SerializeField]
    string GameID;
    string HitUrl = string.Empty;
    Sprite fetched;
    void Start()
    {
        FetchDetails();
        // Runs once immediately, then every 30 seconds after a first 30-second wait.
        InvokeRepeating("FetchDetails", 30, 30);
    }

    IEnumerator Fetcher(FeaturedGameModel model)
    {
        WWW www = new WWW(model.ImageUrl);    // using WWW method 

        yield return www;

        Texture2D texture = www.texture;    // each read of www.texture makes a new texture
        if (texture == null)
        {
            Debug.Log("warr gya");
            yield break;
        }

        // The previous sprite and its texture are destroyed first, so periodic refreshes do not
        // pile up textures.
        if (fetched != null)
        {
            Destroy(fetched.texture);
            Destroy(fetched);
        }
        fetched = Sprite.Create(texture, new Rect(0, 0, texture.width, texture.height), new Vector3(0, 0, 0));
        GetComponent<SpriteRenderer>().sprite = fetched;
        HitUrl = model.HitUrl;
        FeatText.SetActive(true);
    }
    public async void FetchDetails()
    {
        try
        {
            using (WebClient client = new WebClient())
            {
                string data = await client.DownloadStringTaskAsync("http://featured.example/DataServer/FeaturedGame?gm=" + GameID);
                FeaturedGameModel Model = JsonConvert.DeserializeObject<FeaturedGameModel>(data);
                StartCoroutine("Fetcher", Model);
            }

        }
        catch (Exception ex)
        {
            Debug.Log("An exception occurred while fetching the details.");
            // Any download or parse failure hides the whole banner object.
            gameObject.SetActive(false);
        }
    }

    public void OnMouseDown()
    {
        if (HitUrl == string.Empty) return;
        Uri target;
        if (!Uri.TryCreate(HitUrl, UriKind.Absolute, out target)) return;
        if (target.Scheme != Uri.UriSchemeHttp && target.Scheme != Uri.UriSchemeHttps) return;
        Application.OpenURL(target.AbsoluteUri);
    }
}
