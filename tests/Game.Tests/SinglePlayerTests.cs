/*
 * Plays the single-player game through an in-process Player. Expected figures are read by
 * reflection along mtest.ui, then GD, Gamez, _Period[period] and _Firm[firm]. ShortGame starts a
 * short game with a chosen seed. Decisions sends each window at its default values, while
 * MaxSpending pushes the four budgets to their maximum. PlayPeriod sends one period. Figure reads
 * a single number, and Income reads the forecast net income from the price window. Each test
 * compares a screen line with the figure the game stored.
 */
using System;
using System.Linq;
using Xunit;

/// <summary>The single-player game, played through the player's scenes.</summary>
public class SinglePlayerTests
{
    /// <summary>
    /// The first 8 entries cover price, production, marketing and research; the checklist test
    /// sends only those.
    /// </summary>
    static readonly string[] Decisions =
    {
        "UI.btnPrice", "UI.btnPriceSend", "UI.btnProiz", "UI.btnProizSend", "UI.btnMark", "UI.btnMarkSend",
        "UI.btnNir", "UI.btnnirSend", "UI.btnInvest", "UI.btnInvestSend",
    };

    /// <summary>
    /// Production, marketing, research and investment go to full. The price window is opened and
    /// sent, and a wait of 3 lets the warning appear.
    /// </summary>
    static readonly string[] MaxSpending =
    {
        "UI.btnProiz", "set ProizScrollbar 1", "UI.btnProizSend", "UI.btnMark", "set MarkScrollbar 1", "UI.btnMarkSend",
        "UI.btnNir", "set NirScrollbar 1", "UI.btnnirSend", "UI.btnInvest", "set InvestScrollbar 1", "UI.btnInvestSend",
        "UI.btnPrice", "UI.btnPriceSend", "wait 3",
    };

    /// <summary>An English player on the start window of a short game.</summary>
    static Player ShortGame(string prefs = "{\"lang\":\"2\"}", int seed = 1)
    {
        Player p = new Player(prefs, seed);
        p.Start();
        p.Do("UI.btnSingle", "UI.btnShort", "UI.btnStartGameNext", "UI.btnClose");
        return p;
    }

    /// <summary>
    /// mtest.ui holds the game's state object; its GD field leads to the saved periods.
    /// </summary>
    static object Ui(Player p) { return p.Static("mtest", "ui"); }

    static object Firm(Player p, int period, int firm)
    {
        object game = Player.Get(Player.Get(Ui(p), "GD"), "Gamez");
        object per = ((Array)Player.Get(game, "_Period")).GetValue(period);
        return ((Array)Player.Get(per, "_Firm")).GetValue(firm);
    }

    /// <summary>
    /// The unboxing cast to float throws if the field is of another type. Only float fields can be
    /// read this way.
    /// </summary>
    static float Figure(Player p, int period, int firm, string part, string field)
    {
        return (float)Player.Get(Player.Get(Firm(p, period, firm), part), field);
    }

    static float Income(string shown)
    {
        // Takes the last forecast shown, since the screen may have shown several. Minus and
        // thousands commas are allowed, and invariant parsing turns "-1,234" into -1234. Last
        // throws when there is none.
        string last = System.Text.RegularExpressions.Regex.Matches(shown, @"Projected net income: (-?[\d,]+)\$").Last().Groups[1].Value;
        return float.Parse(last, System.Globalization.NumberStyles.Number, System.Globalization.CultureInfo.InvariantCulture);
    }

    static string PlayPeriod(Player p) { return p.Do(Decisions) + p.Do("UI.SendSol"); }

