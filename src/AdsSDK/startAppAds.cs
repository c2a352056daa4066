/*
 * Sends interstitial, rewarded-video and banner requests to the StartApp SDK, and falls back to
 * Chartboost when StartApp reports a failed load. The static isRewardedVideoAd flag is set by
 * showIntertitialAd or ShowRewardedVideo before the StartApp load. The onReceiveAd and
 * onFailedToReceiveAd callbacks read that flag to decide which kind of ad to show. Completed
 * videos from either network end at VideoListenerImplementation, whose static event passes the
 * reward to subscribers such as gamePlay.
 */
using UnityEngine;
using StartApp;
using System;

namespace AdsSDK
{
    public class startAppAds : MonoBehaviour, StartAppWrapper.AdEventListener
    {

        /// <summary>
        /// Only ShowBanner checks this; while it is false ShowBanner does nothing, but HideBanner
        /// still removes a top banner.
        /// </summary>
        public static bool ShowBannerAd = true;

        /// <summary>
        /// Shared by every instance and callback: true selects the rewarded-video path in
        /// onReceiveAd and onFailedToReceiveAd, false the interstitial path; OnEnable resets it to
        /// false.
        /// </summary>
        public static bool isRewardedVideoAd = false;


        StartAppWrapper.VideoListener videoCallBackListner;


        void OnEnable()
        {

            // Subscribed while enabled and removed in OnDisable, so a disabled or destroyed
            // instance stops forwarding Chartboost rewards.
            ChartboostSDK.Chartboost.didCompleteRewardedVideo += didCompleteRewardedVideo;
            isRewardedVideoAd = false;

        }

        void OnDisable()
        {
            ChartboostSDK.Chartboost.didCompleteRewardedVideo -= didCompleteRewardedVideo;

        }


        /// <summary>
        /// Sends Chartboost rewards through the same static event as StartApp video completions, so
        /// subscribers grant one kind of reward whichever network played; location and reward
        /// amount are ignored.
        /// </summary>
        void didCompleteRewardedVideo(ChartboostSDK.CBLocation location, int reward)
        {
            Debug.Log("chartboost didCompleteRewardedVideo received  ");
            VideoListenerImplementation.rewardOnChartBoostVideoAd();
        }


        /// <summary>
        /// When the requested ad has loaded it is shown; for a rewarded video the next one starts
        /// loading at once so a later ShowRewardedVideo has one ready.
        /// </summary>
        public void onReceiveAd()
        {
            if (isRewardedVideoAd)
            {
                StartAppWrapper.showAd();
                StartAppWrapper.loadAd(StartAppWrapper.AdMode.REWARDED_VIDEO);

            }
            else
            {
                StartAppWrapper.showAd();
            }

            Debug.Log("ad displayed succesfully ");

        }

        /// <summary>
        /// Falls back to Chartboost for the requested kind. Interstitials are tried at HomeScreen,
        /// then GameOver, then LevelComplete, and the earlier empty locations are recached; with
        /// none cached nothing is shown.
        /// </summary>
        public void onFailedToReceiveAd()
        {

            if (!isRewardedVideoAd)
            {
                Debug.Log("ad failed to load so chartboost called here  ");


                if (ChartboostSDK.Chartboost.hasInterstitial(ChartboostSDK.CBLocation.HomeScreen))
                {
                    ChartboostSDK.Chartboost.showInterstitial(ChartboostSDK.CBLocation.HomeScreen);
                }
                else if (ChartboostSDK.Chartboost.hasInterstitial(ChartboostSDK.CBLocation.GameOver))
                {

                    ChartboostSDK.Chartboost.showInterstitial(ChartboostSDK.CBLocation.GameOver);
                    ChartboostSDK.Chartboost.cacheInterstitial(ChartboostSDK.CBLocation.HomeScreen);
                }

                else if (ChartboostSDK.Chartboost.hasInterstitial(ChartboostSDK.CBLocation.LevelComplete))
                {
                    ChartboostSDK.Chartboost.showInterstitial(ChartboostSDK.CBLocation.LevelComplete);
                    ChartboostSDK.Chartboost.cacheInterstitial(ChartboostSDK.CBLocation.HomeScreen);
                    ChartboostSDK.Chartboost.cacheInterstitial(ChartboostSDK.CBLocation.GameOver);
                }
            }
            else if (isRewardedVideoAd)
            {

                // Tried at IAPStore, then MainMenu; with neither cached, no video plays and no
                // reward event fires.
                if (ChartboostSDK.Chartboost.hasRewardedVideo(ChartboostSDK.CBLocation.IAPStore))
                {
                    ChartboostSDK.Chartboost.showRewardedVideo(ChartboostSDK.CBLocation.IAPStore);
                }
                else if (ChartboostSDK.Chartboost.hasRewardedVideo(ChartboostSDK.CBLocation.MainMenu))
                {
                    ChartboostSDK.Chartboost.showRewardedVideo(ChartboostSDK.CBLocation.MainMenu);

                    ChartboostSDK.Chartboost.cacheRewardedVideo(ChartboostSDK.CBLocation.IAPStore);
                }
            }

        }
        void Awake()
        {
            Debug.Log("start app intialize ");
            StartAppWrapper.init();

            StartAppWrapper.loadAd();
        }

