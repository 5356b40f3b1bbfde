/*
 * Checks multiplayer with two real player processes that share one room directory, and room menus,
 * timeouts, id ordering and sign-in with in-process Player runs. Each test instance owns a fresh
 * temporary directory. The constructor points GPG_ROOM at its room subfolder, and Dispose deletes
 * the whole directory. Room brings both processes to a launched quick game. Decide turns a price
 * position into the full list of commands for one period. Line picks one shown line so the two
 * players' screens can be compared.
 */
using System;
using System.IO;
using System.Linq;
using Xunit;

/// <summary>Multiplayer, sign-in and the leaderboard over the Play Games stand-ins.</summary>
public class MultiplayerTests : IDisposable
{
    /// <summary>
    /// xUnit creates a new instance for each test, so no two tests share a room, prefs or scores
    /// file.
    /// </summary>
    readonly string dir = Directory.CreateTempSubdirectory("multi").FullName;

    /// <summary>
    /// Player's constructor never sets GPG_ROOM, so this is what points the in-process runs at the
    /// room folder used by the tests below.
    /// </summary>
    public MultiplayerTests() { Environment.SetEnvironmentVariable("GPG_ROOM", Path.Combine(dir, "room")); }

    public void Dispose() { Directory.Delete(dir, true); }

    /// <summary>
    /// Writes the prefs JSON to name.json and starts a process on it, with the shared room and a
    /// scores file named name.scores.json.
    /// </summary>
    PlayerProcess Start(string name, string prefs)
    {
        File.WriteAllText(Path.Combine(dir, name + ".json"), prefs);
        return new PlayerProcess(Path.Combine(dir, name + ".json"), Path.Combine(dir, "room"), Path.Combine(dir, name + ".scores.json"));
    }

    /// <summary>Two players in a quick game's room, waiting for the first period's decisions.</summary>
    (PlayerProcess, PlayerProcess) Room()
    {
        // Only a names its firm. The first-period test later expects "Alpha" and a default "Player
        // " name among the firm rows.
        PlayerProcess a = Start("a", "{\"lang\":\"2\",\"firmname\":\"Alpha\"}");
        PlayerProcess b = Start("b", "{\"lang\":\"2\"}");
        // Each player in turn reaches the menu and presses the quick game button. Launch is only
        // awaited once both have pressed it.
        foreach (PlayerProcess p in new[] { a, b })
        {
            p.WaitFor("window wndMainMenu: open");
            p.Send("UI.btnMulti");
            p.WaitFor("2vs6_txt: Quick game");
            p.Send("multigame.btn_2vs6");
        }
        // After launch, the next dataPer2 line marks that the first period is open for decisions.
        foreach (PlayerProcess p in new[] { a, b })
        {
            p.WaitFor("ttl_waiting_txt: Game launched");
            p.WaitFor("dataPer2: ");
        }
        return (a, b);
    }

    /// <summary>
    /// Production, marketing, research and investment go in at fixed positions 0.8, 0.05, 0.05 and
    /// 0.07. The tests expect price position 0.2 to show as 40$ and 0.15 as 30$.
    /// </summary>
    static string[] Decide(float price) => new[]
    {
        "UI.btnPrice", "set PriceScrollbar " + price, "UI.btnPriceSend", "UI.btnProiz", "set ProizScrollbar 0.8", "UI.btnProizSend",
        "UI.btnMark", "set MarkScrollbar 0.05", "UI.btnMarkSend", "UI.btnNir", "set NirScrollbar 0.05", "UI.btnnirSend",
        "UI.btnInvest", "set InvestScrollbar 0.07", "UI.btnInvestSend", "UI.SendSol",
    };

    /// <summary>
    /// First throws when no shown line starts with the prefix, which fails the test.
    /// </summary>
    static string Line(string shown, string start) => shown.Split('\n').First(l => l.StartsWith(start)).Trim();

