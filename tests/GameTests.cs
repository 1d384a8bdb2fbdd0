/*
 * Plays the example through Program.Run as a player would, typing clicks, drags, keys and waits,
 * and checks the menu switching, the saved choice of child, and each level's outcome and sounds.
 * The constructor captures the console before Program.Start, so the first frame's output is
 * caught, then loads the main menu. Find only sees active objects, so a null result means hidden,
 * removed or never made. Sounds reads the "Sound:" lines printed by AudioSource and clears the
 * buffer, so each check covers only the steps since the last call.
 */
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
        // PlayerPrefs is a static dictionary that outlives each test. Without this reset, a test
        // that chose the girl would leave PlayerMode at 1 for the next test.
        PlayerPrefs.SetInt("PlayerMode", 0);
        // The menu scene loads at the end of Start's first frame and then runs its own first
        // frame, so its Start methods have run before any test command.
        Program.Start();
    }

    static void Run(params string[] lines)
    {
        foreach (string line in lines)
            Program.Run(line);
    }

    /// <summary>
    /// Each click is followed by one frame. Level1's click asks for the level scene, which loads at
    /// the end of that frame; task counts from 1.
    /// </summary>
    static void OpenLevel(int task) => Run("click StartButton", $"click Task{task}Button", "click Level1");

    static GameObject Find(string name) => GameObject.Find(name);

    static string Sprite(string name) => Find(name).GetComponent<SpriteRenderer>().sprite.name;

    // the sounds played since the last call
    string[] Sounds()
    {
        // Substring(7) drops the "Sound: " prefix. Trim removes the carriage return that a Windows
        // newline leaves after splitting on '\n'.
        string[] sounds = output.ToString().Split('\n').Where(l => l.StartsWith("Sound: ")).Select(l => l.Substring(7).Trim()).ToArray();
        output.GetStringBuilder().Clear();
        return sounds;
    }

    [Fact]
    public void MenusSwitchForwardAndBack()
    {
        Run("click StartButton");
        // StartButton hides the main menu, so Find no longer sees it.
        Assert.Null(Find("MainMenu"));
        Assert.NotNull(Find("SelectTaskMenu"));
        Run("click TaskBackButton", "click LevelsButton");
        Assert.NotNull(Find("MainMenu"));
        Assert.Null(Find("SelectTaskMenu"));
        Assert.Contains("You chose level menu", output.ToString());
    }

    [Fact]
    public void ChoosingATaskOpensTheLevelMenuAndRecordsTheTask()
    {
        Run("click StartButton", "click Task3Button");
        Assert.Null(Find("SelectTaskMenu"));
        Assert.NotNull(Find("Level1"));
        // Task3Button is the third button, so the holder keeps the zero-based index 2.
        Assert.Equal(2, Find("EventSystem").GetComponent<TaskIDHolder>().TaskID);
    }

    [Fact]
    public void CreatedLevelButtonsAreNumberedAndBackRemovesThem()
    {
        Run("click StartButton", "click Task1Button");
        // Level1 already exists, so CreateLevels(3) makes two tagged copies: Level3 has LevelID 2
        // and the text "3".
        Find("LevelPanel").GetComponent<LevelListCreatorScript>().CreateLevels(3);
        GameObject level3 = Find("Level3");
        Assert.Equal("CreatedLevel", level3.tag);
        Assert.Equal("3", level3.transform.GetChild(0).GetComponent<TextMeshProUGUI>().text);
        Assert.Equal(2, level3.GetComponent<LevelButtonScript>().LevelID);
        Assert.Equal(2, GameObject.FindGameObjectsWithTag("CreatedLevel").Length);
        Run("click LevelBackButton");
        Assert.NotNull(Find("SelectTaskMenu"));
        Run("click Task1Button");
        // Leaving the level menu and entering it again removes the created copies but keeps the
        // scene's own Level1.
        Assert.Empty(GameObject.FindGameObjectsWithTag("CreatedLevel"));
        Assert.NotNull(Find("Level1"));
    }

    [Theory]
    [InlineData(1, "ClickLevelDemo")]
    [InlineData(2, "CarLevelDemo")]
    [InlineData(3, "DragLevelDemo")]
    public void TheLevelButtonLoadsTheTasksLevel(int task, string scene)
    {
        OpenLevel(task);
        Assert.Equal(scene, Engine.LoadedScene);
    }

    [Fact]
    public void BoyOrGirlIsSavedAndShownInTheLevelAndBackInTheMenu()
    {
        // The constructor set PlayerMode 0, so the button starts on Boy.
        Assert.Equal("Boy", Find("PlayerButton").GetComponent<Image>().sprite.name);
        Run("click PlayerButton");
        Assert.Equal("Girl", Find("PlayerButton").GetComponent<Image>().sprite.name);
        Assert.Equal(1, PlayerPrefs.GetInt("PlayerMode"));
        OpenLevel(1);
        Assert.Equal("Girl", Sprite("Player"));
        Run("click HomeButton");
        Assert.Equal("Girl", Find("PlayerButton").GetComponent<Image>().sprite.name);
        Run("click PlayerButton");
        Assert.Equal(0, PlayerPrefs.GetInt("PlayerMode"));
    }

    [Fact]
    public void ClickingEachObjectOnceWinsTheClickLevel()
    {
        OpenLevel(1);
        Sounds();
        // The second click on the same apple does not count, so CurrentClicks stays at 1.
        Run("click Apple", "click Apple");
        Assert.Equal("AppleClicked", Sprite("Apple"));
        Assert.Equal(1, Find("EventSystem").GetComponent<ClickCountScript>().CurrentClicks);
        Assert.Null(Find("WinScreen"));
        Run("click Ball", "click Star");
        Assert.NotNull(Find("WinScreen"));
        // Right and WellDone alternate with the counted clicks. Finish follows the third click at
        // once because FinishImmediately is set in the demo.
        Assert.Equal(new[] { "Right", "WellDone", "Right", "Finish" }, Sounds());
    }

    [Fact]
    public void WithoutFinishImmediatelyTheWinScreenComesEightSecondsLater()
    {
        OpenLevel(1);
        Find("EventSystem").GetComponent<ClickCountScript>().FinishImmediately = false;
        // wait 7.5 runs Math.Round(7.5 / 0.1) - 1 = 74 frames, and the command's own frame makes
        // 75, which is 7.5 seconds. The wait 0.5 below adds 5 more frames, bringing the total to 8
        // seconds.
        Run("click Apple", "click Ball", "click Star", "wait 7.5");
        Assert.Null(Find("WinScreen"));
        Run("wait 0.5");
        Assert.NotNull(Find("WinScreen"));
    }

    [Fact]
    public void TheLevelPlaysItsInstructionWithMusicAndRepeatsIt()
    {
        OpenLevel(1);
        // Opening the level plays the music before the instruction.
        Assert.Equal(new[] { "Music", "Instruction" }, Sounds());
        Run("click RepeatButton");
        Assert.Equal(new[] { "InstructionAgain" }, Sounds());
    }

    [Fact]
    public void HomeButtonAndTheWinScreenGoBackToTheMenu()
    {
        OpenLevel(1);
        Run("click HomeButton");
        Assert.Equal("MenuScene", Engine.LoadedScene);
        OpenLevel(1);
        // Space does nothing while the level is being played. After the win, space returns to the
        // menu just as FinishButton does.
        Run("key space");
        Assert.Equal("ClickLevelDemo", Engine.LoadedScene);
        Run("click Apple", "click Ball", "click Star", "click FinishButton");
        Assert.Equal("MenuScene", Engine.LoadedScene);
        OpenLevel(1);
        Run("click Apple", "click Ball", "click Star", "key space");
        Assert.Equal("MenuScene", Engine.LoadedScene);
    }

    [Fact]
    public void CarsComeBackAtTheirStartUntilTheChildCrosses()
    {
        OpenLevel(2);
        // The scene's own car is gone by 4.5 seconds, and copies named CarObject enter from the
        // right.
        Run("wait 4.5");
        Assert.Null(Find("Car"));
        Assert.True(Find("CarObject").transform.position.x > 7);
        Assert.Contains(Sprite("CarObject"), new[] { "RedCar", "BlueCar", "Bus" });
        Run("click Crossing", "wait 5");
        Assert.Null(Find("CarObject"));
    }

    [Fact]
    public void CrossingTurnsTheLightGreenStopsACarAndTheChildCrosses()
    {
        OpenLevel(2);
        Sounds();
        Run("click Crossing", "wait 2.5");
        Assert.Equal("GreenLight", Sprite("TrafficLight"));
        Assert.Equal(-3.5f, Find("Boy").transform.position.y);
        Run("wait 5");
        float stop = Find("Car").transform.position.x;
        // The stopped car waits short of the crossing while the boy reaches about y 0.
        Assert.InRange(stop, 1.4f, 2f);
        Assert.InRange(Find("Boy").transform.position.y, 0f, 0.2f);
        Assert.Null(Find("WinScreen"));
        Run("wait 1");
        // One second later the car has not moved, and the win screen is shown.
        Assert.Equal(stop, Find("Car").transform.position.x);
        Assert.NotNull(Find("WinScreen"));
        Assert.Equal(new[] { "Right", "Finish" }, Sounds());
    }

    [Fact]
    public void DraggingThePiecesInOrderCompletesThePicture()
    {
        OpenLevel(3);
        Sounds();
        // Piece 1 is correct first, which brings Picture1 and the first box size. The piece then
        // goes back to its start at x -4.
        Run("drag Piece1 8 10");
        Assert.Equal("Picture1", Sprite("Picture"));
        Assert.Equal(3f, Find("Picture").GetComponent<BoxCollider>().size.y);
        Assert.Equal(-4f, Find("Piece1").transform.position.x);
        // Piece 3 out of order plays Wrong and leaves the picture unchanged.
        Run("drag Piece3 -8 10");
        Assert.Equal("Picture1", Sprite("Picture"));
        // The correct order then completes the picture with Picture3. The win screen comes after
        // the 4.5 plus 0.5 seconds of waiting, not before.
        Run("drag Piece2 0 10", "drag Piece3 -8 10", "wait 4.5");
        Assert.Equal("Picture3", Sprite("Picture"));
        Assert.Null(Find("WinScreen"));
        Run("wait 0.5");
        Assert.NotNull(Find("WinScreen"));
        Assert.Null(Find("Picture"));
        Assert.Equal(new[] { "Right", "Wrong", "WellDone", "Right", "Finish" }, Sounds());
        Run("key space");
        Assert.Equal("MenuScene", Engine.LoadedScene);
    }

    [Fact]
    public void InAnyOrderEachPieceShowsItsPartOnce()
    {
        OpenLevel(3);
        DragCheckScript check = Find("Picture").GetComponent<DragCheckScript>();
        // With IgnoreOrder set, any piece counts, but only once.
        check.IgnoreOrder = true;
        Sounds();
        Run("drag Piece3 -8 10", "drag Piece3 -8 10");
        Assert.NotNull(Find("Part3"));
        Assert.Null(Find("Part1"));
        // Placing piece 3 removes its index 2 from OpenID. Its second drop plays Wrong and shows
        // nothing more.
        Assert.Equal(new[] { 0, 1 }, check.OpenID);
        Assert.Equal(new[] { "Right", "Wrong" }, Sounds());
    }

    [Fact]
    public void APieceDroppedBesideThePictureIsNotChecked()
    {
        OpenLevel(3);
        Sounds();
        // The (0, 10) drag leaves the piece at x -4, beside the box, so nothing is checked and the
        // piece returns to y -3.
        Run("drag Piece1 0 10");
        Assert.Empty(Sounds());
        Assert.Equal(0, Find("Picture").GetComponent<DragCheckScript>().OrderID);
        Assert.Equal(-3f, Find("Piece1").transform.position.y);
    }
}