    [Fact]
    public void TheMenusLeadToAGameAndBack()
    {
        using Player p = Player.English();
        Player.Shows("canvas submenu: open", p.Do("UI.btnSingle"));
        Player.Shows("canvas menu: open", p.Do("UI.btnBack"));
        string shown = p.Do("UI.btnSingle", "UI.btnShort");
        Player.Shows("canvas gp: open", shown);
        Player.Shows("ttl_wnd0: Hey Boss!", shown);
        // Expects today's date as dd-MM-yyyy, but with any day past 28 shown as 28: on the 30th
        // the line must read 28 with the same month and year.
        Player.Shows("dataPer1: " + DateTime.Now.ToString("dd-MM-yyyy").Replace(DateTime.Now.ToString("dd-"), DateTime.Now.Day > 28 ? "28-" : DateTime.Now.ToString("dd-")), shown);
        Player.Shows("btn_newsStr: ", shown);
        // A short game lasts 7 to 11 periods; a long one, below, lasts 30 to 48 and starts at 525
        // PCs.
        Assert.InRange((int)Player.Get(Ui(p), "gamelength"), 7, 11);
    }

    [Fact]
    public void ALongGameLastsThirtyToFortyEightPeriods()
    {
        using Player p = Player.English();
        Player.Shows("btn_proiz: 525 PCs", p.Do("UI.btnSingle", "UI.btnLong"));
        Assert.InRange((int)Player.Get(Ui(p), "gamelength"), 30, 48);
    }

    [Fact]
    public void AShortGamePlayedToItsEndShowsThePlaceAndStartsCleanAgain()
    {
        using Player p = ShortGame();
        int length = (int)Player.Get(Ui(p), "gamelength");
        string shown = PlayPeriod(p);
        int played = 1;
        // The loop counts each period sent and checks its completed window until the end window
        // shows, with at most 11 sends. The game must end on period gamelength - 1: a game of
        // length 7 ends after the 6th send.
        for (; played < 12 && !shown.Contains("window wndEndGame: open"); played++)
        {
            Player.Shows("ttl_wnd0: Completed " + played + " period", shown);
            shown = p.Do("UI.btnClose", "UI.btnClose") + PlayPeriod(p);
        }
        Assert.Equal(length - 1, played);
        Player.Shows("ttl_endgame: The game is over!", shown);
        // The final score is firm 0's rifs for the last period played, printed with float's
        // default format before " points".
        float rifs = Figure(p, played, 0, "_Rep_pers", "rifs");
        Player.Shows(rifs + " points", shown);
        Assert.Equal(0, p.Errors);

        shown = p.Do("UI.btnClose");
        Player.Shows("window wndMainMenu: open", shown);
        // A new game after the end starts clean. Period 0 is shown as completed, activeperiod is
        // 1, and period 1's viruchka is 0.
        shown = p.Do("UI.btnSingle", "UI.btnShort", "UI.btnStartGameNext");
        Player.Shows("ttl_wnd0: Completed 0 period", shown);
        Assert.Equal(1, (int)Player.Get(Ui(p), "activeperiod"));
        Assert.Equal(0f, Figure(p, 1, 0, "_Rep_pers", "viruchka"));
    }

    [Fact]
    public void ThePriceWindowForecastsAndKeepsThePriceWithinFiveToTwoHundred()
    {
        using Player p = ShortGame();
        string shown = p.Do("UI.btnPrice");
        Player.Shows("window wndPrice: open", shown);
        Player.Shows("Projected sales revenue: ", shown);
        // The scrollbar maps 0 to 5$, 0.5 to 100$ and 1 to 200$. At 100$, the revenue forecast is
        // 100 × the default production of 420.
        Player.Shows("PriceTXT: 5$", p.Do("set PriceScrollbar 0"));
        shown = p.Do("set PriceScrollbar 0.5");
        Player.Shows("PriceTXT: 100$", shown);
        Player.Shows("Projected sales revenue: " + (100 * 420).ToString("n0") + "$", shown);
        Player.Shows("PriceTXT: 200$", p.Do("set PriceScrollbar 1"));
        Player.Shows("window wndPrice: closed", p.Do("UI.btnPriceSend"));
        Assert.Equal(200f, Figure(p, 1, 0, "_FirmData", "price"));
    }

