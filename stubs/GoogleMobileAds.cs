/*
 * Stand-in for the AdMob SDK (GoogleMobileAds.Api): no ad network is reached. A load succeeds at
 * once and raises OnAdLoaded; a loaded ad is ready until shown or destroyed; Show prints what was
 * shown; a rewarded video that is shown pays its reward (OnAdRewarded).
 */
using System;

namespace GoogleMobileAds.Api
{
    public static class MobileAds
    {
        public static void Initialize(string appId)
        {
        }
    }

    public class AdRequest
    {
        public class Builder
        {
            public Builder AddTestDevice(string deviceId)
            {
                return this;
            }

            public AdRequest Build()
            {
                return new AdRequest();
            }
        }
    }

    public class AdSize
    {
        public static readonly AdSize Banner = new AdSize();
    }

    public enum AdPosition
    {
        Bottom
    }

    public class AdFailedToLoadEventArgs : EventArgs
    {
    }

    public class CustomNativeEventArgs : EventArgs
    {
    }

    public class Reward : EventArgs
    {
    }

    /// <summary>What every ad format here does: a load succeeds at once and raises OnAdLoaded, and
    /// the ad is ready until shown.</summary>
    public class LoadedAd
    {
        public event EventHandler<EventArgs> OnAdLoaded;
        public event EventHandler<AdFailedToLoadEventArgs> OnAdFailedToLoad;
        protected bool loaded;

        public void LoadAd(AdRequest request)
        {
            loaded = true;
            OnAdLoaded?.Invoke(this, EventArgs.Empty);
        }

        public bool IsLoaded()
        {
            return loaded;
        }

        public virtual void Destroy()
        {
            loaded = false;
        }
    }

    /// <summary>A shown banner stays on screen; showing another at the same place changes nothing
    /// there, so only the first is reported.</summary>
    public class BannerView : LoadedAd
    {
        static bool onScreen;

        public BannerView(string adUnitId, AdSize adSize, AdPosition position)
        {
        }

        public void Show()
        {
            if (loaded && !onScreen)
                Console.WriteLine("AdMob banner shown");
            onScreen |= loaded;
        }

        /// <summary>A destroyed banner leaves the screen.</summary>
        public override void Destroy()
        {
            base.Destroy();
            onScreen = false;
        }
    }

    public class InterstitialAd : LoadedAd
    {
        public InterstitialAd(string adUnitId)
        {
        }

        public void Show()
        {
            loaded = false;
            Console.WriteLine("AdMob interstitial shown");
        }
    }

    public class RewardBasedVideoAd : LoadedAd
    {
        static RewardBasedVideoAd instance = new RewardBasedVideoAd();
        public static RewardBasedVideoAd Instance { get { return instance; } }
        public event EventHandler<Reward> OnAdRewarded;

        public void LoadAd(AdRequest request, string adUnitId)
        {
            LoadAd(request);
        }

        public void Show()
        {
            loaded = false;
            Console.WriteLine("AdMob rewarded video shown");
            OnAdRewarded?.Invoke(this, new Reward());
        }
    }
}
