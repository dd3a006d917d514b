// The console host: it does Unity's part for the game's scripts. It builds the Menus and Gameplay
// scenes in code, as the editor would lay them out, runs frames, and turns typed lines into clicks,
// walks and waits. The game's own logic is all in the scripts.
using System;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public static class Program
{
    /// <summary>
    /// Builds the first scene, then passes each line of standard input to Run until ReadLine
    /// returns null at end of input. The first argument, if given, names the platform, else
    /// Android.
    /// </summary>
    public static void Main(string[] args)
    {
        Start(args.Length > 0 ? args[0] : "Android");
        string line;
        while ((line = Console.ReadLine()) != null)
        {
            Run(line);
        }
    }

    public static void Start(string platform)
    {
        Application.platform = Enum.Parse<RuntimePlatform>(platform);
        Application.identifier = "com.example.neighbourhouse";
        // Builders are registered before the load request because the pending scene is looked up
        // in Engine.Scenes on the next frame.
        Engine.Scenes[GTConstants.SceneNames.MENUS] = BuildMenus;
        Engine.Scenes[GTConstants.SceneNames.GAMEPLAY] = BuildGameplay;
        // LoadSceneAsync only records the name. This zero-length frame builds Menus, runs Awake
        // and OnEnable, then Start and a first Update, without advancing time.
        SceneManager.LoadSceneAsync(GTConstants.SceneNames.MENUS);
        Engine.Frame(0);
    }

    // One command, then one frame.
    public static void Run(string line)
    {
        Console.WriteLine("> " + line);
        // The limit of 2 keeps everything after the first space as the name: 'click OK' gives
        // 'click' and 'OK'. An empty line gives one empty word, which reaches the help text.
        string[] words = line.Trim().Split(' ', 2);
        string name = words.Length > 1 ? words[1] : "";
        // Find sees only objects active in the hierarchy, so a hidden object leaves target, button
        // and trigger null and the guarded cases below are skipped.
        GameObject target = GameObject.Find(name);
        Button button = target?.GetComponent<Button>();
        Collider trigger = target?.GetComponent<Collider>();
        switch (words[0])
        {
            // Runs frames of 0.1 s. 'wait 0.9' runs 9 of them, and 'wait 0.25' gives 2.5, which
            // rounds half-to-even to 2. Text that is not a number falls to the help text.
            case "wait" when double.TryParse(name, out double seconds):
                for (int i = 0; i < Math.Round(seconds * 10); i++)
                {
                    // Each frame adds 0.1 times Time.timeScale to engine time, so while the game
                    // is paused at scale 0 no WaitForSeconds comes due.
                    Engine.Frame(0.1f);
                }
                break;
            // A locked button is found but not interactable; it drops to the next case and prints
            // the message instead of firing its listeners.
            case "click" when button != null && button.IsInteractable():
                button.onClick.Invoke();
                break;
            case "click":
                Console.WriteLine("Nothing to click: " + name);
                break;
            case "enter" or "exit" when trigger != null:
                // As physics does, both sides of the trigger get the message.
                string message = words[0] == "enter" ? "OnTriggerEnter" : "OnTriggerExit";
                GameObject player = GameObject.Find("Player");
                player.SendMessage(message, trigger);
                // Each side receives the other's Collider, whose tag is its object's tag, so
                // 'enter Destination' lets the player's handler see the destination tag.
                target.SendMessage(message, player.GetComponent<Collider>());
                break;
            case "show" when target != null:
                Show(target.transform, "");
                break;
            // Reached when the guarded cases above failed: no active object by that name, or, for
            // enter and exit, one without a Collider.
            case "enter" or "exit" or "show":
                Console.WriteLine("Nothing active named " + name);
                break;
            default:
                Console.WriteLine("Commands: wait SECONDS, click NAME, enter NAME, exit NAME, show NAME");
                break;
        }
        // This zero-length frame adds no time. It lets a requested scene load, or newly shown
        // scripts start and update, before the next command.
        Engine.Frame(0);
    }

    /// <summary>
    /// Prints depth-first, two more spaces per level. '(hidden)' uses the object's own flag, so
    /// children of a hidden object print unmarked; '[locked]' marks a non-interactable button.
    /// </summary>
    static void Show(Transform transform, string indent)
    {
        GameObject gameObject = transform.gameObject;
        Text text = gameObject.GetComponent<Text>();
        Button button = gameObject.GetComponent<Button>();
        Console.WriteLine(indent + gameObject.name + (gameObject.activeSelf ? "" : " (hidden)")
            + (text != null ? " \"" + text.text + "\"" : "") + (button != null && !button.interactable ? " [locked]" : ""));
        for (int i = 0; i < transform.childCount; i++)
        {
            Show(transform.GetChild(i), indent + "  ");
        }
    }

    /// <summary>
    /// Activity is set after parenting, so an active child of a hidden parent stays inactive in the
    /// hierarchy. During a scene build, Awake and OnEnable wait until the builder returns.
    /// </summary>
    static GameObject Make(string name, GameObject parent = null, bool active = true, string tag = "Untagged")
    {
        GameObject gameObject = new GameObject(name) { tag = tag };
        if (parent != null)
        {
            gameObject.transform.SetParent(parent.transform);
        }
        gameObject.SetActive(active);
        return gameObject;
    }

    static Button MakeButton(string name, GameObject parent, Action<Button> onClick, string tag = "Untagged", bool active = true)
    {
        Button button = Make(name, parent, active, tag).AddComponent<Button>();
        // The listener hands the button itself to the callback, which lets a screen read the
        // clicked button's tag.
        button.onClick.AddListener(() => onClick(button));
        return button;
    }

    static T Add<T>(string name, GameObject parent, bool active = true, string tag = "Untagged") where T : Component, new()
    {
        return Make(name, parent, active, tag).AddComponent<T>();
    }

    // A screen of buttons tagged 0, 1, 2 … in order, each passing itself to the screen.
    static GameObject MakeScreen<T>(string name, GameObject canvas, params string[] buttons) where T : GTScreenButtons<T>, new()
    {
        // Screens are built hidden. Button i is tagged with the text of i, so on the pause screen
        // Restart is '0', PauseMenus '1' and Resume '2'.
        T screen = Add<T>(name, canvas, false);
        for (int i = 0; i < buttons.Length; i++)
        {
            MakeButton(buttons[i], screen.gameObject, screen.BtnClicked, i.ToString());
        }
        return screen.gameObject;
    }

    static Animator MakeAnimated(string name, GameObject parent, string state)
    {
        Animator animator = Add<Animator>(name, parent);
        animator.Play(state);
        return animator;
    }

    /// <summary>
    /// Both scene builders call this, so loading Gameplay makes a second SoundManager. The tests
    /// expect the first instance to stay the one in use.
    /// </summary>
    static void MakeSoundManager()
    {
        GameObject gameObject = Make("SoundManager");
        gameObject.AddComponent<AudioSource>();
        GTSoundManager sound = gameObject.AddComponent<GTSoundManager>();
        sound._audioSource = Add<AudioSource>("Music", gameObject);
        sound.MMMusic = new AudioClip { name = "MMMUSIC" };
        sound.GPMusic = new AudioClip { name = "GPMusic" };
        sound.BTNClickSFX = new AudioClip { name = "BTNClickSFX" };
        sound.GameOverSFX = new AudioClip { name = "GameOverSFX" };
        sound.GameCmpltSFX = new AudioClip { name = "GameCmpltSFX" };
        sound.GrannyScreamSFX = new AudioClip { name = "GrannyScreamSFX" };
        sound.GirlScreamSFX = new AudioClip { name = "GirlScreamSFX" };
    }

    static void BuildMenus()
    {
        MakeSoundManager();
        GTLevelSelection selection = Add<GTLevelSelection>("Levels", null);
        selection._lvlsBtnsParent = selection.gameObject;
        selection.lvlButton = new Sprite { name = "LevelButton" };
        // Buttons are named Level1 to Level15 and tagged '0' to '14'. All start locked, with empty
        // text and three hidden stars, and the selection script fills them from saved progress.
        for (int i = 0; i < 15; i++)
        {
            Button button = MakeButton("Level" + (i + 1), selection.gameObject, selection.LvlButtonClick, i.ToString());
            button.interactable = false;
            button.gameObject.AddComponent<Image>();
            Add<Text>("Text", button.gameObject);
            for (int star = 1; star <= 3; star++)
            {
                Make("Star" + star, button.gameObject, false);
            }
        }
        GTMoreGames moreGames = Add<GTMoreGames>("MoreGames", null);
        moreGames.gameObject.AddComponent<Button>().onClick.AddListener(moreGames.moreAppsButtonAction);
        Add<GTMenuManager>("MenuManager", null)._LoadingScreen = Make("LoadingScreen", null, false);
    }

    /// <summary>
    /// Every screen under the Canvas, MainUI included, starts hidden, as do the 15 level roots, one
    /// of which the game manager activates.
    /// </summary>
    static void BuildGameplay()
    {
        MakeSoundManager();
        GTGamePlayUIManager ui = Add<GTGamePlayUIManager>("Canvas", null);
        GameObject canvas = ui.gameObject;
        GTObjectiveControl objective = Add<GTObjectiveControl>("ObjectiveScreen", canvas, false);
        ui._ObjectiveScreen = objective.gameObject;
        objective._ObjectiveTxt = Add<Text>("ObjectiveText", ui._ObjectiveScreen);
        MakeButton("OK", ui._ObjectiveScreen, button => objective.OKBtnClicked());
        ui._mainUI = Make("MainUI", canvas, false);
        ui._timerText = Add<Text>("Timer", ui._mainUI);
        MakeButton("Pause", ui._mainUI, button => ui.PauseBtnClicked());
        MakeButton("Objectives", ui._mainUI, button => ui.ObjectivesBtnClicked());
        Text doorText = Add<Text>("DoorText", ui._mainUI, false);
        doorText.text = "OPEN THE DOOR";
        ui._DoorInteractiveText = doorText.gameObject;
        ui._DoorInvisibleButton = MakeButton("OpenDoor", ui._mainUI, button => ui.DoorBtnClicked(), active: false).gameObject;
        ui._PauseScreen = MakeScreen<GTPause>("PauseScreen", canvas, "Restart", "PauseMenus", "Resume");
        ui._LevelFailScreen = MakeScreen<GTLevelFail>("LevelFailScreen", canvas, "Retry", "FailMenus");
        ui._LevelCompltScreen = MakeScreen<GTLevelComplete>("LevelCompleteScreen", canvas, "Replay", "CompleteMenus", "Next");
        // The lambda reads _RateUsScreen when clicked, so assigning it on the next line is soon
        // enough.
        MakeButton("RateUs", ui._LevelCompltScreen, button => ui._RateUsScreen.SetActive(true));
        ui._RateUsScreen = MakeScreen<GTRateUS>("RateUsScreen", canvas, "RateClose", "Rate");
        ObjectivesBtnScreen objectives = Add<ObjectivesBtnScreen>("ObjectivesScreen", canvas, false);
        ui._ObjectivesBtnScreen = objectives.gameObject;
        objectives._ObjectiveTxt = Add<Text>("ObjectivesText", ui._ObjectivesBtnScreen);
        MakeButton("ObjectivesOK", ui._ObjectivesBtnScreen, button => objectives.ObjectivesOkBtnClicked());
        ui._LoadingScreen = Make("LoadingScreen", canvas, false);

        GTGamePlayManager game = Add<GTGamePlayManager>("GameManager", null);
        game._gpUIManager = ui;
        game._GrannyAttackImage = Make("GrannyAttackImage", canvas, false);
        // The player tag and Collider let LineOfSight recognise the player and let the enter and
        // exit commands pass the player's Collider.
        game._TPPlayer = Make("Player", null, true, GTConstants.kTagPlayer);
        game._TPPlayer.AddComponent<Collider>();
        game._TPPlayer.AddComponent<VEPlayerTriggerHandler>()._gpUIManager = ui;
        game._MainCamera = Make("MainCamera");
        game._GameOverCutScene = Make("GameOverCutScene", null, false);
        game._GameOverCutScene.AddComponent<Animator>().Play("NeighbourAttack");
        game._GameOverCutScene.AddComponent<GrannyAttack>()._GTGamePlayManager = game;
        MakeAnimated("ScreamingGranny", game._GameOverCutScene, "GrannyScream").gameObject.AddComponent<GrannyScream>();
        game._levelsParms = new GameObject[15];
        for (int i = 0; i < 15; i++)
        {
            VELevelParameters level = Add<VELevelParameters>("Level" + (i + 1), null, false);
            game._levelsParms[i] = level.gameObject;
            // Granny is hidden within its level and carries LineOfSight and a Collider, so 'enter
            // Granny' works only after the game shows it.
            level._Granny = Add<LineOfSight>("Granny", level.gameObject, false).gameObject;
            level._Granny.AddComponent<Collider>();
            level._playerPos = Make("PlayerStart", level.gameObject).transform;
            // Start points lie 10 units apart on x: Level3 (i = 2) starts at (20, 0, 5).
            level._playerPos.position = new Vector3(10 * i, 0, 5);
            Add<Collider>("Destination", level.gameObject, true, GTConstants.kTagDestination);
            Add<Collider>("Door", level.gameObject, true, GTConstants.kTagDoor);
            // Odd i gets a cutscene (Level2, Level4 and so on), and cutSceneTime is 3 for every
            // level.
            level._haveCutScene = i % 2 == 1;
            level.cutSceneTime = 3;
            level._cutScene = Make("CutScene", level.gameObject, false);
            SpellAnimation spell = MakeAnimated("Spell", level._cutScene, "Spell").gameObject.AddComponent<SpellAnimation>();
            spell.standingGranny = Make("StandingGranny", spell.gameObject);
            spell.grannyInBottle = Make("GrannyInBottle", spell.gameObject, false);
            OnAnimation pickUp = MakeAnimated("PickUp", level._cutScene, "PickUp").gameObject.AddComponent<OnAnimation>();
            pickUp._AnimationName = "PickUp";
            pickUp.downItem = Make("ItemOnFloor", pickUp.gameObject);
            pickUp.itemInHand = Make("ItemInHand", pickUp.gameObject, false);
        }
    }
}
