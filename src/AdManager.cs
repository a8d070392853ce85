/*
 * Serves banner, interstitial and rewarded ads through a fallback chain. A list of AdsRetrieval
 * entries, loaded from SaveAdsPrefs, maps a priority number to a provider name, and
 * PriorityAdNumer holds the priority being tried. When that provider has nothing ready or reports
 * a failure, the number is raised and the same entry method runs again, so at most priorities 1, 2
 * and 3 are tried. Any success resets the number to 1. Start must run before the show methods, and
 * rewards add coins to the shared SessionData settings and save them.
 */
using System.Collections.Generic;
using UnityEngine;
using GoogleMobileAds.Api;
using UnityEngine.Advertisements;
using System;
using UnityEngine.UI;
using System.Threading;

public class AdManager : MonoBehaviour {

    /// <summary>
    /// Entries that pair a Priority number with an AdName. It stays null until SaveAdsPrefs returns
    /// a list, and Update keeps polling while it is null.
    /// </summary>
    public List<AdsRetrieval> PriorityList;

    /// <summary>
    /// Provider picked by GetAdsPriority and compared against "Admob", "Unity" and "Audience
    /// Network". It keeps its previous value when no entry matches the current priority.
    /// </summary>
    public string PriorityAdName;

    BannerView bannerView;
    InterstitialAd interstitial;
    private RewardBasedVideoAd rewardBasedVideo;
   


    private string AdMobAppId = "YOUR_ADMOB_APP_ID";
    private string AdMobBannerKey = "YOUR_ADMOB_BANNER_UNIT_ID";
    private string AdMobKeyInterstitial = "YOUR_ADMOB_INTERSTITIAL_UNIT_ID";
    private string AdMobRewarKey = "YOUR_ADMOB_REWARDED_UNIT_ID";

    private string gameId = "YOUR_UNITY_ADS_GAME_ID";
    public string placementId = "rewardedVideo";

    bool IsTesting;

    /// <summary>
    /// Current step in the fallback chain, held between 1 and 3 by the guards below. After a chain
    /// fails it stays at 3 until a later success sets it back to 1.
    /// </summary>
    public int PriorityAdNumer = 1;

   


    /// <summary>
    /// Set in Awake. Other scripts such as EventsTransaltor reach the ads through this field.
    /// </summary>
    public static AdManager AdController;

    void Awake()
    {

        // Keeps this object, and the ad objects it holds, alive across scene loads.
        DontDestroyOnLoad(gameObject);

        AdController = this;
    }

    void Start()
    {
        MobileAds.Initialize(AdMobAppId);

        rewardBasedVideo = RewardBasedVideoAd.Instance;

        Advertisement.Initialize(gameId, IsTesting);

        // Interstitial and rewarded ads are requested up front so that IsLoaded can already be
        // true when a button asks for them.
        RequestAdMobInterstitial();
        RequestAdMobrewarded();

        Thread.Sleep(500);

        // If the saved priority list is not available yet, Load returns null here and Update
        // retries every frame.
        PriorityList = SaveAdsPrefs.AdsPriorityController.Load();
        if (PriorityList != null)
        {
           
            RequestBanner();

            
           
        }

        

    }

    void Update()
    {

        // Polls only while the list is null. Once a list arrives the banner is requested once and
        // this check stops firing.
        if (PriorityList == null)
        {
            PriorityList = SaveAdsPrefs.AdsPriorityController.Load();

            if (PriorityList != null)
                RequestBanner();
        }
        
    }

    /// <summary>
    /// Always loads an AdMob banner, whatever PriorityAdNumer holds. The banner failure handlers
    /// raise the number and call back here, so a failing banner gets at most three attempts in all
    /// (1, 2, 3, then the guard stops).
    /// </summary>
    public void RequestBanner()
    {

        RequestAdMobBanner();

        
            
    }
    public void RequestAdMobBanner()
    {
        // The old banner is destroyed before a new one is built, so repeated calls leave a single
        // banner view.
        if (bannerView != null)
            bannerView.Destroy();
        bannerView = new BannerView(AdMobBannerKey,  AdSize.Banner, AdPosition.Bottom);
        bannerView.OnAdLoaded += HandleOnAdMobBannerLoaded;
        bannerView.OnAdFailedToLoad += HandleOnAdMobBannerFailedToLoad;

        AdRequest request = new AdRequest.Builder().AddTestDevice("YOUR_TEST_DEVICE_ID").Build();

        bannerView.LoadAd(request);
        bannerView.Show();

    }

    public void RequestUnityBanner()
    {
        if (Advertisement.isSupported)
        {
            ShowUnityBanner();
        }
    }

    public void ShowUnityBanner()
    {

        // "bannerad" is the Unity Ads banner placement. If it is not ready, the chain advances at
        // once instead of waiting.
        if (Advertisement.IsReady ("bannerad"))
        {
            BannerLoadOptions options = new BannerLoadOptions
            {
                loadCallback = BannerLoadSuccessfulResult,
                errorCallback = BannerLoadErrorResult
            };

            Advertisement.Banner.Load("bannerad", options);

        }
        else
        {
            if (PriorityAdNumer >= 1 && PriorityAdNumer < 3)
            {
                PriorityAdNumer++;
                RequestBanner();
            }
            
        }

    }