    [Fact]
    public void TheTogglesAndScrollbarsSetTheBudgets()
    {
        using Player p = ShortGame();
        // Both toggles together give 2200; clearing the first leaves 1500, so it added 700.
        Player.Shows("MarkTXT: 2200$", p.Do("UI.btnMark", "UI.btnMarkRekl1", "UI.btnMarkRekl2"));
        Player.Shows("MarkTXT: 1500$", p.Do("UI.btnMarkRekl1"));
        p.Do("UI.btnMarkSend");
        Player.Shows("NirTXT: 5000$", p.Do("UI.btnNir", "set NirScrollbar 0.25"));
        p.Do("UI.btnnirSend");
        Player.Shows("InvestTXT: 11312$", p.Do("UI.btnInvest", "UI.btnInvest4"));
        p.Do("UI.btnInvestSend");
        // Research at 0.25 gives 5000 and toggle 4 gives investment 11312. Production at 0.5 gives
        // 262. Each send stores its value in period 1 of firm 0.
        Player.Shows("ProizTXT: 262 шт.", p.Do("UI.btnProiz", "set ProizScrollbar 0.5"));
        p.Do("UI.btnProizSend");
        Assert.Equal(1500f, Figure(p, 1, 0, "_FirmData", "mark"));
        Assert.Equal(5000f, Figure(p, 1, 0, "_FirmData", "nir"));
        Assert.Equal(11312f, Figure(p, 1, 0, "_FirmData", "invest"));
        Assert.Equal(262f, Figure(p, 1, 0, "_FirmData", "proiz"));
    }

    [Fact]
    public void TheChecklistEnablesSendingOnlyWhenAllFiveAreSet()
    {
        using Player p = ShortGame();
        string shown = p.Do("UI.help1");
        Player.Shows("window wndHelp1: open", shown);
        // Before any decision, the send button is disabled and the checklist asks for period 1's
        // price.
        Player.Shows("button btn_wndHelp1Send: disabled", shown);
        Player.Shows("wndhelp5_txt2:  Set the price for the period #1", shown);
        p.Do(Decisions.Take(8).ToArray());
        shown = p.Do("UI.help1");
        Player.Shows("wndhelp5_txt2: Product price is defined: ", shown);
        // With four of the five set, the price line is marked done and no send button line is
        // shown; investment enables it.
        Assert.DoesNotContain("btn_wndHelp1Send", shown);
        p.Do("UI.btnInvest", "UI.btnInvestSend");
        Player.Shows("button btn_wndHelp1Send: enabled", p.Do("UI.help1"));
    }

    [Fact]
    public void SendingComputesThePeriodAndItsNews()
    {
        using Player p = ShortGame();
        string shown = PlayPeriod(p);
        Player.Shows("ttl_wnd0: Completed 1 period", shown);
        float profit = Figure(p, 1, 0, "_Rep_pers", "chist_prib");
        // The shown profit is chist_prib floored and formatted. The other seven firms must all
        // have been given a price.
        Player.Shows(Math.Floor(profit).ToString("n0") + "$", shown);
        for (int firm = 1; firm < 8; firm++) Assert.True(Figure(p, 1, firm, "_FirmData", "price") > 0);
        // Closing the results shows period 2's news. The news icon then switches between the two
        // windows.
        Player.Shows("ttl_wnd0: News period #2", p.Do("UI.btnClose"));
        Player.Shows("ttl_wnd0: Completed 1 period", p.Do("UI.btnNewsIco"));
        Player.Shows("ttl_wnd0: News period #2", p.Do("UI.btnNewsIco"));
    }

