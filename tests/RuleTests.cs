/*
 * Drives the game through the Play helpers and checks the shop, the results and level pages, save
 * loading and coin pickup. Each test starts a fresh host with its own temporary save folder and
 * sets manager fields directly in place of real play. It then advances the engine by seconds or
 * single steps and reads UI text, sprites and manager state. The managers and console writers are
 * shared statics, which is why Play.cs turns off parallel test runs.
 */
using System;
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;
using static Play;

/// <summary>The rules, branches and error paths that the game rests on.</summary>
public class RuleTests
{
    [Fact]
    public void ShopOffersOnlyUpgradesBelowTheirCapsAtTheDiscountedPrice()
    {
        Match();
        // With these upgrade levels the test expects only the discount kind to still be below its
        // cap, so every shop slot offers 优惠.
        Gm.FuJia_ZhonLian = Gm.FuJia_YiSu = Gm.FuJia_GonSu = 3;
        Gm.FuJia_GonJu = 2;
        Gm.FuJia_YouHui = 1;
        Gm.ZGJinBiShu = 100;
        Wm.ShenYuShu = 1;
        // A single survivor plus 3.7 seconds is the same path Win uses to reach the results page.
        Engine.Run(3.7f);
        Assert.All(Wm.SPJL.Shop_ZL, zl => Assert.Equal(GameManager.FuJia_ZhonLei.优惠, zl));
        Assert.Equal("95", Text("JiaGe1"));
        Host.Tap("GouMai0");
        // Paying 95 out of 100 leaves 5 coins and raises the discount level from 1 to 2.
        Assert.Equal((5.0, 2f), (Gm.ZGJinBiShu, Gm.FuJia_YouHui));
        // A step is needed before the price label shows the new discounted value of 70.
        Engine.Step();
        Assert.Equal("70", Text("JiaGe1"));
    }

    [Fact]
    public void LossPageAndTooFewCoinsBuyNothing()
    {
        Lose(coins: 10);
        Assert.Equal("ShiBai", Image("JieGuo").sprite.name);
        Assert.Contains("onPassFail False", Out.ToString());
        // With 10 coins the purchase fails, so the coins, the first purchase slot and the button
        // all stay as they were.
        Host.Tap("GouMai0");
        Assert.Equal(10, Gm.ZGJinBiShu);
        Assert.Equal(GameManager.FuJia_ZhonLei.空, Gm.GouMai_ShunXu[0]);
        Assert.True(Find("GouMai0").activeSelf);
    }

    [Fact]
    public void FillingTheLastSlotHidesTheShopForGood()
    {
        // The save fills three of the four purchase slots and leaves the last one as 0, so one
        // more buy fills them all.
        Match("{\"FuJia_ZhonLian\":1,\"FuJia_YiSu\":1,\"FuJia_GonSu\":1,\"GouMai_ShunXu\":[1,2,3,0],\"ZGJinBiShu\":1000}");
        Wm.ShenYuShu = 1;
        Engine.Run(5.3f);
        Assert.Equal("攻速", Image("Lan2").sprite.name);
        Host.Tap("GouMai1");
        Assert.NotEqual(GameManager.FuJia_ZhonLei.空, Gm.GouMai_ShunXu[3]);
        Assert.False(Find("FuJia_Shop").activeSelf);

        Host.Tap("JiXu");
        Host.Tap("HuiShouYe");
        Engine.Run(0.1f);
        Host.Tap("KaiShi");
        Engine.Run(8);
        Wm.ShenYuShu = 1;
        // Capturing the error stream lets the test show that opening a shop with no free slot logs
        // nothing.
        var err = new StringWriter();
        Console.SetError(err);
        Engine.Run(3.7f);
        Assert.True(Find("FuJia_Shop").activeSelf);
        Assert.All(Wm.SPJL.Shop_Button, b => Assert.False(b.activeSelf));
        Assert.Equal("", err.ToString());
    }

    /// <summary>
    /// For example, level 3 with a win shows the next group "4 5 6" with an empty bar, while level
    /// 1 with a loss leaves the level unchanged.
    /// </summary>
    [Theory]
    [InlineData(1, true, "1 2 3", 0.5f, 1, 1, 2)]
    [InlineData(2, true, "1 2 3", 1f, 2, 2, 3)]
    [InlineData(3, true, "4 5 6", 0f, 0, 0, 4)]
    [InlineData(1, false, "1 2 3", 0f, 0, 0, 1)]
    [InlineData(2, false, "1 2 3", 0.5f, 1, 1, 2)]
    [InlineData(3, false, "1 2 3", 1f, 2, 2, 3)]
    public void LevelPageMarksItsGroupOfThree(int level, bool win, string labels, float fill, int arrowAt, int done, int levelAfter)
    {
        Match();
        Gm.DanQian_GuanQia = level;
        Gm.JieGuo = win;
        // The settlement handler is called directly, without playing a fight first.
        Wm.SPJL.onClicl_JieShuan();
        Engine.Step();
        Assert.Equal(labels, string.Join(" ", Enumerable.Range(0, 3).Select(i => Text("GuanQia" + i))));
        Assert.Equal(fill, Image("JinDuTiao").fillAmount);
        Assert.Equal(Find("TuBiao" + arrowAt).transform.position.x, Find("XYG_JianTou").transform.position.x);
        Assert.Equal(done, Enumerable.Range(0, 3).Count(i => Image("TuBiao" + i).sprite?.name == "YiWanCheng"));
        Assert.Equal(done, Enumerable.Range(0, 3).Count(i => !Find("GuanQia" + i).GetComponent<Text>().enabled));
        Assert.Equal(win, Find("ShengLi_WZ").activeSelf);
        Assert.Equal(levelAfter, Gm.DanQian_GuanQia);
    }

    [Fact]
    public void MissingOrMalformedSaveLeavesTheValues()
    {
        Home("{not json");
        // An unreadable save leaves the defaults in place: colour index 0, 0 coins, level 1 and
        // four purchase slots.
        Assert.Equal((0, 0.0, 1, 4), (Gm.Player_YanSheXH, Gm.ZGJinBiShu, Gm.DanQian_GuanQia, Gm.GouMai_ShunXu.Length));
        Gm.ZGJinBiShu = 9;
        // A missing file and a file holding "null" must both leave the value 9 in memory.
        File.Delete(SavePath);
        Gm.LoadGame();
        File.WriteAllText(SavePath, "null");
        Gm.LoadGame();
        Assert.Equal(9, Gm.ZGJinBiShu);
    }

    [Fact]
    public void CoinTouchedByAnEnemyIsOnlyRemoved()
    {
        Match();
        GameObject coin = Find("JinBi");
        // An enemy, not the player, is placed on the coin.
        Wm.WanJia[1].transform.position = coin.transform.position;
        Engine.Step();
        Assert.Equal(0, Wm.BGJinBiShu);
        Assert.Equal(1, Count("Vibrate(50)"));
        Assert.False(coin.GetComponent<BoxCollider>().enabled);
        Engine.Run(2.1f);
        // Unity's overloaded equality reports a destroyed object as null, so this confirms the
        // coin was removed.
        Assert.True(coin == null);
    }
}
