/*
 * Checks the main menu, its loading screen and the scores screen. Buttons are pressed by mouse
 * through Player.Touch or OnMouseDown, and by touches, which act only when they end over a button.
 * Results are read from Levels.current, Application.levelAsked, quitAsked and urlOpened.
 */
using UnityEngine;
using Xunit;

public class MenuTests : Play
{
    [Fact]
    public void MouseButtonsOnTheMenuPlayGoToMoreAndQuit()
    {
        Load(0);
        Assert.True(Player.Touch("playGame"));
        Assert.Equal(1, Levels.current);
        Assert.NotNull(Script<playerScript>());
        // The menu is loaded again before each button, because playGame and More leave it.
        Load(0);
        Assert.False(Player.Touch("More"));
        Assert.Equal(3, Levels.current);
        Load(0);
        Assert.False(Player.Touch("Exit"));
        Assert.True(Application.quitAsked);
    }

    [Fact]
    public void TouchesEndingOverTheMenuButtonsActAndOverNothingAreSkipped()
    {
        Load(0);
        mainMenuScript menu = Script<mainMenuScript>();
        // A touch ending at (5, 5) hits no button and changes nothing, and a touch that only
        // begins over playGame does nothing either.
        Input.touches = new[] { new Touch { position = new Vector2(5, 5), phase = TouchPhase.Ended } };
        Step();
        Assert.False(menu.displayLoading);
        Assert.Null(Application.levelAsked);
        Touch("playGame", TouchPhase.Began);
        Assert.False(menu.displayLoading);
        // A touch ending over playGame turns on the loading screen instead of loading the game at
        // once.
        Touch("playGame", TouchPhase.Ended);
        Assert.True(menu.displayLoading);
        Touch("More", TouchPhase.Ended);
        Assert.StartsWith("https://", Application.urlOpened);
        Touch("Exit", TouchPhase.Ended);
        Assert.True(Application.quitAsked);
    }

    [Fact]
    public void TheLoadingScreenDrawsHelpOverTheScreenAndLoadsTheGame()
    {
        Load(0);
        Assert.Empty(GUI.drawn);
        // One frame with the loading flag set draws the help image over the whole 800 by 480
        // screen and asks for GamePlay in that same frame.
        Script<mainMenuScript>().displayLoading = true;
        Step();
        Assert.Equal("help", GUI.drawn[0].Value.name);
        Assert.Equal(new Rect(0, 0, 800, 480), GUI.drawn[0].Key);
        Assert.Equal("GamePlay", Application.levelAsked);
    }

    [Fact]
    public void TheScoreScreenShowsTheScoreAndKeepsTheBestScore()
    {
        // A higher score replaces the best score of 40, and a later lower score leaves 55 both on
        // screen and in PlayerPrefs.
        PlayerPrefs.SetInt("bestScore", 40);
        PlayerPrefs.SetInt("score", 55);
        Load("scores");
        Assert.Equal("Score :55", Find("presentScore").GetComponent<TextMesh>().text);
        Assert.Equal("Best Score :55", Find("bestScore").GetComponent<TextMesh>().text);
        PlayerPrefs.SetInt("score", 12);
        Load("scores");
        Assert.Equal("Score :12", Find("presentScore").GetComponent<TextMesh>().text);
        Assert.Equal("Best Score :55", Find("bestScore").GetComponent<TextMesh>().text);
        Assert.Equal(55, PlayerPrefs.GetInt("bestScore"));
    }

    [Fact]
    public void TheScoreScreenButtonsGoOnByMouseAndTouchOrGoBack()
    {
        Load("scores");
        // By mouse, goOnGame asks for level index 1, while by touch it asks for the level by the
        // name GamePlay; backGame asks for index 0 both ways.
        Find("goOnGame").SendMessage("OnMouseDown");
        Assert.Equal(1, Application.levelAsked);
        Find("backGame").SendMessage("OnMouseDown");
        Assert.Equal(0, Application.levelAsked);
        Touch("goOnGame", TouchPhase.Ended);
        Assert.Equal("GamePlay", Application.levelAsked);
        Touch("backGame", TouchPhase.Ended);
        Assert.Equal(0, Application.levelAsked);
    }
}