    /// <summary>
    /// No Audience Network code runs here. It only advances the priority and requests the banner
    /// again.
    /// </summary>
    public void RequestAudianceBanner()
    {
        if (PriorityAdNumer >= 1 && PriorityAdNumer < 3)
        {
            PriorityAdNumer++;
            RequestBanner();
        }
    }

    /// <summary>
    /// This handler is also attached to the interstitial's OnAdLoaded, so a loaded interstitial
    /// resets the chain to 1 as well.
    /// </summary>
    public void HandleOnAdMobBannerLoaded(object sender, EventArgs args)
    {

        PriorityAdNumer = 1;

    }
    public void HandleOnAdMobBannerFailedToLoad(object sender, AdFailedToLoadEventArgs args)
    {
        if (PriorityAdNumer >= 1 && PriorityAdNumer < 3)
        {
            PriorityAdNumer++;
            RequestBanner();
        }
    }

    public void BannerLoadSuccessfulResult()
    {
        Advertisement.Banner.Show("bannerad");

        PriorityAdNumer = 1;


    }

    public void BannerLoadErrorResult(string msg)
    {
        if (PriorityAdNumer >= 1 && PriorityAdNumer < 3)
        {
            PriorityAdNumer++;

            RequestBanner();

        }
    }

    /// <summary>
    /// Looks up the provider for the current PriorityAdNumer and hands off to it. Each provider's
    /// failure branch raises the number and re-enters here.
    /// </summary>
    public void InterstialButton()
    {

        GetAdsPriority(PriorityAdNumer);

        if (PriorityAdName == "Admob")
        {
            ShowAdMobInterstitial();
        }

        if (PriorityAdName == "Unity")
        {
            RequestUnityInterstitial();
        }

       if (PriorityAdName == "Audience Network")
        {
            RequestAudianceInterstial();
        }
        
        
    }

    public void RequestAdMobInterstitial()
    {
        if (interstitial != null)
            interstitial.Destroy();
        // A fresh InterstitialAd is built for every load, with the previous one destroyed first.
        interstitial = new InterstitialAd(AdMobKeyInterstitial);
        interstitial.OnAdLoaded += HandleOnAdMobBannerLoaded;
        interstitial.OnAdFailedToLoad += HandleOnAdMobInterstialFailedToLoad;

        AdRequest request = new AdRequest.Builder().AddTestDevice("YOUR_TEST_DEVICE_ID").Build();
        interstitial.LoadAd(request);


    }

    /// <summary>
    /// Example with the list {1: Admob, 2: Unity} and no AdMob ad loaded: the number becomes 2,
    /// InterstialButton selects Unity, and a Finished result resets the number to 1.
    /// </summary>
    public void ShowAdMobInterstitial()
    {

        if (interstitial.IsLoaded())
        {
            interstitial.Show();
            PriorityAdNumer = 1;

            // A shown interstitial is used up, so the next one is requested right away.
            RequestAdMobInterstitial();
        }
        else
        {
            if (PriorityAdNumer >= 1 && PriorityAdNumer < 3)
            {
                PriorityAdNumer++;

                InterstialButton();
            }
        }

    }

    public void HandleOnAdMobInterstialLoaded()
    {

    }

   
    public void HandleOnAdMobInterstialFailedToLoad(object sender, AdFailedToLoadEventArgs args)
    {
        // Invoke finds the method by its name, so renaming RequestAdMobInterstitial would silently
        // stop this 30-second retry.
        Invoke("RequestAdMobInterstitial", 30);
    }

    public void RequestUnityInterstitial()
    {

        if (Advertisement.isSupported)
        {
            if (Advertisement.IsReady("video"))
            {
                ShowOptions options = new ShowOptions
                {
                    resultCallback = HandleShowInterstialResult

                };

                Advertisement.Show("video", options);

            }
            else
            {
                if (PriorityAdNumer >= 1 && PriorityAdNumer < 3)
                {
                    PriorityAdNumer++;
                    InterstialButton();
                }
            }
        }

    }

    /// <summary>
    /// A Skipped result matches neither case and leaves the number unchanged.
    /// </summary>
    public void HandleShowInterstialResult(ShowResult result)
    {

        switch (result)
        {
            case ShowResult.Finished:

                PriorityAdNumer = 1;

                break;

            case ShowResult.Failed:

                if (PriorityAdNumer >= 1 && PriorityAdNumer < 3)
                {
                    PriorityAdNumer++;
                    InterstialButton();
                }

                break;
        }

    }

    /// <summary>
    /// No Audience Network call is made. It only advances the priority and re-dispatches.
    /// </summary>
    public void RequestAudianceInterstial()
    {
        if (PriorityAdNumer >= 1 && PriorityAdNumer < 3)
        {
            PriorityAdNumer++;
            InterstialButton();
        }
    }

  

