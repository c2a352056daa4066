// Stand-in for the Chartboost SDK (beside the SDK's Enums.cs in src/): no ad network here. cache marks a
// location, has tells, show logs the ad and uses the cached one up; a shown rewarded video raises
// didCompleteRewardedVideo.
using System;
using System.Collections.Generic;
using UnityEngine;

namespace ChartboostSDK
{
    public enum CBLocation { HomeScreen, GameOver, LevelComplete, IAPStore, MainMenu }

    public static class Chartboost
    {
        static readonly HashSet<string> cached = new HashSet<string>();

        public static event Action<CBLocation, int> didCompleteRewardedVideo;

        public static void cacheInterstitial(CBLocation location) { cached.Add("interstitial " + location); }
        public static bool hasInterstitial(CBLocation location) { return cached.Contains("interstitial " + location); }
        public static void showInterstitial(CBLocation location) { Show("interstitial " + location); }

        public static void cacheRewardedVideo(CBLocation location) { cached.Add("rewarded video " + location); }
        public static bool hasRewardedVideo(CBLocation location) { return cached.Contains("rewarded video " + location); }

        public static void showRewardedVideo(CBLocation location)
        {
            if (Show("rewarded video " + location) && didCompleteRewardedVideo != null) didCompleteRewardedVideo(location, 1);
        }

        static bool Show(string ad)
        {
            if (!cached.Remove(ad)) return false;
            Debug.Log("Chartboost shows the " + ad);
            return true;
        }
    }
}
