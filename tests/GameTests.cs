/*
 * Drives the game through Program.Command the way a typed session would and checks the state line
 * that comes back. The constructor resets the static engine time, the pause and quit flags and the
 * stored highscore. It then runs one frame, so each test begins in a built Menu scene. StartGame
 * builds the Game scene with time stopped and moves the food and apple out of the way. The tests
 * then place objects and count frames to follow the snake.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

// Spelets jobb genom starten, som en spelare skriver dem; motorns läge är statiskt, så allt i en klass.
public class GameTests
{
    public GameTests()
    {
        Time.timeScale = 1;
        PauseMenu.GamePaused = false;
        Application.hasQuit = false;
        // The highscore lives in a file in the working directory, so it would carry over between
        // tests without this reset.
        PlayerPrefs.SetInt("Highscore", 0);
        SceneManager.LoadScene("Menu");
        Program.Command("1");
    }

    /// <summary>
    /// Only the last command's state line is returned; the earlier ones are discarded.
    /// </summary>
    static string Play(params string[] commands) => commands.Aggregate("", (_, command) => Program.Command(command));

    static void Place(string name, int x, int y) => GameObject.Find(name).transform.position = new Vector3(x, y, 0);

    // startar spelet utan att ormen rör sig, och lägger maten och äpplet ur dess väg
    static void StartGame()
    {
        // With timeScale 0, Frame skips FixedUpdate and triggers, so the frame that builds the
        // game neither moves the snake nor fires a trigger. Start and Update still run.
        Time.timeScale = 0;
        Play("play");
        Place("Food", -5, 5);
        Place("Apple", -5, -5);
        Time.timeScale = 1;
    }

    [Fact]
    public void MenuPlayOpensTheGameAndQuitEndsTheProgram()
    {
        Play("quit");
        Assert.True(Application.hasQuit);
        Assert.StartsWith("Game snake ", Play("play"));
    }

    [Fact]
    public void MenuMusicMutesAndUnmutesTheAudioPlayer()
    {
        Assert.Equal("Menu music 0", Play("music"));
        Assert.Equal("Menu music 1", Play("music"));
    }

    [Fact]
    public void ArrowTurnsTheSnakeButNotBackOnItself()
    {
        StartGame();
        Assert.StartsWith("Game snake 1,3 1,2 1,1 ", Play("up", "1", "down", "1"));
    }

    [Fact]
    public void EatingFoodScoresGrowsMovesFoodPlaysAndStoresHighscore()
    {
        StartGame();
        Place("Food", 6, 0);
        var state = Play("6");
        Assert.StartsWith("Game snake 6,0 5,0 4,0 4,0 food ", state);
        Assert.DoesNotContain("food 6,0", state);
        Assert.Contains(" score 1 highscore 0 ", state);
        Assert.True(GameObject.Find("Snake").GetComponent<AudioSource>().isPlaying);
        Assert.Equal(1, PlayerPrefs.GetInt("Highscore"));
    }

    [Fact]
    public void WallResetsSnakeAndScoreAndShowsHighscore()
    {
        StartGame();
        Place("Food", 1, 0);
        Play("1");
        Place("Food", -5, 5);
        Assert.Equal("Game snake 0,0 0,0 0,0 food -5,5 apple -5,-5 score 0 highscore 1 sound 1 music 1", Play("6"));
    }

    [Fact]
    public void AppleDoublesFoodUntilPowerupLengthHasPassed()
    {
        StartGame();
        Place("Apple", 1, 0);
        Place("Food", 2, 0);
        Assert.Contains(" apple gone score 2 ", Play("2"));
        Place("Food", -5, 5);
        // 5 s är 50 bildrutor; väggen har då nollställt poängen och huvudet står på 4,0
        Assert.StartsWith("Game snake 4,0 ", Play("51"));
        Place("Food", 5, 0);
        Assert.Contains(" score 1 ", Play("1"));
    }

    [Fact]
    public void PauseStopsTheSnakeUntilPOrResume()
    {
        StartGame();
        // The state line ends in " paused" only while PauseMenuUI is active, so the later patterns
        // ending in "1" show that it was hidden again.
        Assert.Matches("^Game snake 1,0 .* paused$", Play("p", "3"));
        Assert.Matches("^Game snake 2,0 .*1$", Play("p", "1"));
        Assert.Matches("^Game snake 4,0 .*1$", Play("p", "resume"));
    }

    [Fact]
    public void GameAfterMainMenuFromPauseRuns()
    {
        Assert.Matches("^Game snake 2,0 .*1$", Play("play", "p", "menu", "play", "1"));
    }

    [Fact]
    public void SoundMutesAndUnmutesSnakeAndBackgroundMusic()
    {
        Play("play");
        Assert.EndsWith(" sound 0 music 0", Play("sound"));
        Assert.EndsWith(" sound 1 music 1", Play("sound"));
    }
}