        void Start()
        {

            

            Debug.Log("video call back set ");
            videoCallBackListner = new VideoListenerImplementation();
            StartAppWrapper.setVideoListener(videoCallBackListner);
            StartAppWrapper.loadAd(StartAppWrapper.AdMode.REWARDED_VIDEO);

            // Pre-caches every Chartboost location that the fallbacks and loadAllAds read.
            ChartboostSDK.Chartboost.cacheInterstitial(ChartboostSDK.CBLocation.HomeScreen);
            ChartboostSDK.Chartboost.cacheInterstitial(ChartboostSDK.CBLocation.GameOver);
            ChartboostSDK.Chartboost.cacheInterstitial(ChartboostSDK.CBLocation.LevelComplete);

            ChartboostSDK.Chartboost.cacheRewardedVideo(ChartboostSDK.CBLocation.MainMenu);
            ChartboostSDK.Chartboost.cacheRewardedVideo(ChartboostSDK.CBLocation.IAPStore);


        }

        /// <summary>
        /// Each else-if chain stops at the first empty location, so one call caches at most one
        /// interstitial and one rewarded video. Example: if HomeScreen is cached and GameOver is
        /// empty, only GameOver is cached and LevelComplete waits for a later call.
        /// </summary>
        public static void loadAllAds()
        {
            StartAppWrapper.loadAd(StartAppWrapper.AdMode.FULLPAGE);

            if (ChartboostSDK.Chartboost.hasInterstitial(ChartboostSDK.CBLocation.HomeScreen)==false)
            {
                ChartboostSDK.Chartboost.cacheInterstitial(ChartboostSDK.CBLocation.HomeScreen);
            }

            else if (ChartboostSDK.Chartboost.hasInterstitial(ChartboostSDK.CBLocation.GameOver) == false)
            {
                ChartboostSDK.Chartboost.cacheInterstitial(ChartboostSDK.CBLocation.GameOver);
            }

            else if (ChartboostSDK.Chartboost.hasInterstitial(ChartboostSDK.CBLocation.LevelComplete) == false)
            {
                ChartboostSDK.Chartboost.cacheInterstitial(ChartboostSDK.CBLocation.LevelComplete);
            }




            if (ChartboostSDK.Chartboost.hasRewardedVideo(ChartboostSDK.CBLocation.IAPStore)==false)
            {
                ChartboostSDK.Chartboost.cacheRewardedVideo(ChartboostSDK.CBLocation.IAPStore);
            }

            else if (ChartboostSDK.Chartboost.hasRewardedVideo(ChartboostSDK.CBLocation.MainMenu) == false)
            {

                ChartboostSDK.Chartboost.cacheRewardedVideo(ChartboostSDK.CBLocation.MainMenu);
            }


            StartAppWrapper.loadAd(StartAppWrapper.AdMode.REWARDED_VIDEO);






        }





        //start app methods 
        public static void ShowBanner()
        {
            // init runs again before each banner; the banner is pinned to the top, the position
            // HideBanner removes.
            if (ShowBannerAd)
            {
                StartAppWrapper.init();
                StartAppWrapper.addBanner(StartAppWrapper.BannerType.AUTOMATIC,StartAppWrapper.BannerPosition.TOP);
            }
        }

        public static void HideBanner()
        {
            StartAppWrapper.removeBanner(StartAppWrapper.BannerPosition.TOP);
        }

