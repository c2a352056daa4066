/*
 * Builds the two scenes that hold the game's scripts, one object at a time. Register maps each
 * scene name to a builder, and loading that name runs it. Each builder makes its objects with
 * Make, Trigger, Label and Tap, adds the scripts and assigns their public fields directly. Objects
 * that are shown later are made inactive. Positions are local offsets from the parent, and
 * colliders are the engine's spheres, so the coordinates below decide which objects touch.
 */
using System;
using System.Linq;
using AdsSDK;
using EVP;
using SWS;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The game's scenes that hold its scripts, each made as a Unity scene holds it: the objects, their
/// components and the wiring of the scripts' public fields. LevelSelection and TruckSelection hold none of
/// the scripts and load empty.
/// </summary>
public static class Scenes
{
    /// <summary>
    /// The builder runs while Engine.loading is set, so SetActive calls inside it wake nothing;
    /// Awake and OnEnable come only after the builder returns, when every field is already
    /// assigned.
    /// </summary>
    public static void Register()
    {
        Engine.Register("MainMenu", MainMenu);
        Engine.Register("GamePlayForest", GamePlayForest);
    }

    static void MainMenu()
    {
        Common();
        // Made inactive, so neither it nor its child label is woken when the scene loads.
        GameObject loading = Make("Loading", active: false);
        Label("LoadingText", loading, "Loading...");
        mainMenuScript menu = Make("Menu").AddComponent<mainMenuScript>();
        menu.Loading = loading;
        Tap("Play", null, menu.play);
        Tap("Trucks", null, menu.Trucks);
        Tap("MoreApps", null, menu.moreApps);
    }

