/*
 * Drives the options window, the shop and the help pages through an in-process English player.
 * Settings reach PlayerPrefs only on submit and are lost on close. A purchase grants nothing until
 * GoogleIABManager.completePurchaseForTest reports it complete, and the grant shows after one more
 * wait.
 */
using Xunit;

/// <summary>The settings, the shop and the help, through the player's scenes.</summary>
public class SettingsShopHelpTests
{
    [Fact]
    public void SettingsAreSavedOnSubmitAndTakeEffect()
    {
        using Player p = Player.English();
        string shown = p.Do("options.onOptionsShow");
        Player.Shows("window wndOptions: open", shown);
        Player.Shows("wndOptions settings_txt 07: Sound", shown);
        // The chosen option buttons set each pref to "1" and the typed firm name is kept. After
        // submit, the menu is shown in Russian.
        shown = p.Do("options.onBLng1", "options.onSound1", "options.onGraf1", "set InputFieldText Acme", "options.onOptionsSubmit");
        Player.Shows("window wndOptions: closed", shown);
        Player.Shows("1btn_single_txt: Одиночная игра", shown);
        Assert.Equal("1", p.Pref("lang"));
        Assert.Equal("1", p.Pref("Snd"));
        Assert.Equal("1", p.Pref("Graf1"));
        Assert.Equal("Acme", p.Pref("firmname"));
        // With Snd set to "1", the click5 sound must not be playing on entering single play. The
        // firm name then appears in the Russian personal report title.
        p.Do("wait 2.1", "UI.btnSingle");
        Assert.False(p.Playing("click5"));
        p.Do("UI.btnShort", "UI.btnStartGameNext", "UI.btnClose");
        Player.Shows("ttl_rep_pers: Персональный отчет за период #0. Фирма Acme.", p.Do("UI.btnPers"));
    }

    [Fact]
    public void SettingsAreDiscardedOnClose()
    {
        using Player p = Player.English();
        // Changing language, graphics and firm name and then closing leaves lang at "2" and the
        // other two prefs empty.
        p.Do("options.onOptionsShow", "options.onBLng1", "options.onGraf4", "set InputFieldText Acme");
        Player.Shows("window wndOptions: closed", p.Do("options.onOptionsClose"));
        Assert.Equal("2", p.Pref("lang"));
        Assert.Equal(string.Empty, p.Pref("Graf4"));
        Assert.Equal(string.Empty, p.Pref("firmname"));
    }

    [Fact]
    public void TheShopShowsItsPagesAndAPurchaseIsRefusedAsUnpaid()
    {
        using Player p = Player.English();
        string shown = p.Do("shop.ShowShop");
        Player.Shows("window shop1: open", shown);
        Player.Shows("shop1 shop 02: Cars", shown);
        shown = p.Do("shop.btnShop2");
        Player.Shows("0ttl_shop: Rating", shown);
        Player.Shows("shop2 shop 01: Bronze League", shown);
        // A tap alone on a rating product opens no wnd01 and leaves the rating pref empty.
        shown = p.Do("shop.btnRating1");
        Assert.DoesNotContain("wnd01", shown);
        Assert.Equal(string.Empty, p.Pref("rating"));
        // Closing the rating page returns to the first shop page. Closing the first page returns
        // to the main menu.
        Player.Shows("window shop1: open", p.Do("shop.btnClose"));
        Player.Shows("0ttl_shop: Disable ads", p.Do("shop.btnShop3"));
        p.Do("shop.btnClose");
        Player.Shows("window wndMainMenu: open", p.Do("shop.btnClose"));
    }

    [Fact]
    public void APurchaseCompletedByTheStoreGrantsWhatItBought()
    {
        using Player p = Player.English();
        p.Do("shop.ShowShop", "shop.btnShop2", "shop.btnRating2");
        // Once the store reports rating2 complete, the next wait shows the bought window and sets
        // rating to "501". Buying car3 the same way shows the car and sets cars to "3".
        p.Call("GoogleIABManager", "completePurchaseForTest", "rating2");
        string shown = p.Do("wait 0.1");
        Player.Shows("window wnd01: open", shown);
        Player.Shows("wnd0_txt2: You bought: Silver League", shown);
        Assert.Equal("501", p.Pref("rating"));
        p.Do("shop.btnCloseWnd01", "shop.btnClose", "shop.btnShop1", "shop.btnCar3");
        p.Call("GoogleIABManager", "completePurchaseForTest", "car3");
        shown = p.Do("wait 0.1");
        Player.Shows("object car3: shown", shown);
        Assert.Equal("3", p.Pref("cars"));
    }

    [Fact]
    public void TheHelpWindowTurnsItsThreePages()
    {
        using Player p = Player.English();
        // The help opens on its middle page; buttons 0 and 2 turn to the first and last.
        string shown = p.Do("UI.btnHowto");
        Player.Shows("window wndHowto: open", shown);
        Player.Shows("howto 01: In order to make the right decision", shown);
        Player.Shows("howto 01: Short game lasts", p.Do("UI.btnHowtoPage 0"));
        Player.Shows("howto 01: Bank interest", p.Do("UI.btnHowtoPage 2"));
        p.Do("UI.btnClose", "UI.btnSingle", "UI.btnShort", "options.onOptionsShow");
        // Inside a game, the options' help button opens a separate window, wndHowto2.
        Player.Shows("window wndHowto2: open", p.Do("options.onHelp1"));
    }
}
