using System.Collections.Generic;
using System.IO;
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
            game.Do("click WatchAD");
            Assert.Contains("AdMob rewarded video shown", game.Output);
            Assert.Equal(10, new DataCentre().LoadGameSetting(20).Coins);
            Assert.Equal("10", Launch.Find<Text>("Text").text);
            game.Do("click WatchAD");
            Assert.Equal(20, new DataCentre().LoadGameSetting(20).Coins);
        }
    }

    [Fact]
    public void TheListIsFetchedAndCachedAndTheBannerShown()
    {
        using (var game = new Launch("MainScene"))
        {
            List<AdsRetrieval> cached = SaveAdsPrefs.AdsPriorityController.Load();
            Assert.Equal(new[] { "Admob", "Unity", "Audience Network" }, cached.ConvertAll(ad => ad.AdName));
            Assert.True(File.Exists(Path.Combine(game.Data, "AdsPrefs.data")));
            Assert.Equal(3, AdManager.AdController.PriorityList.Count);
            Assert.Contains("AdMob banner shown", game.Output);
        }
    }

    [Fact]
    public void AnInterstitialFallsBackToTheNextReadyNetwork()
    {
        using (var game = new Launch("MainScene"))
        {
            AdManager ads = AdManager.AdController;
            ads.PriorityList = new List<AdsRetrieval> { new AdsRetrieval { AdName = "Audience Network", Priority = 1 }, new AdsRetrieval { AdName = "Unity", Priority = 2 }, new AdsRetrieval { AdName = "Admob", Priority = 3 } };
            ads.InterstialButton();
            Assert.Contains("Unity Ads shown: video", game.Output);
            Assert.DoesNotContain("AdMob interstitial shown", game.Output);
            Assert.Equal(1, ads.PriorityAdNumer);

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
            Assert.NotNull(Launch.Find<SpriteRenderer>("FeatureApp").sprite);
            game.Do("click FeatureApp");
            Assert.Contains("OpenURL: https://play.google.com/store/apps/details?id=com.example.featured", game.Output);

            Launch.Find<FeatureApp>("FeatureApp").Set("HitUrl", "javascript:alert(1)");
            game.Do("click FeatureApp");
            Assert.DoesNotContain("OpenURL: javascript", game.Output);
        }
    }
}
