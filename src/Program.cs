// Starten: bygger scenerna Menu och Game av skripten, så som Unity gör av sina scenfiler, och spelar dem med skrivna kommandon.
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Object = UnityEngine.Object;

public static class Program
{
    /// <summary>
    /// Command names for the keys a player can type; Command sets one of these as Input.pressed,
    /// and the engine clears it after the frame, so a key press lasts one frame.
    /// </summary>
    static readonly Dictionary<string, KeyCode> keys = new()
    {
        ["up"] = KeyCode.UpArrow, ["down"] = KeyCode.DownArrow, ["left"] = KeyCode.LeftArrow, ["right"] = KeyCode.RightArrow, ["p"] = KeyCode.P
    };

    /// <summary>
    /// The builders are registered here, before Main or a test calls LoadScene, because
    /// Engine.Frame looks up the builder by scene name on the first frame after LoadScene.
    /// </summary>
    static Program()
    {
        Engine.builders["Menu"] = () =>
        {
            new GameObject("AudioPlayer").AddComponent<AudioSource>();
            var canvas = new GameObject("Canvas");
            canvas.AddComponent<MainMenu>();
            canvas.AddComponent<MainMenuMusic>();
        };
        Engine.builders["Game"] = () =>
        {
            // spelplanen, där maten och äpplet placeras, inom fyra väggar
            var playArea = new GameObject("PlayArea").AddComponent<BoxCollider2D>();
            // At the default position 0,0 the bounds run from -5 to 5 on both axes.
            playArea.size = new Vector2(10, 10);
            // Each wall is 1 thick and 15 long and is centred 7 from the origin, so its inner face
            // lies at 6.5 and the walls meet at the corners, 7.5 out.
            foreach (var (x, y, width, height) in new[] { (7, 0, 1, 15), (-7, 0, 1, 15), (0, 7, 15, 1), (0, -7, 15, 1) })
            {
                var wall = new GameObject("Wall") { tag = "Wall" };
                wall.transform.position = new Vector3(x, y, 0);
                wall.AddComponent<BoxCollider2D>().size = new Vector2(width, height);
            }

            var segment = new GameObject("Segment");
            // The segment leaves the scene at once and serves only as the original that
            // Instantiate copies; each copy is named "Segment", which is what State lists after
            // the head.
            Engine.scene.Remove(segment);
            var snake = new GameObject("Snake") { tag = "Player" };
            snake.AddComponent<AudioSource>();
            snake.AddComponent<BoxCollider2D>();
            snake.AddComponent<Rigidbody2D>();
            snake.AddComponent<Snake>().GrowingPrefab = segment.transform;

            var food = new GameObject("Food") { tag = "Food" };
            food.AddComponent<BoxCollider2D>();
            food.AddComponent<Food>().PlayArea = playArea;

            var apple = new GameObject("Apple");
            apple.AddComponent<BoxCollider2D>();
            var appleGalore = apple.AddComponent<AppleGalore>();
            appleGalore.PlayArea = playArea;
            appleGalore.PowerupLength = 5;

            new GameObject("BackgroundMusic").AddComponent<AudioSource>();
            var canvas = new GameObject("Canvas");
            var powerupManager = canvas.AddComponent<PowerupManager>();
            powerupManager.scoreamount = 1;
            var changeScore = canvas.AddComponent<ChangeScore>();
            changeScore.ScoreText = new GameObject("Score").AddComponent<Text>();
            changeScore.HighscoreText = new GameObject("Highscore").AddComponent<Text>();
            changeScore.scoremanager = powerupManager;
            var pauseMenuUI = new GameObject("PauseMenuUI");
            // While inactive, GameObject.Find("PauseMenuUI") gives null; Button and State use that
            // to tell whether the game is paused.
            pauseMenuUI.SetActive(false);
            canvas.AddComponent<PauseMenu>().PauseMenuUI = pauseMenuUI;
            canvas.AddComponent<SoundButton>();
        };
    }

    public static void Main()
    {
        // LoadScene only records the scene name, so the loop's first pass ("1") runs the frame
        // that builds Menu. The loop ends on end of input (null) or once Application.Quit has set
        // hasQuit.
        SceneManager.LoadScene("Menu");
        for (var line = "1"; line != null && !Application.hasQuit; line = Console.ReadLine())
            Console.WriteLine(Command(line));
    }

    // ett kommando: en tangent, ett knapptryck eller ett antal bildrutor; ger raden om spelets läge
    public static string Command(string line)
    {
        // Keys and buttons run one frame. A number runs that many frames, so "6" runs six, while
        // "0" or a negative number only reports the state. Text that is none of these gives the
        // usage line and runs no frame.
        var frames = 1;
        if (keys.TryGetValue(line, out var key)) Input.pressed = key;
        else if (Button(line) is Action click) click();
        else if (!int.TryParse(line, out frames))
            return "commands: up down left right p N play quit music sound resume menu";
        for (var i = 0; i < frames; i++) Engine.Frame();
        return State();
    }

    /// <summary>
    /// The main menu is tried first, so in the Menu scene "quit" reaches MainMenu.QuitGame. The
    /// pause actions are offered only while PauseMenuUI is active, and "sound" works wherever an
    /// active object carries a SoundButton. Anything else gives null.
    /// </summary>
    static Action Button(string line)
    {
        var mainMenu = Object.FindObjectOfType<MainMenu>();
        var pauseMenu = GameObject.Find("PauseMenuUI") != null ? Object.FindObjectOfType<PauseMenu>() : null;
        return line switch
        {
            "play" when mainMenu != null => mainMenu.LoadGame,
            "quit" when mainMenu != null => mainMenu.QuitGame,
            "music" when mainMenu != null => Object.FindObjectOfType<MainMenuMusic>().MuteMenu,
            "sound" when Object.FindObjectOfType<SoundButton>() is SoundButton soundButton => soundButton.Toggle,
            "resume" when pauseMenu != null => pauseMenu.Resume,
            "menu" when pauseMenu != null => pauseMenu.LoadMenu,
            "quit" when pauseMenu != null => pauseMenu.QuitGame,
            _ => null
        };
    }

    static string State()
    {
        // Only the Menu scene builds an AudioPlayer, so finding it selects the menu line.
        if (GameObject.Find("AudioPlayer") != null)
            return $"Menu music {Get<AudioSource>("AudioPlayer").volume}";
        // The head comes first, then the segment copies in the order they were added to the scene.
        var snake = Engine.Active().Where(o => o.name == "Segment").Prepend(GameObject.Find("Snake"));
        return $"Game snake {string.Join(" ", snake.Select(At))} food {At(GameObject.Find("Food"))}"
            + $" apple {(GameObject.Find("Apple") is GameObject apple ? At(apple) : "gone")}"
            + $" score {Get<Text>("Score").text} highscore {Get<Text>("Highscore").text}"
            + $" sound {Get<AudioSource>("Snake").volume} music {Get<AudioSource>("BackgroundMusic").volume}"
            + (GameObject.Find("PauseMenuUI") != null ? " paused" : "");
    }

    static T Get<T>(string name) where T : Component => GameObject.Find(name).GetComponent<T>();

    /// <summary>
    /// The casts truncate toward zero, so 1.9 reports 1 and -0.5 reports 0.
    /// </summary>
    static string At(GameObject gameObject) => $"{(int)gameObject.transform.position.x},{(int)gameObject.transform.position.y}";
}