    /// <summary>
    /// Level n starts at (0, 0, 100n) and has its stops at (50, 0, 100n) and (100, 0, 100n), a police man
    /// waiting 2 units beside each. Level 2's first stop is the robot's. The hazards lie at x = -100, the
    /// camera-switch triggers at x = -50 and the traffic's path at x = 200.
    /// </summary>
    static void GamePlayForest()
    {
        Common();
        GameObject rate = Make("RateDialogue", active: false);
        Label("RateText", rate, "Enjoying the game? Rate us!");
        Make("RateUs").AddComponent<RateUsScript>().rateDailogue = rate;
        GameObject mainCamera = Make("Main Camera");
        mainCamera.AddComponent<AudioListener>();
        GameObject sun = Make("Directional Light");
        sun.AddComponent<Light>();
        GameObject rain = Make("Rain", active: false), snow = Make("Snow", active: false);
        Material daySky = new Material { name = "DaySky" }, nightSky = new Material { name = "NightSky" };
        Material rainSky = new Material { name = "RainSky" };

        // Both vehicles sit at the origin with radius 2, and only the car starts active; Cargo
        // rides on the truck at local (0, 2, -3).
        GameObject car = Vehicle("Car", true), truck = Vehicle("Truck", false);
        GameObject cargo = Trigger("Cargo", truck, 1, 0, 2, -3);
        GameObject robot = Trigger("Robot", null, 1);
        robot.tag = "Player";
        GameObject vehicles = Make("Vehicles");
        ComponantManagerScript form = vehicles.AddComponent<ComponantManagerScript>();
        form.car = car;
        form.truck = truck;
        VehicleManager manager = vehicles.AddComponent<VehicleManager>();
        manager.vehicles = new[] { car, truck };

        Text time = Label("TimeText", null, "");
        GameObject objective = Make("ObjectiveDialogue", active: false);
        Text objectiveText = Label("ObjectiveText", objective, "");
        GameObject controls = Make("VehicleControls", active: false), robotControls = Make("RobotControls", active: false);
        GameObject pause = Make("PauseDialogue", active: false), fail = Make("LevelFail", active: false);
        GameObject complete = Make("LevelComplete", active: false);
        Text failText = Label("FailText", fail, "Time is up!");
        Label("CompleteText", complete, "Level complete!");
        GameObject cameraButton = Make("CameraButton", active: false);
        cameraButton.AddComponent<Button>();
        cameraButton.AddComponent<Animator>().enabled = false;

        gamePlay game = Make("GamePlay").AddComponent<gamePlay>();
        Tap("OK", objective, game.okButtonClicked);
        Tap("Pause", controls, game.puaseButtonClicked);
        Tap("Pause", robotControls, game.puaseButtonClicked);
        Tap("Resume", pause, game.ResumeButtonClicked);
        Tap("Restart", pause, game.restart);
        Tap("Home", pause, game.Home);
        Tap("Restart", fail, game.restart);
        Tap("Home", fail, game.Home);
        Tap("Next", complete, game.Next);
        Tap("Home", complete, game.Home);
        game.watchVideo = Tap("WatchVideo", fail, game.WatchVideoToHavetime).gameObject;
        game.car = car;
        game.Truck = truck;
        game.robot = robot;
        // One time per level, indexed by level number minus one like startPoints and Levels, so
        // level 5 gets 150.
        game.levelTimings = new float[] { 60, 90, 120, 120, 150, 150, 180, 180 };
        game.PuaseDailogue = pause;
        game.GamePlayControls = controls;
        game.GamePlayControlsRobot = robotControls;
        game.Levelfail = fail;
        game.objectiveDialogue = objective;
        game.mainCamera = mainCamera;
        game.timeBarText = time;
        game.objectiveText = objectiveText;
        game.RobotCarHandler = form;
        game.VManager = manager;

        // The prefab police man sits under an inactive Prefabs root, so it is never woken, and its
        // MoveTowardsTarget is disabled as well.
        GameObject policeMan = Make("PoliceMan", Make("Prefabs", active: false));
        policeMan.AddComponent<Animation>();
        policeMan.AddComponent<MoveTowardsTarget>().enabled = false;
        game.startPoints = new GameObject[8];
        game.Levels = new GameObject[8];
        for (int n = 1; n <= 8; n++)
        {
            game.startPoints[n - 1] = Make("Start" + n, null, 0, 0, 100 * n);
            GameObject level = game.Levels[n - 1] = Make("Level" + n, null, 0, 0, 100 * n, false);
            StopHandlerScript stops = level.AddComponent<StopHandlerScript>();
            // Each level has exactly two stops, made as children of its root in the order they are
            // reached, and only the second is final.
            stops.SequenceViseStops = new[] { Stop(game, level, 1, 50, false, n == 2), Stop(game, level, 2, 100, true, false) };
            stops.ObjectiveString = new[] { "Pick up the police men at the first stop.", "Take them to the station." };
            // Cycles through the first five SceneType values: levels 1 to 5 get 0 to 4, level 6
            // wraps to 0 and level 8 gets 2.
            stops.sceneType = (StopHandlerScript.SceneType)((n - 1) % 5);
            stops.Car = n == 3 || n == 8 ? truck : car;
            stops.LevelComplete = complete;
            stops.mainCamera = mainCamera;
            stops.Controls = robotControls;
            stops.objectiveDialogue = objective;
            stops.objectiveText = objectiveText;
            stops.rain = rain;
            stops.Snow = snow;
            stops.dLight = sun;
            stops.DayskyBox = daySky;
            stops.NightskyBox = nightSky;
            stops.RainskyBox = rainSky;
            stops.PoliceManPrefab = policeMan;
            // The spawn points sit beside Stop2 at local x 100, and each target lies 10 units
            // further out at x 110, both as offsets from the level root.
            stops.SpawnPositions = new[] { Make("Spawn1", level, 100, 0, 5).transform, Make("Spawn2", level, 100, 0, 10).transform };
            stops.newTargetToLookAt = new[] { Make("Target1", level, 110, 0, 5).transform, Make("Target2", level, 110, 0, 10).transform };
        }

        // All three hazards get the same failText, the label inside LevelFail.
        waterScript water = Trigger("Water", null, 3, -100).AddComponent<waterScript>();
        water.gamePlayScript = game;
        water.gameFailText = failText;
        water.waterMat = new Material { name = "Water" };
        armyPersonRuin soldier = Trigger("Soldier", null, 1, -100, 0, 50).AddComponent<armyPersonRuin>();
        soldier.gamePlayScript = game;
        soldier.gameFailText = failText;
        objectDrop drop = cargo.AddComponent<objectDrop>();
        drop.gamePlayScript = game;
        drop.gameFailText = failText;
        Trigger("Ground", null, 3, -100, 0, 100).tag = "Earth";

        // The traffic loops between its waypoints (200, 0, 0) and (200, 0, 60) at splineMove's
        // default speed of 5, so one leg takes 12 seconds.
        GameObject traffic = Trigger("Traffic", null, 2, 200);
        traffic.tag = "Traffic";
        splineMove path = traffic.AddComponent<splineMove>();
        path.waypoints = new[] { Make("Waypoint1", null, 200).transform, Make("Waypoint2", null, 200, 0, 60).transform };
        traffic.AddComponent<trafficHandler>().trucks = new[] { car, truck };
        traffic.AddComponent<setZaxisRotaion>();
        // Front sits 22 units ahead of the traffic along z, and its radius-4 StopTrigger overlaps
        // the radius-3 Intersection at z 45 when their centres are under 7 apart, that is while
        // the traffic's z lies between 16 and 30.
        Trigger("StopTrigger", Make("Front", traffic, 0, 0, 22), 4).AddComponent<StopTraffic>();
        Trigger("Intersection", null, 3, 200, 0, 45).AddComponent<setXAxisForNavMesh>();

        // The two switchCamera sides point at each other and share the one hidden CameraButton,
        // whose Animator starts disabled.
        GameObject sideA = Trigger("CameraTriggerA", null, 3, -50), sideB = Trigger("CameraTriggerB", null, 3, -50, 0, 30);
        switchCamera a = sideA.AddComponent<switchCamera>(), b = sideB.AddComponent<switchCamera>();
        a.changeCameraButton = b.changeCameraButton = cameraButton;
        a.otherSideCollider = sideB;
        b.otherSideCollider = sideA;
    }