    [Fact]
    public void TwoPlayersPlayAPeriodAndBothSeeTheSameResults()
    {
        var (a, b) = Room();
        using (a) using (b)
        {
            // Different prices let the report check both players' 40$ and 30$ rows.
            a.Send(Decide(0.2f));
            b.Send(Decide(0.15f));
            a.WaitFor("ttl_wnd0: Completed 1 period");
            b.WaitFor("ttl_wnd0: Completed 1 period");
            // The two closes dismiss the period's result window and then the news before the
            // industry report opens.
            a.Send("UI.btnClose", "UI.btnClose", "UI.btnIndus");
            b.Send("UI.btnClose", "UI.btnClose", "UI.btnIndus");
            string sa = a.WaitFor("subttl_rep_indus: Price");
            string sb = b.WaitFor("subttl_rep_indus: Price");
            // Both players must see the same total orders, and a's firm-1 price row must appear
            // word for word on b's screen.
            Assert.Equal(Line(sa, "txt_block_right: Total orders"), Line(sb, "txt_block_right: Total orders"));
            Assert.Contains(Line(sa, "ind_price1"), sb);
            Assert.Contains("ind_price3", sa);
            // The price is the second space-separated token of each row. Sorting makes the check
            // independent of which player became firm 1.
            Assert.Equal(new[] { "30$", "40$" }, new[] { Line(sa, "ind_price1"), Line(sa, "ind_price2") }.Select(l => l.Split(' ')[1]).OrderBy(x => x));
            string names = Line(sa, "ind_txt 01") + Line(sa, "ind_txt 02");
            Assert.Contains("Alpha", names);
            Assert.Contains("Player ", names);
        }
    }

    [Fact]
    public void APlayerLeavingEndsTheGameForTheOther()
    {
        var (a, b) = Room();
        using (a) using (b)
        {
            // b leaves with Escape. a is told the connection is lost, and its back button ends the
            // game.
            b.Send("key Escape");
            a.WaitFor("ttl_multierr_txt: Server connection lost");
            a.Send("multigame.btn_back_multi");
            a.WaitFor("window wndEndGame: open");
        }
    }

    [Fact]
    public void AnInvitationJoinsTheRoomOfThePlayerWhoChoseAnOpponent()
    {
        PlayerProcess a = Start("a", "{\"lang\":\"2\"}");
        PlayerProcess b = Start("b", "{\"lang\":\"2\"}");
        using (a) using (b)
        {
            a.Send("UI.btnMulti");
            a.WaitFor("2vs6_txt: Quick game");
            // a picks an opponent while b opens its invitations; both must reach the launched
            // game.
            a.Send("multigame.btn_chpl");
            b.Send("UI.btnMulti");
            b.WaitFor("2vs6_txt: Quick game");
            b.Send("multigame.btn_invitation");
            a.WaitFor("ttl_waiting_txt: Game launched");
            b.WaitFor("ttl_waiting_txt: Game launched");
        }
    }

    [Fact]
    public void AMultiplayerGameEndsWithTheRatingGainSubmitted()
    {
        var (a, b) = Room();
        using (a) using (b)
        {
            // Plays periods until a's screen shows the end-game window, failing if an eleventh
            // period would start. WaitFor checks its lines in the order given, but returns all
            // text up to the match. So Contains(end) still sees an end window shown together with
            // the completed line.
            for (int period = 1; ; period++)
            {
                Assert.True(period < 11);
                a.Send(Decide(0.2f));
                b.Send(Decide(0.2f));
                string end = "window wndEndGame: open", next = "ttl_wnd0: Completed " + period + " period";
                b.WaitFor(next, end);
                if (a.WaitFor(next, end).Contains(end)) break;
                // Decisions for the next period are only sent once both players show the next
                // dataPer2 line.
                a.WaitFor("dataPer2: ");
                b.WaitFor("dataPer2: ");
            }
            a.WaitFor("ttl_endgame: The game is over!");
        }
        // After both processes are gone, a's prefs must hold a rating of 2 to 15. The same value
        // must appear after a colon in a's scores file.
        int rating = int.Parse(System.Text.RegularExpressions.Regex.Match(File.ReadAllText(Path.Combine(dir, "a.json")), "\"rating\":\"(\\d+)\"").Groups[1].Value);
        Assert.InRange(rating, 2, 15);
        Assert.Contains(":" + rating, File.ReadAllText(Path.Combine(dir, "a.scores.json")));
    }

    [Fact]
    public void TheRoomMenuOpensOnceSignedInAndLeadsBack()
    {
        using Player p = Player.English();
        // Pressing multiplayer shows the Rating label, the room menu and the invitations button;
        // back returns to the main menu.
        string shown = p.Do("UI.btnMulti");
        Player.Shows("4btn_login_txt: Rating", shown);
        Player.Shows("window menu: open", shown);
        Player.Shows("btn_invitations_txt: Invitations", shown);
        shown = p.Do("multigame.btn_back_multi");
        Player.Shows("window wndMainMenu: open", shown);
    }

