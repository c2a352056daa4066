/*
 * Loads MainMenu and checks its music, banner, loading panel and time scale. It then taps Play,
 * Trucks and MoreApps and presses Escape. Each action is checked for the scene, saved flag or log
 * line it leads to.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

public class MenuTests : Play
{
    [Fact]
    public void MainMenuOpensWithMusicBannerAndTimeRunning()
    {
        // Time is stopped first, so the test shows that opening the menu sets the time scale back
        // to 1.
        Time.timeScale = 0;
        Load("MainMenu");
        Assert.Equal("MainMenu", The<AudioSource>().clip.name);
        Assert.True(The<AudioSource>().loop);
        Assert.Contains("StartApp banner AUTOMATIC shown at TOP", Logged);
        Assert.False(The<mainMenuScript>().Loading.activeSelf);
        Assert.Equal(1, Time.timeScale);
    }

    [Fact]
    public void PlayShowsLoadingAndOpensLevelSelection()
    {
        Load("MainMenu");
        GameObject loading = The<mainMenuScript>().Loading;
        // The truck flag starts set so the test can see Play clear it; TrucksOpensTruckSelection
        // checks the opposite.
        GameConstant.isTruckButtonClicked = true;
        Run("click Play");
        Assert.Contains("Playing Button", Logged);
        Assert.True(loading.activeSelf);
        Assert.False(GameConstant.isTruckButtonClicked);
        Assert.Equal("LevelSelection", SceneManager.GetActiveScene().name);
    }

    [Fact]
    public void TrucksOpensTruckSelection()
    {
        Load("MainMenu");
        GameConstant.isTruckButtonClicked = false;
        Run("click Trucks");
        Assert.True(GameConstant.isTruckButtonClicked);
        Assert.Equal("TruckSelection", SceneManager.GetActiveScene().name);
    }

    [Fact]
    public void MoreAppsOpensTheStorePage()
    {
        Load("MainMenu");
        Run("click MoreApps");
        Assert.Contains("Opening https://play.google.com/store/apps/developer?id=Example+Studio", Logged);
    }

    [Fact]
    public void EscapeOnTheMenuQuits()
    {
        Load("MainMenu");
        Run("key Escape");
        Assert.True(Engine.quit);
        // Engine.quit is global engine state, so it is reset for the tests that follow.
        Engine.quit = false;
    }
}
