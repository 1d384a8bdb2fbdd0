// The four scenes, as the Unity editor's scene files would hold them: the objects, the scripts on
// them and the fields set in the Inspector. Sprites and clips are blank placeholders named for what they show.
using System.Collections.Generic;
using TMPro;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Each scene method runs only when the engine loads that scene, after the previous scene's roots
/// are cleared, so every object it makes with new GameObject lands in the fresh scene.
/// </summary>
public static class Scenes
{
    public static void Register()
    {
        // The keys are the names that SceneManager.LoadScene is called with. A name missing here
        // makes the load print a message and keep the current scene.
        Engine.Scenes["MenuScene"] = MenuScene;
        Engine.Scenes["ClickLevelDemo"] = ClickLevelDemo;
        Engine.Scenes["CarLevelDemo"] = CarLevelDemo;
        Engine.Scenes["DragLevelDemo"] = DragLevelDemo;
    }

    /// <summary>
    /// Sprites and clips carry only a name. That name is what the show command, the printed sounds
    /// and the tests read.
    /// </summary>
    static Sprite Art(string name) => new Sprite { name = name };

    static AudioClip Clip(string name) => new AudioClip { name = name };

    /// <summary>
    /// The object is placed at its world position first. With a parent, it then moves out of the
    /// scene's roots into the parent's children.
    /// </summary>
    static GameObject Make(string name, GameObject parent = null, float x = 0, float y = 0, float z = 0)
    {
        var made = new GameObject(name);
        made.transform.position = new Vector3(x, y, z);
        if (parent != null)
            made.transform.parent = parent.transform;
        return made;
    }

    // a prefab is an asset: it is not in the scene
    static GameObject Prefab(GameObject made)
    {
        // Taking a root out of Engine.Scene makes it and its children inactive in the hierarchy
        // and invisible to Find, so their Start and Update never run. Instantiate puts a copy back
        // among the roots.
        Engine.Scene.Remove(made);
        return made;
    }

    // what the editor wires to the button's On Click ()
    static void OnClick(MonoBehaviour target, string method = "OnClick")
    {
        // Button is a MonoBehaviour with IPointerClickHandler, so Engine.Click on this object
        // calls the named method of target by reflection. That method must be public and take no
        // arguments.
        Button button = target.gameObject.AddComponent<Button>();
        button.Target = target;
        button.Method = method;
    }

    static void MenuScene()
    {
        GameObject eventSystem = Make("EventSystem");
        // The tests read the chosen task's index back from the TaskIDHolder on this object.
        eventSystem.AddComponent<TaskIDHolder>();
        MenuSwitchScript menus = eventSystem.AddComponent<MenuSwitchScript>();
        menus.MainMenu = Make("MainMenu");
        menus.SelectTaskMenu = Make("SelectTaskMenu");
        menus.SelectLevelMenu = Make("SelectLevelMenu");
        // Hidden menus are left out of Engine.Active, so Find and the player loop skip them and
        // their children until a menu button shows them. The tests expect ID 0 to lead from the
        // main menu to the task menu, 1 back to the main menu and 2 back to the task menu.
        menus.SelectTaskMenu.SetActive(false);
        menus.SelectLevelMenu.SetActive(false);

        MenuSwitchButton("StartButton", menus.MainMenu, 0, menus);
        // The tests expect this Image to show the chosen child: Boy for PlayerMode 0 and Girl for
        // 1.
        ChooseBoyGirlScript player = Make("PlayerButton", menus.MainMenu).AddComponent<ChooseBoyGirlScript>();
        player.gameObject.AddComponent<Image>();
        player.Boy = Art("Boy");
        player.Girl = Art("Girl");
        OnClick(player);
        // LevelsButton calls GetToLevelMenu instead of the default OnClick, and its script is
        // given no menu fields.
        OnClick(Make("LevelsButton", menus.MainMenu).AddComponent<GetToLevelScript>(), "GetToLevelMenu");

        GameObject levelPanel = Make("LevelPanel", menus.SelectLevelMenu);
        LevelListCreatorScript levelList = levelPanel.AddComponent<LevelListCreatorScript>();
        // The template level button leaves the scene as a prefab. Level1 below is the one button
        // the panel starts with, so the tests expect CreateLevels(3) to add copies only for levels
        // 2 and 3.
        levelList.LevelButtonObject = Prefab(LevelButton("LevelButton", null));
        LevelButton("Level1", levelPanel);
        MenuSwitchButton("LevelBackButton", menus.SelectLevelMenu, 2, menus);

        // id counts from 0 while the names count from 1, so Task3Button gets TaskButtonID 2. The
        // tests expect tasks 1, 2 and 3 to load the click, car and drag scenes.
        for (int id = 0; id < 3; id++)
        {
            TaskButtonScript task = Make($"Task{id + 1}Button", menus.SelectTaskMenu).AddComponent<TaskButtonScript>();
            task.TaskButtonID = id;
            task.SelectTaskMenu = menus.SelectTaskMenu;
            task.SelectLevelMenu = menus.SelectLevelMenu;
            task.LevelPanel = levelPanel;
            OnClick(task);
        }
        MenuSwitchButton("TaskBackButton", menus.SelectTaskMenu, 1, menus);
    }

