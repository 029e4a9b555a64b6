/*
 * Tests that drive the game through its menus by typing key and wait commands, as a player would,
 * and then check the status line printed after them. Each test starts fresh from Open(),
 * Fuscannon() or DuckLeague() in Play, which reset the static game state first. Type runs its
 * commands in order and joins their printed lines with newlines, so Contains matches any step
 * while EndsWith checks only the last.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;
using static Play;

public class MenuTests
{
    [Fact]
    public void StartShowsOnlyTheStartScreen()
    {
        Open();
        Assert.Contains("screens=[StartScreen] arenas=[]", Program.Status());
    }

    [Fact]
    public void StartMenuMovesTheArrowAndConfirmsToTheModeScreen()
    {
        Open();
        Assert.Contains("SelectSound", Type("DownArrow"));
        // DownArrow moves the arrow from the first entry (y -64) to the second (y -109) and plays
        // SelectSound.
        Assert.Equal(-109f, Part("StartScreen/Arrow").localPosition.y);
        Type("UpArrow");
        Assert.Equal(-64f, Part("StartScreen/Arrow").localPosition.y);
        // The screen change is checked in the joined output of Return followed by a one-second
        // wait.
        Assert.Contains("screens=[GameModeScreen]", Type("Return", "wait 1"));
    }

    [Fact]
    public void CreditsLeadBackToTheStartScreen()
    {
        Open();
        Assert.Contains("screens=[CreditsScreen]", Type("DownArrow", "Return", "wait 1"));
        Assert.Contains("screens=[StartScreen]", Type("Return", "wait 1"));
    }

    [Fact]
    public void ModeScreenPicksDuckLeagueAndResetsTheScores()
    {
        Open();
        // A nonzero score here shows that choosing a mode resets the scores to zero.
        MainGame.Player1Score = 3;
        // Return leaves the start screen; on the mode screen RightArrow moves the choice from
        // Fuscannon to Duck League before Return confirms it.
        Assert.Contains("screens=[DuckLeagueGameIntroScreen]", Type("Return", "wait 1", "RightArrow", "Return", "wait 1"));
        Assert.Equal(GameMode.DuckLeague, MainGame.GameMode);
        Assert.Equal(0, MainGame.Player1Score);
    }

    [Fact]
    public void IntroLeadsToTheInstructions()
    {
        Open();
        // Three confirmations go from the start screen to the mode screen (Fuscannon by default),
        // then to the intro, then to the instructions.
        Assert.Contains("screens=[FuscannonInstructionsScreen]", Type("Return", "wait 1", "Return", "wait 1", "Return", "wait 1"));
    }

    [Fact]
    public void InstructionsShowGetReadyAndLoadTheModesArena()
    {
        Open();
        var line = Type("Return", "wait 1", "RightArrow", "Return", "wait 1", "Return", "wait 1", "Return", "wait 1");
        // The sounds list holds only the splash, so no countdown sound has played yet.
        Assert.EndsWith("screens=[DuckLeagueGetReadyScreen] arenas=[Waves-Brasafen] score=0-0 sounds=[SplashSmall1Sound]", line);
        Assert.False(Get<AudioListener>("UI Main Camera").enabled);
    }

    [Fact]
    public void GetReadyCountsDownAndFadesAtFourSeconds()
    {
        Open();
        Type("Return", "wait 1", "Return", "wait 1", "Return", "wait 1", "Return", "wait 1");
        // Within 3.4 seconds the countdown plays three, two and one, in that order.
        Assert.Contains("sounds=[CountSound3, CountSound2, CountSound1]", Type("wait 3.4"));
        Assert.True(Part("FuscannonGetReadyScreen/NumberOne").localScale.x > 1.5f);
        // After 1.2 more seconds (4.6 in total) no screen shows, so play has begun.
        Assert.Contains("screens=[]", Type("wait 1.2"));
    }

    [Fact]
    public void PauseTogglesAndLeadsToTheMainMenu()
    {
        Fuscannon();
        Assert.Contains("screens=[PauseScreen]", Type("Escape"));
        Assert.True(MainGame.IsPaused);
        Assert.Contains("screens=[]", Type("Escape", "wait 1"));
        Assert.False(MainGame.IsPaused);
        // The first pause entry leads to the start screen and unloads the arena.
        Assert.Contains("screens=[StartScreen] arenas=[]", Type("Escape", "Return", "wait 1"));
    }

    [Fact]
    public void PauseRestartReloadsTheArenaAndResumeHidesThePause()
    {
        Fuscannon();
        var duck = TheDuck;
        // The second pause entry restarts, so the arena loads again with a new duck object.
        Assert.Contains("arenas=[Waves-Lorveza]", Type("Escape", "DownArrow", "Return", "wait 1"));
        Assert.NotSame(duck, TheDuck);
        Assert.Contains("screens=[] arenas=[Waves-Lorveza]", Type("Escape", "DownArrow", "wait 0.3", "DownArrow", "Return", "wait 1"));
        Assert.False(MainGame.IsPaused);
    }

    [Fact]
    public void PauseIsRefusedWhileAMenuScreenShows()
    {
        Open();
        // Escape on a menu screen changes nothing.
        Assert.Contains("screens=[StartScreen]", Type("Escape"));
        Assert.False(MainGame.IsPaused);
    }

    [Fact]
    public void FifthGoalShowsTheResultsAndPlayAgainReloads()
    {
        Fuscannon();
        for (int goal = 0; goal < 5; goal++)
        {
            // Placing the duck at z 11.5 counts as a goal for player one, so five passes give 5-0.
            TheDuck.transform.position = new Vector3(0f, 0f, 11.5f);
            Type("wait 5.2");
        }
        Assert.Contains("screens=[ResultsScreen] arenas=[] score=5-0", Program.Status());
        Assert.Equal("Player1WinSprite", Get<Image>("ResultsScreen").sprite.name);
        Assert.Equal("5", Get<Text>("ResultsScreen/Player1ScoreText").text);
        Assert.True(Part("ResultsScreen/CannonsImage").gameObject.activeSelf);
        Assert.False(Part("ResultsScreen/DucksImage").gameObject.activeSelf);
        Type("Return", "wait 0.5");
        var duck = TheDuck;
        // A second press during the fade-out loads nothing again.
        Assert.Contains("arenas=[Waves-Lorveza] score=0-0", Type("Return", "wait 1"));
        // The duck is the same object, so the second Return did not reload the arena.
        Assert.Same(duck, TheDuck);
    }

    [Fact]
    public void EqualScoresShowTheDrawAndMainMenuLeadsToStart()
    {
        DuckLeague();
        MainGame.Player1Score = 2;
        MainGame.Player2Score = 2;
        // Calling ShowResultsScreen directly reaches the draw without playing; RightArrow then
        // moves to the main menu entry.
        MainGame.ShowResultsScreen();
        Assert.Equal("PlayerDrawSprite", Get<Image>("ResultsScreen").sprite.name);
        Assert.True(Part("ResultsScreen/DucksImage").gameObject.activeSelf);
        Assert.Contains("screens=[StartScreen] arenas=[] score=0-0", Type("wait 1", "RightArrow", "Return", "wait 1"));
    }
}
