/*
 * Drives the GamePlayForest scene through Play's helpers. It checks a level's setup from saved
 * prefs, its weather, the objective dialogue and countdown, running out of time, the video reward,
 * pause, scene changes and water scrolling. Each test loads a fresh level with Level or Counting.
 * It then feeds the host click, key and wait commands and reads scene objects or the log. The
 * pause test shows that while the time scale is zero, waiting does not count the timer down.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

public class LevelTests : Play
{
    static string Timer(gamePlay game) { return game.timeBarText.text; }

    [Fact]
    public void LevelStartsFromTheSavedLevelWithItsWeather()
    {
        gamePlay game = Level(2);
        Assert.Equal(90, game.currentLevelTime);
        // The saved level number starts at 1 while startPoints starts at 0, so level 2 starts at
        // index 1.
        Assert.Equal(game.startPoints[1].transform.position, game.car.transform.position);
        Assert.Equal(game.startPoints[1].transform.position, game.robot.transform.position);
        // Among all the level roots, only the saved level's is expected to be active.
        Assert.Equal(new[] { "Level2" }, game.Levels.Where(l => l.activeSelf).Select(l => l.name));
        Assert.True(game.objectiveDialogue.activeSelf);
        Assert.Equal("Pick up the police men at the first stop.", game.objectiveText.text);
        Assert.Equal("GamePlay", The<AudioSource>().clip.name);
        Assert.True(game.GamePlayControlsRobot.activeSelf);
        Assert.False(game.GamePlayControls.activeSelf);
        Assert.True(game.car.activeSelf);
        Assert.False(game.Truck.activeSelf);
        // Colours are compared exactly, as byte values divided by 255.
        Assert.Equal(new Color(10f / 255f, 19f / 255f, 36f / 255f), The<Light>().color);
        Assert.Equal(new Color(56f / 255f, 78f / 255f, 114f / 255f), RenderSettings.ambientLight);
        Assert.Equal("NightSky", RenderSettings.skybox.name);
    }

    [Fact]
    public void EachWeatherShowsItsSkyRainAndSnow()
    {
        // Level 4 pairs the night sky with rain, and level 5 pairs the rain sky with snow instead
        // of rain; LevelStartsFromTheSavedLevelWithItsWeather covers level 2's sky.
        foreach ((int level, string sky, bool rain, bool snow) in new[] { (1, "DaySky", false, false),
            (3, "RainSky", true, false), (4, "NightSky", true, false), (5, "RainSky", false, true) })
        {
            Level(level);
            Assert.Equal(sky, RenderSettings.skybox.name);
            // Shown finds only active objects by name, so a hidden Rain object counts as not
            // shown.
            Assert.Equal(rain, Shown("Rain"));
            Assert.Equal(snow, Shown("Snow"));
        }
    }

    [Fact]
    public void OkStartsOneCountdownHoweverOftenPressed()
    {
        gamePlay game = Level(1);
        Button ok = GameObject.Find("OK").GetComponent<Button>();
        // OK is tapped twice before a frame passes, and the 00:58 reading two seconds later shows
        // that only one countdown was started.
        ok.onClick();
        ok.onClick();
        Engine.Frame();
        Assert.False(game.objectiveDialogue.activeSelf);
        // Level 1 lasts a minute, shown as 01:00, while level 2 has 90 seconds.
        Assert.Equal("01:00", Timer(game));
        Run("wait 2");
        Assert.Equal("00:58", Timer(game));
    }

    [Fact]
    public void TruckLevelsStartFromTheTruck()
    {
        gamePlay game = Level(3);
        Run("click OK");
        Assert.True(game.Truck.activeSelf);
        Assert.False(game.car.activeSelf);
        // Level 3 is a truck level: the truck, not the car, is active and placed at
        // startPoints[2].
        Assert.Equal(game.startPoints[2].transform.position, game.Truck.transform.position);
    }

    [Fact]
    public void TimeRunsOutOnTheCallAfterZero()
    {
        // Counting sets one second and waits one tick, which still shows 00:01; the fail dialogue
        // only comes on the following tick.
        gamePlay game = Counting(1);
        Assert.Equal("00:01", Timer(game));
        Assert.False(game.Levelfail.activeSelf);
        int mark = Mark;
        Run("wait 1");
        Assert.True(game.Levelfail.activeSelf);
        // After two more seconds the video offer, the fail sound and a full-page ad have appeared,
        // the clock stays at 00:00 rather than going below it, and the time scale is zero.
        Run("wait 2");
        Assert.Equal("00:00", Timer(game));
        Assert.True(game.watchVideo.activeSelf);
        Assert.Contains("Playing LevelFail", Since(mark));
        Assert.Contains("StartApp shows a FULLPAGE ad", Since(mark));
        Assert.Equal(0, Time.timeScale);
    }

    [Fact]
    public void WatchingTheVideoGivesThirtySeconds()
    {
        gamePlay game = Counting(0);
        Run("click WatchVideo");
        Assert.Contains("StartApp shows a REWARDED_VIDEO ad", Logged);
        // The reward puts 30 seconds on the clock and closes both the fail dialogue and the video
        // offer, and a second later the countdown is running again.
        Assert.Equal("00:30", Timer(game));
        Assert.False(game.Levelfail.activeSelf);
        Assert.False(game.watchVideo.activeSelf);
        Run("wait 1");
        Assert.Equal("00:29", Timer(game));
    }

    [Fact]
    public void TimerShowsMinutesAndSeconds()
    {
        gamePlay game = Counting(125);
        Assert.Equal("02:05", Timer(game));
        // 6000 seconds reads 100:00, so minutes are not capped at two digits and no hours field is
        // shown.
        game.currentLevelTime = 6000;
        Run("wait 1");
        Assert.Equal("100:00", Timer(game));
    }

    [Fact]
    public void PauseFreezesTheGameAndResumeGoesOn()
    {
        gamePlay game = Level(1);
        // Pause is tapped right after OK, so the countdown is frozen at its first value.
        Run("click OK", "click Pause");
        Assert.True(game.PuaseDailogue.activeSelf);
        Assert.Equal(0, Time.timeScale);
        Assert.Contains("StartApp shows a FULLPAGE ad", Logged);
        // Three seconds of waiting while paused leave 01:00 because the time scale is zero.
        Run("wait 3");
        Assert.Equal("01:00", Timer(game));
        Run("click Resume", "wait 1");
        Assert.False(game.PuaseDailogue.activeSelf);
        Assert.Equal("00:59", Timer(game));
    }

    [Fact]
    public void RestartHomeAndEscapeChangeScenes()
    {
        gamePlay game = Level(1);
        // Restart must bring a new gamePlay instance, and the time scale that Pause set to zero is
        // back at one.
        Run("click Pause", "click Restart");
        Assert.NotSame(game, The<gamePlay>());
        Assert.Equal(1, Time.timeScale);
        Run("click Pause", "click Home");
        Assert.Equal("MainMenu", SceneManager.GetActiveScene().name);
        Level(1);
        // The scene is read after a short wait because a load takes effect at the next frame.
        Run("key Escape", "wait 0.02");
        Assert.Equal("LevelSelection", SceneManager.GetActiveScene().name);
    }

    [Fact]
    public void WaterScrolls()
    {
        Level(1);
        Material water = The<waterScript>().waterMat;
        float before = water.mainTextureOffset.y;
        Run("wait 0.1");
        // In 0.1 seconds the offset grows by 0.05, a scroll speed of 0.5 per second, checked to
        // four decimal places.
        Assert.Equal(before + 0.05f, water.mainTextureOffset.y, 4);
    }
}
