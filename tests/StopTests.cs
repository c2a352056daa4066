/*
 * Checks a level's stops. Parking fills the Parking gauge, and leaving empties it. A full gauge
 * moves on to the next stop and objective. Police men check in, the last stop completes the level
 * and saves its rewards, and hazards fail the level with their own text. Vehicles are placed with
 * the host's move command, and time passes with wait.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class StopTests : Play
{
    /// <summary>
    /// Reads the Parking image's fill, which the stub clamps to 0 to 1.
    /// </summary>
    static float Gauge() { return GameObject.Find("Parking").GetComponent<Image>().fillAmount; }

    [Fact]
    public void ParkingFillsTheGaugeThenMovesToTheNextStop()
    {
        gamePlay game = Level(1);
        Run("click OK", "move Car 50 0 100", "wait 2");
        // About two seconds parked at the first stop fill roughly half the gauge, so a full fill
        // takes about four seconds.
        Assert.InRange(Gauge(), 0.45f, 0.55f);
        Run("move Car 0 0 100", "wait 0.04");
        // Driving away empties the gauge within one short wait rather than letting it drain.
        Assert.Equal(0, Gauge());
        // Back at the stop, 3.9 seconds is just short of a full fill; 0.2 more completes it,
        // hiding Stop1 and showing Stop2 with the next objective.
        Run("move Car 50 0 100", "wait 3.9");
        Assert.True(Shown("Stop1"));
        Run("wait 0.2");
        Assert.False(Shown("Stop1"));
        Assert.True(Shown("Stop2"));
        Assert.True(game.objectiveDialogue.activeSelf);
        Assert.Equal("Take them to the station.", game.objectiveText.text);
        string timer = game.timeBarText.text;
        int mark = Mark;
        Run("wait 0.5");
        // The full-page ad must come between half a second and one second after the next stop
        // appears, and the timer text stays unchanged meanwhile.
        Assert.DoesNotContain("StartApp shows", Since(mark));
        Run("wait 0.5");
        Assert.Contains("StartApp shows a FULLPAGE ad", Since(mark));
        Assert.Equal(timer, game.timeBarText.text);
    }

    [Fact]
    public void RobotStopsAreParkedByTheRobotAlone()
    {
        Level(2);
        // At level 2's robot stop the car alone leaves the gauge empty, while the robot at the
        // same place starts filling it.
        Run("click OK", "move Car 50 0 200", "wait 1");
        Assert.Equal(0, Gauge());
        Run("move Robot 50 0 200", "wait 1");
        Assert.True(Gauge() > 0);
    }

    [Fact]
    public void WaitingPoliceMenCheckIn()
    {
        gamePlay game = Level(1);
        GameObject policeMan = GameObject.Find("PoliceMan");
        Run("click OK", "move Car 50 0 100", "wait 0.04");
        // Reaching the first stop checks in the waiting police man at once: he is hidden, counted
        // in both totals, and the car's first seat is shown instead.
        Assert.Equal(1, GameConstant.totalPoliceMen);
        Assert.Equal(1, GameConstant.policeCountOnPoint);
        Assert.False(policeMan.activeSelf);
        Assert.True(game.car.GetComponent<CheckInScript>().seatedPoliceMen[0].activeSelf);
    }

    [Fact]
    public void TheLastStopCompletesTheLevel()
    {
        // Prefs are set first so the rewards can be read exactly; the rate count of 2 rises to 3,
        // and the rate dialogue then shows.
        PlayerPrefs.SetInt("Cash", 0);
        PlayerPrefs.SetInt("ForestLevelUnlocked", 1);
        PlayerPrefs.SetInt("RateCountGP", 2);
        gamePlay game = Level(1);
        // Both stops are parked, with OK dismissing the second objective, and by then the two
        // police men walk past x 100 with no one left seated in the car.
        Run("click OK", "move Car 50 0 100", "wait 4.1", "click OK", "move Car 100 0 100", "wait 4.4");
        MoveTowardsTarget[] walking = Object.FindObjectsOfType<MoveTowardsTarget>();
        Assert.Equal(2, walking.Length);
        Assert.All(walking, m => Assert.True(m.GetComponent<Animation>().IsPlaying("walk")));
        Assert.All(walking, m => Assert.True(m.transform.position.x > 100));
        Assert.DoesNotContain(game.car.GetComponent<CheckInScript>().seatedPoliceMen, s => s.activeSelf);
        Assert.False(Shown("LevelComplete"));
        int mark = Mark;
        // The completion screen is not up yet and appears, with its sound, within the next 1.6
        // seconds.
        Run("wait 1.6");
        Assert.True(Shown("LevelComplete"));
        Assert.Contains("Playing LevelComplete", Since(mark));
        // Completion gives 500 cash, saves level 2 as the next level and raises the unlocked level
        // to it.
        Assert.Equal(500, PlayerPrefs.GetInt("Cash", 0));
        Assert.Equal(2, PlayerPrefs.GetInt("forestLevelNumber", 0));
        Assert.Equal(2, PlayerPrefs.GetInt("ForestLevelUnlocked", 0));
        Assert.Equal(3, PlayerPrefs.GetInt("RateCountGP", 0));
        Assert.True(Shown("RateDialogue"));
        Run("wait 1");
        Assert.Contains("StartApp shows a FULLPAGE ad", Since(mark));
        Run("click Next");
        // Next loads level 2, whose 90 seconds show that the new level is in play.
        Assert.Equal(90, The<gamePlay>().currentLevelTime);
    }

    [Fact]
    public void UnlockingOnlyRisesAndTheRateDialogueWaitsForEveryThird()
    {
        PlayerPrefs.SetInt("ForestLevelUnlocked", 5);
        PlayerPrefs.SetInt("RateCountGP", 0);
        Level(3);
        // showGameOver is called directly on level 3: the saved level moves to 4, the unlocked
        // level 5 is not lowered, and a rate count starting at 0 shows no dialogue.
        The<StopHandlerScript>().showGameOver();
        Assert.Equal(4, PlayerPrefs.GetInt("forestLevelNumber", 0));
        Assert.Equal(5, PlayerPrefs.GetInt("ForestLevelUnlocked", 0));
        Assert.False(Shown("RateDialogue"));
    }

    [Fact]
    public void HazardsFailTheLevelWithTheirOwnMessage()
    {
        // Each hazard is reached by moving the car or, in level 3, the cargo; the fail text only
        // has to start with the message.
        foreach ((int level, string move, string message) in new[] { (1, "move Car -100 0 0", "Drive Safe!"),
            (1, "move Car -100 0 50", "You Killed a solider."), (3, "move Cargo -100 0 100", "You dropped the Important weapons") })
        {
            gamePlay game = Level(level);
            Run("click OK", move, "wait 1.1");
            Assert.True(game.Levelfail.activeSelf);
            Assert.StartsWith(message, GameObject.Find("FailText").GetComponent<Text>().text);
        }
    }
}
