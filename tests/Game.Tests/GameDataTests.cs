/*
 * Builds a GameData the way the game does and checks its rules by calling its methods directly.
 * Each test takes a fresh game from NewGame, overwrites chosen figures of period 1 (or period 0),
 * and calls one method. The methods are TestData for a firm's plan, Calc_pers_rep for stock,
 * robot.SetData for a computer firm, and CalcSales for splitting demand. The test then reads the
 * results back out of Gamez._Period[period]._Firm[firm]. Market is a shared setup: it fixes the
 * industry demand and price of period 1 and the decisions of firms 0 and 1 before selling.
 */
using Xunit;

/// <summary>The rules the game's jobs rest on, through GameData as UI creates and loads it.</summary>
public class GameDataTests
{
    /// <summary>
    /// Keeps the order the tests rely on: Start runs first, then Gamez is assigned from the
    /// deserialized XML, and OnZeroData runs only after Gamez is set.
    /// </summary>
    static GameData NewGame()
    {
        GameData gd = new GameData();
        gd.Start();
        gd.Gamez = (Game)gd.DeserializeObject(gd.LoadXML());
        gd.OnZeroData();
        return gd;
    }

    [Fact]
    public void TheStartingGameHoldsEightFirmsOverFortyNinePeriods()
    {
        GameData gd = NewGame();
        // The loaded game has 49 periods of 8 firms each. The checks pin a few of period 0's
        // figures, and firm 3's nalichka in period 1 starting at 0.
        Assert.Equal(49, gd.Gamez._Period.Length);
        Assert.All(gd.Gamez._Period, p => Assert.Equal(8, p._Firm.Length));
        Assert.Equal(525, gd.Gamez._Period[0]._Firm[7]._Rep_pers.moshsled);
        Assert.Equal(12.5f, gd.Gamez._Period[0]._Firm[3]._Rep_pers.dolyar);
        Assert.Equal(0, gd.Gamez._Period[1]._Firm[3]._Rep_pers.nalichka);
    }

    [Fact]
    public void APlanThatOnlyProductionCanPayDropsMarketingResearchAndInvestment()
    {
        GameData gd = NewGame();
        // With these limits set, the plan below keeps its production of 420 while the 70000 asked
        // for marketing, research and investment (30000 + 20000 + 20000) is cut to 0.
        gd.Gamez._Period[1]._Rep_indus.bank_predel = 40000;
        gd.Gamez._Period[1]._Rep_indus.bank_ex_predel = 30000;
        gd.Gamez._Period[1]._Firm[0]._FirmData = new FirmData { price = 30, proiz = 420, mark = 30000, nir = 20000, invest = 20000 };
        gd.TestData(1, 0);
        FirmData d = gd.Gamez._Period[1]._Firm[0]._FirmData;
        Assert.Equal(420, d.proiz);
        Assert.Equal(0, d.mark + d.nir + d.invest);
    }

    [Fact]
    public void APlanWhoseProductionCannotBePaidIsDroppedWhole()
    {
        GameData gd = NewGame();
        // No bank limits are set here. Even 300 of other spending survives nothing: production is
        // dropped with it, and sebes stays 0.
        gd.Gamez._Period[1]._Firm[0]._FirmData = new FirmData { price = 30, proiz = 420, mark = 100, nir = 100, invest = 100 };
        gd.TestData(1, 0);
        Firm f = gd.Gamez._Period[1]._Firm[0];
        Assert.Equal(0, f._FirmData.proiz + f._FirmData.mark + f._FirmData.nir + f._FirmData.invest);
        Assert.Equal(0, f._Rep_pers.sebes);
    }

    [Fact]
    public void APriceOutsideFiveToTwoHundredIsSetToThirty()
    {
        GameData gd = NewGame();
        // A bank limit is set as in the first plan test. The price of 300 lies above 200 and comes
        // back as 30.
        gd.Gamez._Period[1]._Rep_indus.bank_predel = 40000;
        gd.Gamez._Period[1]._Firm[0]._FirmData = new FirmData { price = 300, proiz = 420 };
        gd.TestData(1, 0);
        Assert.Equal(30, gd.Gamez._Period[1]._Firm[0]._FirmData.price);
    }

    [Fact]
    public void OrdersServedFromOpeningStockCostItsAverageValue()
    {
        GameData gd = NewGame();
        // Opening stock is 100 units valued at 1000, so 10 each. Serving 50 orders gives sppt 50 ×
        // 10 = 500 and leaves 50 units worth 500.
        gd.Gamez._Period[1]._Firm[0]._Rep_pers = new Rep_pers { naskladeed = 100, nasklade = 1000, zakazov = 50 };
        gd.Gamez._Period[1]._Firm[0]._FirmData = new FirmData { price = 30 };
        gd.Calc_pers_rep(1);
        Rep_pers r = gd.Gamez._Period[1]._Firm[0]._Rep_pers;
        Assert.Equal(500, r.sppt);
        Assert.Equal(50, r.naskladeed);
        Assert.Equal(500, r.nasklade);
    }

    [Fact]
    public void ARobotThatCannotPayForProductionProducesNothing()
    {
        GameData gd = NewGame();
        // Firm 3 starts from a period 0 nalichka of -200000 and gets production 0. Firm 4 keeps
        // its loaded cash under the same limit of 50000 and produces something.
        gd.Gamez._Period[1]._Rep_indus.bank_predel = 50000;
        gd.Gamez._Period[0]._Firm[3]._Rep_pers.nalichka = -200000;
        new robot { GD = gd, nperiod = 1, nfirm = 3 }.SetData();
        Assert.Equal(0, gd.Gamez._Period[1]._Firm[3]._FirmData.proiz);
        new robot { GD = gd, nperiod = 1, nfirm = 4 }.SetData();
        Assert.True(gd.Gamez._Period[1]._Firm[4]._FirmData.proiz > 0);
    }

    /// <summary>
    /// Period 1 gets spros 100 and price 100. Only firms 0 and 1 get new decisions; firms 2 to 7
    /// keep what NewGame loaded, and the tests expect them to take no orders.
    /// </summary>
    static GameData Market(float price0, float proiz0, float price1, float proiz1)
    {
        GameData gd = NewGame();
        gd.Gamez._Period[1]._Rep_indus.spros = 100;
        gd.Gamez._Period[1]._Rep_indus.price = 100;
        Period p = gd.Gamez._Period[1];
        p._Firm[0]._FirmData = new FirmData { price = price0, proiz = proiz0 };
        p._Firm[1]._FirmData = new FirmData { price = price1, proiz = proiz1 };
        gd.CalcSales(1);
        return gd;
    }

    [Fact]
    public void SalesServeTheCheaperFirmFirst()
    {
        // Firm 0 is cheaper at 20 and sells all 100 units it made. Firm 1 at 30 takes 150 to 210
        // of its 1000.
        Firm[] f = Market(20, 100, 30, 1000).Gamez._Period[1]._Firm;
        Assert.Equal(100, f[0]._Rep_pers.zakazov);
        Assert.InRange(f[1]._Rep_pers.zakazov, 150, 210);
        Assert.All(f[2..], x => Assert.Equal(0, x._Rep_pers.zakazov));
    }

    [Fact]
    public void SalesSplitATieOnPriceEvenly()
    {
        // Equal prices and equal stocks give equal orders, each between 230 and 300.
        Firm[] f = Market(25, 1000, 25, 1000).Gamez._Period[1]._Firm;
        Assert.Equal(f[0]._Rep_pers.zakazov, f[1]._Rep_pers.zakazov);
        Assert.InRange(f[0]._Rep_pers.zakazov, 230, 300);
    }
}