    /// <summary>SoundManager first, since the other Awakes play sounds; then the ads.</summary>
    static void Common()
    {
        GameObject sound = Make("SoundManager");
        sound.AddComponent<AudioSource>();
        // The clips are built from the enum names in declaration order, so PlaySound's index cast
        // finds the matching clip: Button, value 2, gets the clip named Button.
        sound.AddComponent<SoundManager>().clips = Enum.GetNames(typeof(SoundManager.NameOfSounds))
            .Select(n => new AudioClip { name = n }).ToArray();
        Make("Ads").AddComponent<startAppAds>();
    }

    static GameObject Vehicle(string name, bool active)
    {
        // The active flag is passed through, so the truck is made inactive and is not woken at
        // load.
        GameObject vehicle = Trigger(name, null, 2, 0, 0, 0, active);
        vehicle.tag = "Bus";
        vehicle.AddComponent<Rigidbody>();
        vehicle.AddComponent<CheckInScript>().seatedPoliceMen = new[] { Make("Seat1", vehicle, active: false), Make("Seat2", vehicle, active: false) };
        return vehicle;
    }

    static GameObject Stop(gamePlay game, GameObject level, int number, float x, bool final, bool robot)
    {
        // The stop's radius 3 plus a vehicle's radius 2 means a vehicle triggers it when their
        // centres are under 5 apart.
        GameObject stop = Trigger("Stop" + number, level, 3, x);
        destinationScript destination = stop.AddComponent<destinationScript>();
        destination.parking = Make("Parking", stop).AddComponent<Image>();
        destination.cameraObject = Make("StopCamera", stop);
        destination.ParentObject = level;
        destination.gamePlayScript = game;
        destination.isFinalPoint = final;
        destination.IsRobot = robot;
        destination.IsCar = true;
        // Tagged Police, the tag CheckInScript checks for. At radius 1 and 2 units from the stop,
        // he is touched by a radius-2 vehicle whose centre comes within 3 units of him.
        Trigger("PoliceMan", stop, 1, 2).tag = "Police";
        return stop;
    }

    /// <summary>An object with a collider of that radius; x, y and z are its offset from its parent.</summary>
    static GameObject Trigger(string name, GameObject parent, float radius, float x = 0, float y = 0, float z = 0, bool active = true)
    {
        GameObject g = Make(name, parent, x, y, z, active);
        g.AddComponent<Collider>().radius = radius;
        return g;
    }

    static GameObject Make(string name, GameObject parent = null, float x = 0, float y = 0, float z = 0, bool active = true)
    {
        GameObject g = new GameObject(name);
        // A null parent makes a root object. On unload the engine sends leave messages only to
        // active roots and reaches their children through them.
        g.transform.parent = parent == null ? null : parent.transform;
        g.transform.localPosition = new Vector3(x, y, z);
        g.SetActive(active);
        return g;
    }

    static Text Label(string name, GameObject parent, string text)
    {
        Text label = Make(name, parent).AddComponent<Text>();
        label.text = text;
        return label;
    }

    static Button Tap(string name, GameObject parent, Action onClick)
    {
        Button button = Make(name, parent).AddComponent<Button>();
        // onClick is assigned, not added to, so each button calls only the one action given here.
        button.onClick = onClick;
        return button;
    }
}