    static void MenuSwitchButton(string name, GameObject parent, int id, MenuSwitchScript menus)
    {
        MenuSwitchButton button = Make(name, parent).AddComponent<MenuSwitchButton>();
        button.ButtonID = id;
        button.MainMenu = menus.MainMenu;
        button.SelectTaskMenu = menus.SelectTaskMenu;
        button.SelectLevelMenu = menus.SelectLevelMenu;
        OnClick(button);
    }

    // the first level's button, LevelID 0, with its number as a text child
    static GameObject LevelButton(string name, GameObject parent)
    {
        LevelButtonScript button = Make(name, parent).AddComponent<LevelButtonScript>();
        OnClick(button);
        // The number sits in a child named Text, which the tests reach through GetChild(0).
        Make("Text", button.gameObject).AddComponent<TextMeshProUGUI>().text = "1";
        return button.gameObject;
    }

    // What every level has: the EventSystem with the sounds, the WinScreen, the child, Home and Repeat.
    static GameObject Level(string player, float playerY)
    {
        GameObject eventSystem = Make("EventSystem");
        LevelAudioScript audio = eventSystem.AddComponent<LevelAudioScript>();
        audio.audioSource = eventSystem.AddComponent<AudioSource>();
        // The tests expect Music and then Instruction when a level opens, InstructionAgain from
        // RepeatButton, and Right, WellDone, Wrong and Finish during play.
        audio.HasMusic = true;
        audio.StartAudio = Clip("Instruction");
        audio.RepeatAudio = Clip("InstructionAgain");
        audio.FirstRight = Clip("Right");
        audio.SecondRight = Clip("WellDone");
        audio.Wrong = Clip("Wrong");
        audio.Finish = Clip("Finish");
        audio.MusicClip = Clip("Music");

        // WinScreen starts as an active, empty root. The tests expect Find to miss it until the
        // level is won.
        Make("WinScreen");
        // The child's name is how scripts and tests look it up, for example Boy in the car level.
        GameObject child = Make(player, null, -6, playerY);
        child.AddComponent<SpriteRenderer>();
        PlayerModeScript mode = child.AddComponent<PlayerModeScript>();
        mode.Boy = Art("Boy");
        mode.Girl = Art("Girl");
        // No Button is added here, so a click reaches these objects only through their own
        // scripts' pointer-click handling.
        Make("HomeButton", null, -8, 4).AddComponent<HomeButton>();
        Make("RepeatButton", null, 8, 4).AddComponent<RepeatButton>();
        return eventSystem;
    }

    static ClickCountScript ClickLevel(string player, float playerY, int clicksAmount)
    {
        // ClickCountScript goes on the level's EventSystem.
        ClickCountScript clickCount = Level(player, playerY).AddComponent<ClickCountScript>();
        clickCount.ClicksAmount = clicksAmount;
        // Find succeeds here only because WinScreen is still active just after Level made it.
        // Making FinishButton its child lets it show and hide with the win screen.
        Make("FinishButton", GameObject.Find("WinScreen")).AddComponent<FinishButtonScript>();
        return clickCount;
    }

    static void Clickable(string name, float x, float y)
    {
        GameObject clickable = Make(name, null, x, y);
        clickable.AddComponent<SpriteRenderer>().sprite = Art(name);
        // The tests expect the first click to swap in the Clicked art and a second click on the
        // same object not to count again.
        clickable.AddComponent<ClickObjectScript>().ClickedSprite = Art(name + "Clicked");
    }

    static void ClickLevelDemo()
    {
        // With FinishImmediately set, the tests expect the win screen right after the third click;
        // without it, eight seconds later.
        ClickLevel("Player", 0, 3).FinishImmediately = true;
        Clickable("Apple", -3, 1);
        Clickable("Ball", 0, 1);
        Clickable("Star", 3, 1);
    }