    [Fact]
    public void TheIndustryReportShowsEachTabForTheComputedPeriod()
    {
        using Player p = ShortGame();
        PlayPeriod(p);
        p.Do("UI.btnClose", "UI.btnClose");
        string shown = p.Do("UI.btnIndus");
        Player.Shows("ttl_rep_indus: Industry report for period #1.", shown);
        Player.Shows("subttl_rep_indus: Price", shown);
        Player.Shows("ind_txt 01: Player", shown);
        Player.Shows("ind_price2: " + Math.Floor(Figure(p, 1, 1, "_FirmData", "price")).ToString("n0") + "$", shown);
        shown = p.Do("UI.btnIndus1");
        Player.Shows("subttl_rep_indus: Sales Revenue", shown);
        // The revenue, profit and accumulated-profit tabs each show firm 2's own figure on its
        // row, formatted n0.
        Player.Shows("ind_txt 03: " + Figure(p, 1, 2, "_Rep_pers", "viruchka").ToString("n0") + "$", shown);
        Player.Shows("ind_txt 03: " + Figure(p, 1, 2, "_Rep_pers", "chist_prib").ToString("n0") + "$", p.Do("UI.btnIndus3"));
        Player.Shows("ind_txt 03: " + Figure(p, 1, 2, "_Rep_pers", "nakprib").ToString("n0") + "$", p.Do("UI.btnIndus4"));
        shown = p.Do("UI.btnIndus5");
        Player.Shows("dolya_txt: Total orders", shown);
        Player.Shows("subttl_rep_indus: Market share", shown);
        shown = p.Do("UI.btnIndus6");
        Player.Shows("subttl_rep_indus: Rating", shown);
        // The rating tab lists the highest rifs of all eight firms on its first row.
        float best = Enumerable.Range(0, 8).Max(f => Figure(p, 1, f, "_Rep_pers", "rifs"));
        Player.Shows("ind_txt 01: " + best, shown);
        // Back shows period 0's report and forward returns to period 1.
        Player.Shows("ttl_rep_indus: Industry report for period #0.", p.Do("UI.btn_per_rep_pback"));
        Player.Shows("ttl_rep_indus: Industry report for period #1.", p.Do("UI.btn_per_rep_pfw"));
        Assert.Equal(0, p.Errors);
    }

    [Fact]
    public void ThePersonalReportAndBlocksShowThePlayersFigures()
    {
        using Player p = ShortGame("{\"lang\":\"2\",\"firmname\":\"Acme\"}");
        PlayPeriod(p);
        p.Do("UI.btnClose", "UI.btnClose");
        string shown = p.Do("UI.btnPers");
        Player.Shows("ttl_rep_pers: Personal report for period #1. Company Acme.", shown);
        Player.Shows("Chp Chp1 01: Sales Revenue", shown);
        float vir = Figure(p, 1, 0, "_Rep_pers", "viruchka");
        // Revenue must equal orders × price exactly.
        Assert.Equal(Figure(p, 1, 0, "_Rep_pers", "zakazov") * Figure(p, 1, 0, "_FirmData", "price"), vir);
        Player.Shows("Chp Chp2 01: " + vir.ToString("n0") + "$", shown);
        Player.Shows("Chp Chp2 12: " + Figure(p, 1, 0, "_Rep_pers", "chist_prib").ToString("n0") + "$", shown);
        shown = p.Do("UI.btnSvSr");
        Player.Shows("SvSr SvSr1 01: Cash", shown);
        // Cash after the first period is fixed at 10,452$ for this seed and these decisions.
        Player.Shows("SvSr SvSr2 01: 10,452$", shown);
        Player.Shows("SvSr SvSr1 07: Expired costs", shown);
        Player.Shows("SvSr SvSr1 12: Remaining Available funds", shown);
        shown = p.Do("UI.btnSol");
        Player.Shows("Sol Sol1 01: Price", shown);
        Player.Shows("Sol Sol2 02: " + Figure(p, 1, 0, "_FirmData", "proiz").ToString("n0") + " PCs", shown);
        // The stock block reports firm 0's orders; the production block shows full capacity; the
        // money button opens the personal report.
        Player.Shows("txt_block_right: Orders received: " + Figure(p, 1, 0, "_Rep_pers", "zakazov").ToString("n0"), p.Do("UI.btnClose", "UI.btnSklad"));
        Player.Shows("txt_block_right: Full capacity: ", p.Do("UI.btnProizTop"));
        Player.Shows("window wndPers: open", p.Do("UI.btnMoney"));
        Assert.Equal(0, p.Errors);
    }

