/*
 * Runs the main scene through Launch and checks ad behaviour by printed output, saved files and
 * controller state. Rewarded videos add coins to the saved settings and the on-screen count, and
 * the priority list is fetched and cached in AdsPrefs.data. Interstitials fall through the list to
 * a network that shows, and the featured game refreshes its sprite and opens only web links.
 */
using System.Collections.Generic;
using System.IO;
using System.Net;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class AdsTests
{
    [Fact]
    public void WatchingAnAdAddsTenSavedCoins()
    {
        using (var game = new Launch("MainScene"))
        {
            game.Do("wait 1", "click WatchAD");
            Assert.Contains("AdMob rewarded video shown", game.Output);
            // A fresh DataCentre reads the stored settings, so this checks that the coins were
            // saved and not only held in memory.
            Assert.Equal(10, new DataCentre().LoadGameSetting(20).Coins);
            Assert.Equal("10", Launch.Find<Text>("Text").text);
            // A second watch must take the total from 10 to 20, so the reward adds to the saved
            // coins rather than setting them.
            game.Do("click WatchAD");
            Assert.Equal(20, new DataCentre().LoadGameSetting(20).Coins);
        }
    }

    [Fact]
    public void TheListIsFetchedAndCachedAndTheBannerShown()
    {
        using (var game = new Launch("MainScene"))
        {
            game.Do("wait 1");
            List<AdsRetrieval> cached = SaveAdsPrefs.AdsPriorityController.Load();
            Assert.Equal(new[] { "Admob", "Unity", "Audience Network" }, cached.ConvertAll(ad => ad.AdName));
            Assert.True(File.Exists(Path.Combine(game.Data, "AdsPrefs.data")));
            Assert.Equal(3, AdManager.AdController.PriorityList.Count);
            Assert.Contains("AdMob banner shown", game.Output);
        }
    }

    [Fact]
    public void AnEmptyCachedListIsFetchedAgainAndNoBannerWaitsForAMissingOne()
    {
        string data = Launch.NewData();
        // The cache starts as an empty list; holding three entries after the load shows that an
        // empty cache is fetched again like a missing one.
        File.WriteAllText(Path.Combine(data, "AdsPrefs.data"), "[]");
        using (var game = new Launch("MainScene", data))
        {
            game.Do("wait 1");
            Assert.Equal(3, SaveAdsPrefs.AdsPriorityController.Load().Count);
        }

        IWebProxy proxy = WebRequest.DefaultWebProxy;
        // With the default proxy pointed at a local address the fetch is expected to fail, and the
        // list must then stay null with no banner shown.
        WebRequest.DefaultWebProxy = new WebProxy("http://127.0.0.1:9");
        try
        {
            using (var game = new Launch("MainScene"))
            {
                game.Do("wait 1");
                Assert.Null(AdManager.AdController.PriorityList);
                Assert.DoesNotContain("AdMob banner shown", game.Output);
            }
        }
        finally
        {
            // Restoring in finally keeps the changed proxy out of later tests even when an
            // assertion fails.
            WebRequest.DefaultWebProxy = proxy;
        }
    }

    [Fact]
    public void AnInterstitialFallsBackToTheNextReadyNetwork()
    {
        using (var game = new Launch("MainScene"))
        {
            AdManager ads = AdManager.AdController;
            // Audience Network comes first here and is expected not to show, so Unity at index 1
            // shows the video and PriorityAdNumer records that index.
            ads.PriorityList = new List<AdsRetrieval> { new AdsRetrieval { AdName = "Audience Network", Priority = 1 }, new AdsRetrieval { AdName = "Unity", Priority = 2 }, new AdsRetrieval { AdName = "Admob", Priority = 3 } };
            ads.InterstialButton();
            Assert.Contains("Unity Ads shown: video", game.Output);
            Assert.DoesNotContain("AdMob interstitial shown", game.Output);
            Assert.Equal(1, ads.PriorityAdNumer);

            // After the swap Admob sits where Unity was, so the next interstitial is expected to
            // be shown by AdMob.
            ads.PriorityList[1].AdName = "Admob";
            ads.PriorityList[2].AdName = "Unity";
            ads.InterstialButton();
            Assert.Contains("AdMob interstitial shown", game.Output);
        }
    }

    [Fact]
    public void TheFeaturedGameShowsAndOpensOnlyWebLinks()
    {
        using (var game = new Launch("MainScene"))
        {
            Assert.True(Launch.Shown("FeatText"));
            Sprite first = Launch.Find<SpriteRenderer>("FeatureApp").sprite;
            Assert.NotNull(first);
            game.Do("wait 31");
            // The overloaded == counts a destroyed object as null, so this is true only if the
            // first sprite was destroyed when a newer one replaced it.
            Assert.True(first == null, "the sprite of the last fetch is destroyed");
            Assert.True(Launch.Find<SpriteRenderer>("FeatureApp").sprite != null);
            game.Do("click FeatureApp");
            Assert.Contains("OpenURL: https://play.google.com/store/apps/details?id=com.example.featured", game.Output);

            // A javascript: address in HitUrl checks that a click opens nothing but web links.
            Launch.Find<FeatureApp>("FeatureApp").Set("HitUrl", "javascript:alert(1)");
            game.Do("click FeatureApp");
            Assert.DoesNotContain("OpenURL: javascript", game.Output);
        }
    }
}
