using System;
using System.IO;
using System.Linq;
using TMPro;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

// The engine's state is static: one test at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Each test starts the example at the main menu with the boy chosen, and types its commands.
public class GameTests
{
    readonly StringWriter output = new StringWriter();

    public GameTests()
    {
        Console.SetOut(output);
        PlayerPrefs.SetInt("PlayerMode", 0);
        Program.Start();
    }

    static void Run(params string[] lines)
    {
        foreach (string line in lines)
            Program.Run(line);
    }

    static void OpenLevel(int task) => Run("click StartButton", $"click Task{task}Button", "click Level1");

    static GameObject Find(string name) => GameObject.Find(name);

    static string Sprite(string name) => Find(name).GetComponent<SpriteRenderer>().sprite.name;

    // the sounds played since the last call
    string[] Sounds()
    {
        string[] sounds = output.ToString().Split('\n').Where(l => l.StartsWith("Sound: ")).Select(l => l.Substring(7).Trim()).ToArray();
        output.GetStringBuilder().Clear();
        return sounds;
    }

    [Fact]
    public void MenusSwitchForwardAndBack()
    {
        Run("click StartButton");
        Assert.Null(Find("MainMenu"));
        Assert.NotNull(Find("SelectTaskMenu"));
        Run("click TaskBackButton", "click LevelsButton");
        Assert.NotNull(Find("MainMenu"));
        Assert.Null(Find("SelectTaskMenu"));
        Assert.Contains("You chose level menu", output.ToString());
    }
}