    [Fact]
    public void TheCompetitorViewShowsTheChosenFirmAndMovesTheCamera()
    {
        using Player p = ShortGame();
        PlayPeriod(p);
        p.Do("UI.btnClose", "UI.btnClose");
        // "C3" is appended only when that object's activeSelf is true. So Shows checks the flag,
        // not the screen.
        Player.Shows("C3", p.Do("UI.btnKonkur") + (Player.Get(Player.Get(Ui(p), "C3"), "activeSelf").Equals(true) ? "C3" : ""));
        // Button 2 selects firm 3, whose name is Apple and whose floored price is shown. After a
        // wait of 3.5 the camera stands at its fixed spot.
        string shown = p.Do("UI.btnKonkurFirm 2", "wait 3.5");
        Player.Shows("ttl_block_right: Apple", shown);
        Player.Shows("txt_block_right: Price: " + Math.Floor(Figure(p, 1, 3, "_FirmData", "price")).ToString("n0") + "$", shown);
        Player.Shows("camera: (266.0, 8.0, 204.0)", shown);
        Player.Shows("C1", p.Do("UI.btnHome") + (Player.Get(Player.Get(Ui(p), "C1"), "activeSelf").Equals(true) ? "C1" : ""));
    }

    [Fact]
    public void SpendingPastTheLimitsWarnsThenCancelsThenBankrupts()
    {
        using Player p = ShortGame(seed: 1);
        string shown = p.Do(MaxSpending);
        Player.Shows("ttl_wnd0: Additional load required", shown);
        // On extended credit, each dollar more costs the extended rate in the forecast.
        float full = Income(shown + p.Do("UI.btnClose", "UI.btnPrice"));
        float half = Income(p.Do("UI.btnPriceSend", "UI.btnInvest", "set InvestScrollbar 0.5", "UI.btnInvestSend", "UI.btnPrice"));
        float rate = (float)Player.Get(Player.Get(((Array)Player.Get(Player.Get(Player.Get(Ui(p), "GD"), "Gamez"), "_Period")).GetValue(1), "_Rep_indus"), "bank_st_ex");
        Assert.InRange(half - full, 10000 * rate / 400 - 1, 10000 * rate / 400 + 1);
        p.Do("UI.btnPriceSend", "UI.btnInvest", "set InvestScrollbar 1", "UI.btnInvestSend");
        // Period 1 is sent at full spending. Asking for full spending again in period 2 is refused
        // as past the limits, and period 2's marketing comes back as 0.
        shown = p.Do("UI.btnClose", "UI.SendSol", "UI.btnClose", "UI.btnClose", "wait 3") + p.Do(MaxSpending);
        Player.Shows("ttl_wnd0: Financial limits are exceeded", shown);
        Assert.Equal(0f, Figure(p, 2, 0, "_FirmData", "mark"));
        shown = string.Empty;
        string[] next = new[] { "UI.btnClose", "UI.SendSol", "UI.btnClose", "UI.btnClose", "wait 3" }.Concat(MaxSpending).ToArray();
        // Sends the next period's commands one at a time, for at most three rounds, until the
        // bankrupt screen shows; the game must then be marked isDead with no errors.
        for (int i = 0; i < 3 * next.Length && !shown.Contains("ttl_endgame: Your company is bankrupt!"); i++)
            shown += p.Do(next[i % next.Length]);
        Player.Shows("ttl_endgame: Your company is bankrupt!", shown);
        Assert.True((bool)Player.Get(Ui(p), "isDead"));
        Assert.Equal(0, p.Errors);
    }
}