    /// <summary>
    /// Rewarded entry point, with the same lookup and fallback as InterstialButton.
    /// </summary>
    public void ShowRewardedVideo()
    {


        GetAdsPriority(PriorityAdNumer);

        if (PriorityAdName == "Admob")
        {
            ShowAdMobrewarded();
        }

        if (PriorityAdName == "Unity")
        {
            ShowUnityrewardedVideo();
        }

        if (PriorityAdName == "Audience Network")
        {
            ShowAudiancerewardedVideo();
        }


    }

    public void ShowAdMobrewarded()
    {

        // rewardBasedVideo is the shared RewardBasedVideoAd.Instance set in Start, so this depends
        // on Start having run.
        if (rewardBasedVideo.IsLoaded())
        {
            rewardBasedVideo.Show();

            PriorityAdNumer = 1;

            RequestAdMobrewarded();
        }
        else
        {
            if (PriorityAdNumer >= 1 && PriorityAdNumer < 3)
            {
                PriorityAdNumer++;

                ShowRewardedVideo();
            }
        }

    }

    public void RequestAdMobrewarded()
    {
        AdRequest request = new AdRequest.Builder().Build();
        this.rewardBasedVideo.LoadAd(request, AdMobRewarKey);

        // Removing each handler before adding it keeps a single subscription. This method runs
        // again after every show and every reward.
        rewardBasedVideo.OnAdLoaded -= HandleRewardBasedVideoLoaded;
        rewardBasedVideo.OnAdRewarded -= HandleRewardBasedVideoRewarded;
        rewardBasedVideo.OnAdFailedToLoad -= HandleRewardBasedVideoFailedToLoad;

        rewardBasedVideo.OnAdLoaded += HandleRewardBasedVideoLoaded;
        rewardBasedVideo.OnAdRewarded += HandleRewardBasedVideoRewarded;
        rewardBasedVideo.OnAdFailedToLoad += HandleRewardBasedVideoFailedToLoad;
    }

    public void HandleRewardBasedVideoLoaded(object sender, EventArgs args)
    {

    }

    public void HandleRewardBasedVideoRewarded(object sender, Reward args)
    {

        // Grants 10 coins and saves the settings to slot 20 through DataCentre, which writes the
        // file "_slot_20_data.shma". The total is then written to the first active object named
        // "Text", which must carry a Text component.
        SessionData.GameSession.Settings.Coins += 10;




        var saver = new DataCentre();
        saver.SaveGameSetting(20, SessionData.GameSession.Settings);

        GameObject.Find("Text").GetComponent<Text>().text = SessionData.GameSession.Settings.Coins.ToString();

        RequestAdMobrewarded();
    }
    public void HandleRewardBasedVideoFailedToLoad(object sender, AdFailedToLoadEventArgs args)
    {

    }

    public void ShowUnityrewardedVideo()
    {
        if (Advertisement.isSupported)
        {

            if (Advertisement.IsReady("rewardedVideo"))
            {
                ShowOptions options = new ShowOptions
                {
                    resultCallback = HandleShowResultReward
                };

                Advertisement.Show("rewardedVideo", options);
            }
            else
            {
                if (PriorityAdNumer >= 1 && PriorityAdNumer < 3)
                {
                    PriorityAdNumer++;

                    ShowRewardedVideo();
                }
            }
        }

    }

    public void HandleShowResultReward(ShowResult result)
    {
        // Pays the same reward as the AdMob path. Only Finished pays; Skipped does nothing.
        if (result == ShowResult.Finished)
        {
            SessionData.GameSession.Settings.Coins += 10;




            var saver = new DataCentre();
            saver.SaveGameSetting(20, SessionData.GameSession.Settings);

            GameObject.Find("Text").GetComponent<Text>().text = SessionData.GameSession.Settings.Coins.ToString();

            PriorityAdNumer = 1;

            
        }
        else if (result == ShowResult.Failed)
        {
            Debug.LogError("Video failed to show");


            if (PriorityAdNumer >= 1 && PriorityAdNumer < 3)
            {
                PriorityAdNumer++;

                ShowRewardedVideo();
            }
        }
    }

    public void ShowAudiancerewardedVideo()
    {
        if (PriorityAdNumer >= 1 && PriorityAdNumer < 3)
        {
            PriorityAdNumer++;

            ShowRewardedVideo();
        }
    }

    /// <summary>
    /// Scans the list in order, and the first entry whose Priority equals RequiredPriority wins.
    /// For example, with {Unity: 1, Admob: 2} and RequiredPriority 2, the result is "Admob".
    /// </summary>
    public void GetAdsPriority(int RequiredPriority)
    {
        if (PriorityList == null)
            return;
        for(int i = 0; i < PriorityList.Count; i++)
        {
            if (PriorityList[i].Priority == RequiredPriority)
            {
                PriorityAdName = PriorityList[i].AdName;

                break;
            }
        }

        

    }



    

}