    [Fact]
    public void WaitingInVainShowsTheErrorAndTriesAgain()
    {
        using Player p = Player.English();
        p.Do("UI.btnMulti", "multigame.btn_2vs6");
        // A peer may leave the forming room before the handshake knows any player.
        p.Call("GPGMultiplayerManager", "peerLeft", "playerA");
        // With no player ever known, a wait of 201 ends in the "No players found" error; repeat
        // reopens the waiting room.
        string shown = p.Do("wait 201");
        Player.Shows("window wroomerr: open", shown);
        Player.Shows("ttl_wait_err_txt: No players found", shown);
        Player.Shows("window wroom: open", p.Do("multigame.btn_repeat_wroom"));
    }

    [Fact]
    public void AnUnansweredHandshakeShowsTheErrorAndTriesAgain()
    {
        // A members entry in the room before the player joins makes it find a player at once. That
        // player never writes a reply.
        Directory.CreateDirectory(Path.Combine(dir, "room", "members"));
        File.WriteAllText(Path.Combine(dir, "room", "members", "000"), "1");
        using Player p = Player.English();
        Player.Shows("ttl_waiting_txt: Players found!", p.Do("UI.btnMulti", "multigame.btn_2vs6", "wait 1"));
        // A hello from the silent player is answered once.
        string inboxA = Path.Combine(dir, "room", "inbox", "playerA");
        // The first message in playerA's inbox is the hello this run sent. It is copied into
        // playerB's inbox under a name carrying playerA as sender. Padding the ticks to 20 digits
        // keeps file names in time order when sorted as strings.
        string hello = File.ReadAllText(Directory.GetFiles(inboxA).First());
        File.WriteAllText(Path.Combine(dir, "room", "inbox", "playerB", DateTime.UtcNow.Ticks.ToString("D20") + "-00000000-playerA.msg"), hello);
        p.Do("wait 1");
        // The copied hello must be answered exactly once. Then, after a wait of 31 with the
        // handshake still open, the error shows and repeat reopens the room.
        Assert.Single(Directory.GetFiles(inboxA), f => File.ReadAllText(f).Contains("<f>helloans</f>"));
        string shown = p.Do("wait 31");
        Player.Shows("ttl_wait_err_txt: Error", shown);
        Player.Shows("window wroom: open", p.Do("multigame.btn_repeat_wroom"));
    }

    [Fact]
    public void PlayersWhoseIdsEndAlikeAreOrderedByTheirIds()
    {
        using Player p = Player.English();
        // Private fields of mtest.ml are set by reflection. The ids are two that both end in "A",
        // keys is an empty array of length 2, and players is a 2 × 999 grid. After GetId runs, the
        // first column must list p_xA before p_yA.
        object ml = p.Static("mtest", "ml");
        Type t = ml.GetType();
        System.Reflection.BindingFlags own = System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance;
        t.GetField("ids", own).SetValue(ml, new[] { "p_yA", "p_xA" });
        System.Reflection.FieldInfo keys = t.GetField("keys", own);
        keys.SetValue(ml, Array.CreateInstance(keys.FieldType.GetElementType(), 2));
        t.GetField("players", own).SetValue(ml, new string[2, 999]);
        t.GetMethod("GetId").Invoke(ml, null);
        string[,] players = (string[,])t.GetField("players", own).GetValue(ml);
        Assert.Equal(new[] { "p_xA", "p_yA" }, new[] { players[0, 0], players[1, 0] });
    }

    [Fact]
    public void SignInThenTheLeaderboardShowsTheBestScore()
    {
        using Player p = Player.English();
        // The scores file gives the leaderboard 42 before signing in. The first sign-in only shows
        // the Rating label.
        File.WriteAllText(p.Scores, "{\"YOUR_LEADERBOARD_ID\":42}");
        Player.Shows("4btn_login_txt: Rating", p.Do("UI.btnSignIn"));
        // Once signed in, the button's leaderboard output goes to the console rather than into
        // Do's result. So Console.Out is captured, and the finally block restores it even if Do
        // throws.
        TextWriter stdout = Console.Out;
        StringWriter shown = new StringWriter();
        Console.SetOut(shown);
        try { p.Do("UI.btnSignIn"); }
        finally { Console.SetOut(stdout); }
        Player.Shows("leaderboard YOUR_LEADERBOARD_ID: 42", shown.ToString());
    }
}
