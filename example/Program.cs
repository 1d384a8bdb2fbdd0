// The host's part, which the Unity player does in the real game: registers the scenes, loads
// MenuScene, and turns each typed command into a click, a drag or a key, followed by one frame.
using System;
using System.Globalization;
using System.Linq;
using TMPro;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public static class Program
{
    // the time that one frame takes, in seconds
    public const float FrameTime = 0.1f;

    static void Main()
    {
        Start();
        string line;
        while ((line = Console.ReadLine()) != null && line.Trim() != "quit")
            Run(line);
    }

    public static void Start()
    {
        Scenes.Register();
        SceneManager.LoadScene("MenuScene");
        // LoadScene takes effect only at the end of a frame, so this frame builds MenuScene and
        // Frame then runs its first frame, calling Start, before any command is read.
        Frame(null);
    }

    public static void Run(string line)
    {
        string[] words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
        GameObject target = words.Length > 1 ? GameObject.Find(words[1]) : null;
        string key = null;
        switch (words.FirstOrDefault())
        {
            case "click" when target != null:
                Engine.Click(target);
                break;
            case "drag" when target != null:
                // DX and DY are parsed with the invariant culture, so a fraction is written with
                // '.'.
                Engine.Drag(target, new Vector2(Number(words[2]), Number(words[3])));
                break;
            case "click":
            case "drag":
                Console.WriteLine($"No active object is named '{words.ElementAtOrDefault(1)}'");
                break;
            case "key":
                key = words[1].ToLowerInvariant();
                break;
            case "wait":
                // Counts from 1 because the frame after the switch is the last one: wait 0.5 runs
                // 4 frames here and 1 below, 5 × 0.1 s.
                for (int i = 1; i < Math.Round(Number(words[1]) / FrameTime); i++)
                    Frame(null);
                break;
            case "show":
                Show();
                break;
            default:
                Console.WriteLine("Commands: click NAME, drag NAME DX DY, key KEY, wait SECONDS, show, quit");
                break;
        }
        // Every command ends with one frame, even show or an unknown one, and a key counts as
        // pressed only in this frame.
        Frame(key);
    }

    static float Number(string word) => float.Parse(word, CultureInfo.InvariantCulture);

    // A frame that loads a scene is followed by the new scene's first frame.
    static void Frame(string key)
    {
        if (Engine.Frame(FrameTime, key))
            Engine.Frame(FrameTime);
    }

    static void Show()
    {
        Console.WriteLine("Scene " + Engine.LoadedScene);
        foreach (GameObject o in Engine.Active())
        {
            string line = o.name;
            for (Transform parent = o.transform.parent; parent != null; parent = parent.parent)
                line = "  " + line;
            Sprite sprite = o.GetComponent<SpriteRenderer>()?.sprite ?? o.GetComponent<Image>()?.sprite;
            string text = o.GetComponent<TextMeshProUGUI>()?.text;
            Console.WriteLine(line + (sprite != null ? " sprite " + sprite.name : "") + (text != null ? $" text '{text}'" : "") + " at " + o.transform.position);
        }
    }
}
