// Stand-in for the StartApp ads SDK's Unity wrapper: no ad network here. An ad always loads: loadAd drops
// the loaded ad, and the load finishes at the next frame, answering a given listener with onReceiveAd;
// showAd logs the loaded ad (none while a load runs), and a rewarded video then reports its completion to
// the video listener. Banner and splash are logged.
using UnityEngine;

namespace StartApp
{
    public static class StartAppWrapper
    {
        public enum AdMode { FULLPAGE, REWARDED_VIDEO }
        public enum BannerType { AUTOMATIC }
        public enum BannerPosition { TOP }

        public interface AdEventListener
        {
            void onReceiveAd();
            void onFailedToReceiveAd();
        }

        public interface VideoListener
        {
            void onVideoCompleted();
        }

        static AdMode? loaded;
        static VideoListener videoListener;
        static bool splashShown;

        public static void init()
        {
        }

        public static void loadAd(AdMode mode = AdMode.FULLPAGE, AdEventListener listener = null)
        {
            loaded = null;
            Engine.nextFrame += () =>
            {
                loaded = mode;
                if (listener != null) listener.onReceiveAd();
            };
        }

        public static void showAd()
        {
            Debug.Log(loaded == null ? "StartApp has no ad loaded to show" : "StartApp shows a " + loaded + " ad");
            if (loaded == AdMode.REWARDED_VIDEO && videoListener != null) videoListener.onVideoCompleted();
        }

        public static void setVideoListener(VideoListener listener)
        {
            videoListener = listener;
        }

        public static void addBanner(BannerType type, BannerPosition position)
        {
            Debug.Log("StartApp banner " + type + " shown at " + position);
        }

        public static void removeBanner(BannerPosition position)
        {
            Debug.Log("StartApp banner removed from " + position);
        }

        public static void showSplash()
        {
            if (splashShown) return;
            splashShown = true;
            Debug.Log("StartApp splash shown");
        }
    }
}
