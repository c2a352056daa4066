using System;
using System.Globalization;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

/// <summary>
/// The host's part: loads a scene, runs its frames and passes on the player's taps, keys and driving,
/// read from standard input one command a line.
/// </summary>
public static class Program
{
    public static void Main(string[] args)
    {
        Scenes.Register();
        SceneManager.LoadScene(args.Length > 0 ? args[0] : "MainMenu");
        Engine.Frame();
        string line;
        while (!Engine.quit && (line = Console.ReadLine()) != null)
        {
            Console.WriteLine("> " + line);
            Run(line);
        }
    }

    /// <summary>
    /// click NAME taps the button NAME on screen and key NAME presses a key, each followed by a frame;
    /// move NAME X Y Z puts the object there; wait SECONDS runs that much time; look shows the screen.
    /// </summary>
    public static void Run(string command)
    {
        string[] words = command.Split(' ', StringSplitOptions.RemoveEmptyEntries);
        GameObject named = words.Length > 1 ? GameObject.Find(words[1]) : null;
        switch (words.Length > 0 ? words[0] : "")
        {
            case "click" when named != null && named.GetComponent<Button>() != null:
                named.GetComponent<Button>().onClick?.Invoke();
                Engine.Frame();
                break;
            case "move" when named != null && words.Length == 5:
                named.transform.position = new Vector3(Number(words[2]), Number(words[3]), Number(words[4]));
                break;
            case "click":
            case "move":
                Console.WriteLine((words.Length > 1 ? words[1] : "that") + " is not on screen");
                break;
            case "key" when words.Length > 1 && Enum.TryParse(words[1], out KeyCode key):
                Engine.Press(key);
                Engine.Frame();
                break;
            case "wait" when words.Length > 1:
                Engine.Wait(Number(words[1]));
                break;
            case "look":
                Look();
                break;
            default:
                Console.WriteLine("commands: click NAME, key NAME, move NAME X Y Z, wait SECONDS, look");
                break;
        }
    }

    static float Number(string text)
    {
        return float.Parse(text, CultureInfo.InvariantCulture);
    }

    static void Look()
    {
        Console.WriteLine(FormattableString.Invariant($"scene {SceneManager.GetActiveScene().name}, timeScale {Time.timeScale}"));
        foreach (Behaviour shown in UnityEngine.Object.FindObjectsOfType<Behaviour>())
        {
            if (shown is Text text) Console.WriteLine("Text " + shown.gameObject.name + ": " + text.text);
            if (shown is Image image) Console.WriteLine(FormattableString.Invariant($"Image {shown.gameObject.name}: {image.fillAmount:0.00}"));
            if (shown is Button) Console.WriteLine("Button " + shown.gameObject.name);
        }
    }
}
