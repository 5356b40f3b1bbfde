/*
 * Tests the start scene: the language buttons, the "lang" value each one stores, skipping the
 * buttons when a language is already stored, and leaving from the main menu by button or Escape.
 * Each test makes its own Player and disposes it through using.
 */
using Xunit;

public class StartTests
{
    [Fact]
    public void FirstStartStoresTheChosenLanguageAndOpensTheMainMenuInIt()
    {
        using Player p = new Player();
        string shown = p.Start();
        Player.Shows("scene: start", shown);
        Player.Shows("object b1: shown", shown);
        shown = p.Do("start.btn_language1");
        Player.Shows("scene: test1", shown);
        Player.Shows("window wndMainMenu: open", shown);
        Player.Shows("1btn_single_txt: Single player", shown);
        Player.Shows("6btn_settings_txt: Settings", shown);
        // Button and stored value run opposite: btn_language1 stores "2" and opens the English
        // menu, while btn_language2 stores "1" and opens the Russian one.
        Assert.Equal("2", p.Pref("lang"));
        Assert.Equal(0, p.Errors);

        using Player ru = new Player();
        ru.Start();
        Player.Shows("1btn_single_txt: Одиночная игра", ru.Do("start.btn_language2"));
        Assert.Equal("1", ru.Pref("lang"));
    }

    [Fact]
    public void StartWithTheLanguageStoredSkipsTheButtons()
    {
        using Player p = new Player("{\"lang\":\"2\"}");
        // The output of Start and of a 0.1 second wait are joined, so the checks cover both.
        string shown = p.Start() + p.Do("wait 0.1");
        Assert.DoesNotContain("object b1: shown", shown);
        Player.Shows("scene: test1", shown);
        Player.Shows("1btn_single_txt: Single player", shown);
    }

    [Fact]
    public void QuitFromTheMainMenuEndsThePlayer()
    {
        using Player p = Player.English();
        p.Do("UI.btnQuit");
        // The Quit button should end the player, and the next test expects Escape to do the same.
        Assert.True(p.Quit);
    }

    [Fact]
    public void EscapeOnTheMainMenuEndsThePlayer()
    {
        using Player p = Player.English();
        p.Do("key Escape");
        Assert.True(p.Quit);
    }
}