    static void CarLevelDemo()
    {
        ClickCountScript clickCount = ClickLevel("Boy", -3.5f, 1);
        clickCount.Boy = GameObject.Find("Boy");
        // With Speed 1, the tests expect the boy to stay at y -3.5 for 2.5 seconds after the
        // crossing click, then reach about y 0 five seconds later.
        clickCount.Boy.AddComponent<BoyMove>().Speed = 1;
        clickCount.CreateObject = true;
        // The prefab is a second car made by Car() and taken out of the scene. The tests expect
        // copies named CarObject to enter past x 7.
        clickCount.Object = Prefab(Car());
        clickCount.Temp = 2;
        clickCount.TrafficLight = Make("TrafficLight", null, 4, 3);
        clickCount.TrafficLight.AddComponent<SpriteRenderer>().sprite = Art("RedLight");
        clickCount.GreenLight = Art("GreenLight");
        // This car stays in the scene under the name Car. The tests expect it gone after 4.5
        // seconds, unless the crossing stops it between x 1.4 and 2.
        Car();
        Clickable("Crossing", 0, -2);
    }

    static GameObject Car()
    {
        CarScript car = Make("Car", null, 10, 1).AddComponent<CarScript>();
        car.spriteRenderer = car.gameObject.AddComponent<SpriteRenderer>();
        car.ObjectSpeed = 5;
        car.LeftMoveDespawnPoint = -10;
        // The tests expect each copy to show one of these three sprites.
        car.RandomSprites = new[] { Art("RedCar"), Art("BlueCar"), Art("Bus") };
        return car.gameObject;
    }

    static void DragLevelDemo()
    {
        Level("Player", 0);
        GameObject winScreen = GameObject.Find("WinScreen");
        winScreen.AddComponent<Pizda>();

        GameObject picture = Make("Picture", null, 0, 2, 5);
        // The tests expect a piece dropped over this 2 by 2 box at x 0, y 2 to be checked, and one
        // dropped beside it to be ignored.
        picture.tag = "HitObject";
        picture.AddComponent<SpriteRenderer>().sprite = Art("EmptyPicture");
        picture.AddComponent<BoxCollider>().size = new Vector3(2, 2, 1);
        DragCheckScript check = picture.AddComponent<DragCheckScript>();
        // The lists are indexed by piece. After piece 1, the tests expect Sprites[0] (Picture1)
        // and a box height of 3 from BoxColliderSize[0]. OpenID lists the pieces still to place.
        check.AmountofOrder = 3;
        check.WinScreen = winScreen;
        check.OpenID = new List<int> { 0, 1, 2 };
        check.CloseID = new List<int>();
        check.Sprites = new List<Sprite> { Art("Picture1"), Art("Picture2"), Art("Picture3") };
        check.BoxColliderCoords = new List<Vector3> { new Vector3(0, 0, 0), new Vector3(0, 0.5f, 0), new Vector3(0, 1, 0) };
        check.BoxColliderSize = new List<Vector3> { new Vector3(2, 3, 1), new Vector3(2, 4, 1), new Vector3(2, 5, 1) };
        check.ObjectsToAppear = new List<GameObject>();

        Canvas canvas = Make("Canvas").AddComponent<Canvas>();
        // In the tests, dragging Piece1 by (8, 10) moves it (4, 5) at scale 2, from (-4, -3) onto
        // the picture at (0, 2). Dragging by (0, 10) leaves it at x -4, outside the box's x range
        // of -1 to 1.
        canvas.scaleFactor = 2;
        for (int id = 0; id < 3; id++)
        {
            // The RectTransform replaces the default Transform as the first component, which gives
            // DragScript its anchoredPosition.
            var item = new GameObject("Piece" + (id + 1), typeof(RectTransform));
            item.transform.position = new Vector3(4 * id - 4, -3, 0);
            item.transform.parent = canvas.transform;
            DragScript drag = item.AddComponent<DragScript>();
            drag.canvas = canvas;
            drag.ItemID = id;
            drag.DragObject = picture;
            // The tests expect a part to be found only after its piece has been placed.
            GameObject part = Make("Part" + (id + 1), null, id - 1, 2, 4);
            part.AddComponent<SpriteRenderer>().sprite = Art("Part" + (id + 1));
            check.ObjectsToAppear.Add(part);
        }
    }
}
