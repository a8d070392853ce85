/*
 * Stand-in for the Unity Ads SDK (UnityEngine.Advertisements): no ad network is reached. Once
 * initialized, every placement is ready; Show prints what was shown and reports it finished; a
 * banner load succeeds at once.
 */
using System;

namespace UnityEngine.Advertisements
{
    public enum ShowResult
    {
        Failed,
        Skipped,
        Finished
    }

    public class ShowOptions
    {
        public Action<ShowResult> resultCallback;
    }

    public class BannerLoadOptions
    {
        public delegate void LoadCallback();
        public delegate void ErrorCallback(string message);
        public LoadCallback loadCallback;
        public ErrorCallback errorCallback;
    }

    public static class Advertisement
    {
        static bool initialized;

        public static bool isSupported { get { return true; } }

        public static void Initialize(string gameId, bool testMode)
        {
            initialized = true;
        }

        public static bool IsReady(string placementId)
        {
            return initialized;
        }

        public static void Show(string placementId, ShowOptions showOptions)
        {
            Console.WriteLine("Unity Ads shown: " + placementId);
            showOptions.resultCallback?.Invoke(ShowResult.Finished);
        }

        public static class Banner
        {
            public static void Load(string placementId, BannerLoadOptions options)
            {
                options.loadCallback?.Invoke();
            }

            public static void Show(string placementId)
            {
                Console.WriteLine("Unity Ads banner shown: " + placementId);
            }
        }
    }
}
