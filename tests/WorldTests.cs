/*
 * Checks the level's moving world. Traffic halts near the player's vehicle, and the distance
 * needed differs between truck 1 and truck 2. The traffic's roll is cleared while its tilt is held
 * at the intersection. The camera trigger shows its button and turns the other trigger off for a
 * time. Moves tells motion apart by comparing positions half a second apart.
 */
using UnityEngine;
using Xunit;

public class WorldTests : Play
{
    static bool Moves(Transform traffic)
    {
        Vector3 before = traffic.position;
        Program.Run("wait 0.5");
        return Vector3.Distance(before, traffic.position) > 0;
    }

    [Fact]
    public void TrafficStopsNearThePlayerAndInFrontOfTheBus()
    {
        Level(1);
        Transform traffic = GameObject.Find("Traffic").transform;
        Assert.True(Moves(traffic));
        // With truck 1 the car is placed 10 ahead of the traffic on z to halt it, while with truck
        // 2 the test uses 22.
        Run("move Car 200 0 " + (traffic.position.z + 10), "wait 0.04");
        Assert.False(Moves(traffic));
        Run("move Car 0 0 100", "wait 0.04");
        Assert.True(Moves(traffic));

        Level(1, truck: 2);
        traffic = GameObject.Find("Traffic").transform;
        Run("move Car 200 0 " + (traffic.position.z + 22), "wait 0.04");
        Assert.False(Moves(traffic));
        Run("move Car 0 0 100", "wait 0.04");
        Assert.True(Moves(traffic));
    }

    [Fact]
    public void TrafficRollIsClearedAndItsTiltHeldAtTheIntersection()
    {
        Level(1);
        Transform traffic = GameObject.Find("Traffic").transform;
        // A roll of 30 is given; five seconds later it is back to 0 while the heading of 90 stays.
        traffic.eulerAngles = new Vector3(0, 90, 30);
        Run("wait 5");
        Assert.Equal(new Vector3(0, 90, 0), traffic.eulerAngles);
        Run("move Traffic 200 0 45", "wait 0.04");
        // At the intersection the pitch reads 345, which is minus 15 degrees written in the range
        // 0 to 360.
        Assert.Equal(new Vector3(345, 90, 0), traffic.eulerAngles);
    }

    [Fact]
    public void CameraSwitchShowsTheButtonAndTurnsTheOtherSideOff()
    {
        Level(1);
        Run("move Car -50 0 0", "wait 0.04");
        // Entering the trigger starts the button's animation and hides trigger B; the button goes
        // after 5 seconds and trigger B is back 20 seconds later.
        Assert.True(GameObject.Find("CameraButton").GetComponent<Animator>().enabled);
        Assert.False(Shown("CameraTriggerB"));
        Run("wait 5");
        Assert.False(Shown("CameraButton"));
        Run("wait 20");
        Assert.True(Shown("CameraTriggerB"));
    }
}
