/*
 * Exercises the menu, game-over and title screens by building a Play on a scene number, sending it
 * scripted button, wait and show steps through Do, and checking the text that Do returns. Totals
 * and counts live in StaticVariables, storeDataScript and PlayerPrefs and carry between tests, so
 * tests that depend on them set them first.
 */
using UnityEngine;
using Xunit;

public class MenuTests
{
    [Fact]
    public void ChosenMapIsPreviewedAndIsTheOnlyOneInTheGame()
    {
        var play = new Play(0);
        // Choosing map 2 should preview only that map.
        string menu = play.Do("button map 2 button", "show");
        Assert.Contains("map 2 at", menu);
        Assert.DoesNotContain("map 1 at", menu);

        // The same Play carries the choice into scene 1 once play is pressed and a short wait
        // passes.
        string game = play.Do("button play button", "wait 0.1", "show");
        Assert.Contains("scene 1", game);
        Assert.Contains("map 2 at", game);
        Assert.DoesNotContain("map 1 at", game);

        // A fresh Play choosing map 2 and then map 1 shows that the later choice wins.
        Assert.Contains("map 1 at", new Play(0).Do("button map 2 button", "button map 1 button", "button play button", "wait 0.1", "show"));
    }

    [Fact]
    public void MuteButtonTogglesTheMusic()
    {
        var play = new Play(0);
        Assert.Contains("music muted", play.Do("button mute button", "show"));
        // A second press on the same Play unmutes, so no muted text remains.
        Assert.DoesNotContain("muted", play.Do("button mute button", "show"));
    }

    [Fact]
    public void LifetimeTotalsAreLoadedOnceShownAndSavedByQuit()
    {
        // Clearing gameStarted lets the menu read the totals that the lines below save.
        storeDataScript.gameStarted = false;
        var play = new Play(0);
        PlayerPrefs.SetInt("killCount", 7);
        PlayerPrefs.SetInt("upgradeCount", 2);
        PlayerPrefs.SetInt("towersPlaced", 3);
        string shown = play.Do("wait 0.02", "show");
        Assert.Contains("lifetime kills: Killcount: 7", shown);
        Assert.Contains("lifetime upgrades: Towers upgraded: 2", shown);
        Assert.Contains("lifetime towers placed: Towers Placed: 3", shown);

        // Back on the menu in the same run, the totals are not read again.
        StaticVariables.TotalKillCount = 9;
        // The total shown is the in-memory 9, not the saved 7.
        Assert.Contains("Killcount: 9", new Play(0).Do("wait 0.02", "show"));

        play = new Play(0);
        // Quitting stops the Play and writes the in-memory 9 over the saved 7.
        play.Do("button quit button", "wait 1");
        Assert.True(play.Stopped);
        Assert.Equal(9, PlayerPrefs.GetInt("killCount", 0));

        // The next run loads what quit saved.
        storeDataScript.gameStarted = false;
        StaticVariables.TotalKillCount = 0;
        // With the in-memory total zeroed, the 9 shown can only come from PlayerPrefs.
        Assert.Contains("Killcount: 9", new Play(0).Do("wait 0.02", "show"));
    }

    [Fact]
    public void GameOverShowsThisGamesCountsAddsThemToTheTotalsAndLeadsBackToTheMenu()
    {
        // Scene 2 starts with 10 earlier kills, so adding this game's 4 gives 14.
        StaticVariables.killCount = 4;
        StaticVariables.towersUpgraded = 1;
        StaticVariables.towersPlaced = 2;
        StaticVariables.TotalKillCount = 10;
        var play = new Play(2);
        string shown = play.Do("wait 0.02", "show");
        Assert.Contains("kills text: Total kills in this game: 4", shown);
        Assert.Contains("upgrades text: Total upgrades: 1", shown);
        Assert.Contains("towers placed text: Total towers placed: 2", shown);
        Assert.Equal(14, StaticVariables.TotalKillCount);
        Assert.Contains("scene 0", play.Do("button menu button"));
    }

    [Fact]
    public void TitleSpins()
    {
        // After one second the title stays at 0, 3 and has turned 30 degrees.
        Assert.Contains("title at 0.00, 3.00 rotation 30.0", new Play(0).Do("wait 1", "show"));
    }
}
