/*
 * Checks how the game's ad layer reacts to StartApp's onFailedToReceiveAd. An interstitial falls
 * back to a Chartboost interstitial at a location that follows the game's state. A rewarded video
 * falls back to a Chartboost rewarded video and still rewards the running level. The menu's
 * banner, splash and Chartboost buttons log their ads. Assertions read the console through Play's
 * Logged and Since.
 */
using AdsSDK;
using ChartboostSDK;
using Xunit;

public class AdsTests : Play
{
    [Fact]
    public void InterstitialFallsBackToChartboostInOrder()
    {
        Level(1);
        startAppAds.isRewardedVideoAd = false;
        // Four failures in a row must log the locations HomeScreen, GameOver, HomeScreen and
        // LevelComplete in that order; the pattern allows any text, newlines included, between
        // them.
        for (int i = 0; i < 4; i++) new startAppAds().onFailedToReceiveAd();
        Assert.Matches("HomeScreen(.|\n)*GameOver(.|\n)*HomeScreen(.|\n)*LevelComplete", Logged);
        // The LevelComplete interstitial is expected to be uncached until loadAllAds requests the
        // ads again.
        Assert.False(Chartboost.hasInterstitial(CBLocation.LevelComplete));
        startAppAds.loadAllAds();
        Assert.True(Chartboost.hasInterstitial(CBLocation.LevelComplete));
    }

    [Fact]
    public void RewardedVideoFallsBackToChartboostAndRewardsTheGame()
    {
        gamePlay game = Counting(0);
        startAppAds.isRewardedVideoAd = true;
        new startAppAds().onFailedToReceiveAd();
        Assert.Contains("Chartboost shows the rewarded video IAPStore", Logged);
        // The reward has to reach the running game: no fail dialogue, and 30 seconds on the clock.
        Assert.False(game.Levelfail.activeSelf);
        Assert.Equal(30, game.currentLevelTime);
        // A second failure uses the MainMenu location instead of IAPStore.
        new startAppAds().onFailedToReceiveAd();
        Assert.Contains("Chartboost shows the rewarded video MainMenu", Logged);
        Assert.True(Chartboost.hasRewardedVideo(CBLocation.IAPStore));
    }

    [Fact]
    public void BannerSplashAndChartboostButtonsShowTheirAds()
    {
        Load("MainMenu");
        Run("wait 0.1");
        // Since(0) reads the whole run's log, not only this test's, so the splash must have been
        // shown once across every menu load of the run.
        Assert.Single(System.Text.RegularExpressions.Regex.Matches(Since(0), "StartApp splash shown"));
        startAppAds.HideBanner();
        Assert.Contains("StartApp banner removed from TOP", Logged);
        startAppAds ads = The<startAppAds>();
        ads.showChartBosstAd();
        ads.watchVideoChartBoost();
        Assert.Contains("Chartboost shows the interstitial HomeScreen", Logged);
        Assert.Contains("Chartboost shows the rewarded video IAPStore", Logged);
    }
}