        /// <summary>
        /// The flag is cleared before the load so the listener's callbacks take the interstitial
        /// path; loadAllAds then tops up every cache.
        /// </summary>
        public static void showIntertitialAd()
        {
            Debug.Log("start app add call sent ");
            isRewardedVideoAd = false;
            StartAppWrapper.loadAd(StartAppWrapper.AdMode.FULLPAGE, new startAppAds());
            Debug.Log("start app  add call after calling load call  ");
            startAppAds.loadAllAds();






        }



        void OnGUI()
        {
            StartAppWrapper.showSplash();
        }

        /// <summary>
        /// The flag is set before the load; the reward arrives later through
        /// VideoListenerImplementation, not from this call.
        /// </summary>
        public static void ShowRewardedVideo()
        {
            Debug.Log("start vide0 add call sent ");
            isRewardedVideoAd = true;
            StartAppWrapper.loadAd(StartAppWrapper.AdMode.REWARDED_VIDEO, new startAppAds());
            startAppAds.loadAllAds();


        }

        /// <summary>
        /// Uses the same location order and recaching as the rewarded fallback in
        /// onFailedToReceiveAd.
        /// </summary>
        public void watchVideoChartBoost()
        {
            Debug.Log("chartboost video add call sent ");
            if (ChartboostSDK.Chartboost.hasRewardedVideo(ChartboostSDK.CBLocation.IAPStore))
            {
                ChartboostSDK.Chartboost.showRewardedVideo(ChartboostSDK.CBLocation.IAPStore);
            }

            else if (ChartboostSDK.Chartboost.hasRewardedVideo(ChartboostSDK.CBLocation.MainMenu))
            {

                ChartboostSDK.Chartboost.showRewardedVideo(ChartboostSDK.CBLocation.MainMenu);

                ChartboostSDK.Chartboost.cacheRewardedVideo(ChartboostSDK.CBLocation.IAPStore);
            }

        }



        //chart boost methods 

        public void showChartBosstAd()
        {

            // Same interstitial priority and recaching as the fallback in onFailedToReceiveAd.
            Debug.Log("chartboost showInterstitial add call sent ");
            if (ChartboostSDK.Chartboost.hasInterstitial(ChartboostSDK.CBLocation.HomeScreen))
            {
                ChartboostSDK.Chartboost.showInterstitial(ChartboostSDK.CBLocation.HomeScreen);
            }

            else if (ChartboostSDK.Chartboost.hasInterstitial(ChartboostSDK.CBLocation.GameOver))
            {

                ChartboostSDK.Chartboost.showInterstitial(ChartboostSDK.CBLocation.GameOver);
                ChartboostSDK.Chartboost.cacheInterstitial(ChartboostSDK.CBLocation.HomeScreen);
            }

            else if (ChartboostSDK.Chartboost.hasInterstitial(ChartboostSDK.CBLocation.LevelComplete))
            {
                ChartboostSDK.Chartboost.showInterstitial(ChartboostSDK.CBLocation.LevelComplete);
                ChartboostSDK.Chartboost.cacheInterstitial(ChartboostSDK.CBLocation.HomeScreen);
                ChartboostSDK.Chartboost.cacheInterstitial(ChartboostSDK.CBLocation.GameOver);
            }
        }
    }

    /// <summary>
    /// Receives StartApp video completions and republishes them, together with Chartboost rewards,
    /// through one static event.
    /// </summary>
    public class VideoListenerImplementation : StartAppWrapper.VideoListener
    {


        public void onVideoCompleted()
        {



            // With no subscriber, the completion is dropped and no reward is given.
            if (OnRewardedVideoCompeleted != null)
            {

                Debug.Log("in success function after watching video ");

                OnRewardedVideoCompeleted();
                Debug.Log("Unity : coins added ");
            }
        }

        /// <summary>
        /// Static, so handlers stay attached until removed; gamePlay adds WatchVideoSuccess in
        /// OnEnable and removes it in OnDisable.
        /// </summary>
        public static event Action OnRewardedVideoCompeleted;


        public static void rewardOnChartBoostVideoAd()
        {


            if (OnRewardedVideoCompeleted != null)
            {

                Debug.Log("in success function after watching video ");
                OnRewardedVideoCompeleted();
                Debug.Log("Unity : coins added ");
            }
        }

    }

}
