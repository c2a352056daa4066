using System;
using System.IO;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

// The engine stand-in keeps global state, so the tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Plays the game as example/ joins it: loads a scene with its builder and runs the host's commands.
/// Everything the game logs in the run is kept; each test reads what came since it began.
/// </summary>
public abstract class Play
{
    static readonly StringWriter output = new StringWriter();
    readonly int start = Mark;

    static Play()
    {
        Console.SetOut(output);
        Scenes.Register();
    }

    protected static int Mark { get { return output.GetStringBuilder().Length; } }

    protected static string Since(int mark)
    {
        return output.GetStringBuilder().ToString(mark, Mark - mark);
    }

    protected string Logged { get { return Since(start); } }

    protected static void Load(string scene)
    {
        SceneManager.LoadScene(scene);
        Engine.Frame();
    }

    /// <summary>Loads the game scene at the saved level and truck.</summary>
    protected static gamePlay Level(int level, int truck = 1)
    {
        PlayerPrefs.SetInt("forestLevelNumber", level);
        PlayerPrefs.SetInt("SelectedTruck", truck);
        Load("GamePlayForest");
        return The<gamePlay>();
    }

    /// <summary>Level 1 with its countdown started and set to seconds, one tick later.</summary>
    protected static gamePlay Counting(float seconds)
    {
        gamePlay game = Level(1);
        Run("click OK");
        game.currentLevelTime = seconds;
        Run("wait 1");
        return game;
    }

    protected static void Run(params string[] commands)
    {
        foreach (string command in commands) Program.Run(command);
    }

    protected static T The<T>() where T : Component
    {
        return UnityEngine.Object.FindObjectsOfType<T>()[0];
    }

    protected static bool Shown(string name)
    {
        return GameObject.Find(name) != null;
    }
}
