/*
 * Exercises the game's scripts end to end on the stub engine. Each test first builds a state with
 * the Play helpers Home, Match or Win. It then drives that state with taps through Host, touches
 * through Input and frames through Engine. Its checks read the game state in Gm and Wm, the active
 * scene, UI texts and images, the save file at SavePath, and the lines collected in Out, where ad
 * calls, vibration and Java calls appear. Waits are counted in sixtieths of a second, so
 * Engine.Run(n / 60f) covers n frames.
 */
using System.Collections.Generic;
using System.IO;
using System.Linq;
using ByteDance.Union;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;
using static Play;

/// <summary>One test for each thing the game does.</summary>
public class JobTests
{
    [Fact]
    public void HomeScreen()
    {
        // The save text sets colour index 2 and 40 coins; the first check shows that both reached
        // Gm.
        Home("{\"Player_YanSheXH\":2,\"ZGJinBiShu\":40,\"GouMai_ShunXu\":[0,0,0,0]}");
        Assert.Equal((2, 40.0), (Gm.Player_YanSheXH, Gm.ZGJinBiShu));
        Assert.Equal(0, SceneManager.GetActiveScene().buildIndex);
        GameObject player = Wm.WanJia[0];
        KuanBao k = player.GetComponent<KuanBao>();
        // All four renderers on the player's KuanBao must take colour 2 of RenWuYanShe, so the
        // body, arm and dance models match.
        foreach (Renderer r in new[] { k.WanJia_CaiZhi, k.shoubi_CaiZhi, k.WuDao_st_CaiZhi, k.WuDao_sb_CaiZhi }) SameColour(Gm.RenWuYanShe[2], r.material.color);
        // On the home screen only the first fighter, the player, is shown.
        Assert.All(Wm.WanJia.Skip(1), f => Assert.False(f.activeSelf));
        Assert.False(player.transform.Find("lvke").gameObject.activeSelf);
        Assert.True(player.transform.Find("WuDao").GetComponent<Animator>().GetBool("ShouYe"));
        Assert.False(Wm.Name_XS.activeSelf);
    }

    [Fact]
    public void ColourPickerWrapsBothWays()
    {
        Home();
        // For one tap on Zuo to land on the last colour, the colour must wrap below index 0, the
        // start that Home() gives here.
        Host.Tap("Zuo");
        int last = Gm.RenWuYanShe.Length - 1;
        Assert.Equal(last, Gm.Player_YanSheXH);
        Assert.Equal(last, Gm.RW_YanSheXH[0]);
        SameColour(Gm.RenWuYanShe[last], Wm.WanJia[0].GetComponent<KuanBao>().WuDao_sb_CaiZhi.material.color);
        SameColour(Gm.RenWuYanShe[last], Image("YanShe_XS").color);
        // From the last index, one tap on You wraps to 0 and the next gives 1, which the following
        // check expects.
        Host.Tap("You");
        Host.Tap("You");
        Assert.Equal(1, Gm.Player_YanSheXH);
        SameColour(Gm.RenWuYanShe[1], Wm.WanJia[0].GetComponent<KuanBao>().WanJia_CaiZhi.material.color);
    }

    [Fact]
    public void StartMatch()
    {
        Home();
        Host.Tap("KaiShi");
        // One frame after the tap, the vibration, the save file and the switch to scene 1 must all
        // be done.
        Engine.Step();
        Assert.Contains("Vibrate(50)", Out.ToString());
        Assert.True(File.Exists(SavePath));
        Assert.Equal(1, SceneManager.GetActiveScene().buildIndex);
        Assert.Contains("[ad] loaded express banner", Out.ToString());
        Assert.Contains("onSubStart 1", Out.ToString());
        var seen = new List<string>();
        // Runs 8 s of frames and keeps each new non-empty text from the fighter counter and the
        // countdown, in the order first seen. The counter has to reach 6/6 before the countdown
        // runs 3, 2, 1, 0.
        for (int i = 0; i < 8 * 60; i++)
        {
            Engine.Step();
            foreach (string t in new[] { Text("RenShu_Text"), Wm.KS_DaoJiShi.text })
                if (t != "" && !seen.Contains(t)) seen.Add(t);
        }
        Assert.Equal(new[] { "1/6", "2/6", "3/6", "4/6", "5/6", "6/6", "3", "2", "1", "0" }, seen);
        Assert.All(Wm.WanJia, f => Assert.True(f.activeSelf && f.transform.Find("lvke").gameObject.activeSelf));
        Assert.True(Wm.Name_XS.activeSelf);
        Assert.Equal(6, Wm.ShenYuShu);
        Assert.True(Gm.KSYX);

        // The banner's handle is read before scene 1 is loaded again; two frames later Out must
        // report that same handle released.
        int banner = Example.GuanGao.mExpressBannerAd.handle;
        SceneManager.LoadScene(1);
        Engine.Run(2 / 60f);
        Assert.Contains($"[ad] released #{banner}", Out.ToString());
    }

    [Fact]
    public void Names()
    {
        Match();
        Name_GenShui names = Wm.Name_XS.GetComponent<Name_GenShui>();
        Assert.Equal("You", names.NameText[0].GetComponent<Text>().text);
        Assert.Equal("You", Wm.WanJia[0].GetComponent<ShuXin>().WanJia_Name);
        string[] pool = Wm.Name_XS.GetComponent<YinWen_Name>().YW_Name;
        // Starts at 1 because index 0 is the player, named You; each bot's name must come from the
        // YW_Name pool, and its label must sit at its fighter's Name_Pos child.
        for (int i = 1; i < Wm.WanJia.Length; i++)
        {
            Assert.Contains(names.NameText[i].GetComponent<Text>().text, pool);
            Assert.True(names.NameText[i].activeInHierarchy);
            Assert.Equal(Wm.WanJia[i].transform.Find("Name_Pos").position, names.NameText[i].transform.position);
        }
    }

    [Fact]
    public void Joystick()
    {
        Match();
        Transform knob = Find("YaoGan").transform, player = Wm.WanJia[0].transform;
        Animator body = player.Find("lvke").GetComponent<Animator>();
        // The joystick base is still at (540, 300) after 5 frames and reaches the touch at (100,
        // 100) after 12, so it follows the touch only after a delay.
        Input.Press(new Vector2(100, 100));
        Engine.Run(5 / 60f);
        Assert.Equal(new Vector3(540, 300, 0), knob.parent.position);
        Engine.Run(7 / 60f);
        Assert.Equal(new Vector3(100, 100, 0), knob.parent.position);
        // The touch moves 200 up, yet the knob stops at (100, 170), 70 above the base. In the same
        // frame the player moves 1 along +z and turns to face it, so screen up is world forward.
        Input.Press(new Vector2(100, 300));
        Engine.Step();
        Near(new Vector3(0, 0, 1), player.position);
        Near(new Vector3(0, 0, 1), Forward(player));
        Assert.Equal(new Vector3(100, 170, 0), knob.position);
        Assert.True(body.GetBool("PaoBu"));
        Assert.True(player.Find("lvke").Find("ZuoShouBi").GetComponent<Animator>().GetBool("PaoBu"));

        // With KuanBao set and one enemy given, a push to the right moves the player 3.7 / 2.3
        // (about 1.61) in x. The player keeps facing +z, and the right arm's run flag stays off.
        player.GetComponent<KuanBao>().IsKuanBao = true;
        player.GetComponent<JianChe>().Enemy = new[] { Wm.WanJia[1] };
        Input.Press(new Vector2(300, 100));
        Engine.Step();
        Near(new Vector3(3.7f / 2.3f, 0, 1), player.position);
        Near(new Vector3(0, 0, 1), Forward(player));
        Assert.False(player.Find("lvke").Find("YouShouBi").GetComponent<Animator>().GetBool("PaoBu"));

        // After release the knob returns to its base within two frames and the body's run flag
        // clears.
        Input.Lift();
        Engine.Run(2 / 60f);
        Assert.Equal(knob.parent.position, knob.position);
        Assert.False(body.GetBool("PaoBu"));
    }

    [Fact]
    public void ArrowPointsAtNearestBotOnlyWhenNoneIsInView()
    {
        Match();
        GameObject arrow = Find("JianTou");
        Engine.Run(1.1f);
        Assert.True(arrow.activeSelf);
        Near(new Vector3(1, 0, 0), Forward(arrow.transform));
        // Once bot 1 has ShiWan set, the arrow turns toward bot 2; once bot 3 stands at (2, 0, 6),
        // the arrow is hidden.
        Wm.WanJia[1].GetComponent<ShuXin>().ShiWan = true;
        Engine.Run(1.1f);
        Near((Wm.WanJia[2].transform.position - arrow.transform.position).normalized, Forward(arrow.transform));
        Wm.WanJia[3].transform.position = new Vector3(2, 0, 6);
        Engine.Run(1.1f);
        Assert.False(arrow.activeSelf);
    }

    [Fact]
    public void PlayerPicksUpCoin()
    {
        Match();
        GameObject coin = Find("JinBi");
        // The player is placed 0.5 from the coin in x, then one frame runs.
        Wm.WanJia[0].transform.position = coin.transform.position + new Vector3(0.5f, 0, 0);
        Engine.Step();
        // Only text after onSubStart is searched, so the vibration from the KaiShi tap cannot
        // satisfy this check.
        Assert.Contains("Vibrate(50)", Out.ToString().Split("onSubStart")[1]);
        Assert.Equal(1, Wm.BGJinBiShu);
        // The coin's collider is off right after pickup, so it cannot be counted twice; 2.1 s
        // later the coin is destroyed.
        Assert.False(coin.GetComponent<BoxCollider>().enabled);
        Engine.Run(2.1f);
        Assert.True(coin == null);

        // The first coin is gone by now, so this finds another one; with KaoJinPlayer set it has
        // to reach the player and be counted within 0.5 s.
        JinBi pulled = Find("JinBi").GetComponent<JinBi>();
        pulled.KaoJinPlayer = true;
        Engine.Run(0.5f);
        Assert.Equal(2, Wm.BGJinBiShu);
    }

    [Fact]
    public void BreakableFallsApartOnce()
    {
        Match();
        PuoShui_XiaoShi puoShui = Find("PuoShui").GetComponent<PuoShui_XiaoShi>();
        GameObject[] pieces = puoShui.ZiWuTi;
        Assert.Equal(3, pieces.Length);
        // Standing on the breakable starts it: its three pieces become physics bodies, and its
        // collider and nav obstacle turn off so nothing keeps blocking. After 10 s the breakable
        // and every piece are destroyed.
        Wm.WanJia[0].transform.position = puoShui.transform.position;
        Engine.Step();
        Assert.True(puoShui.isPuoShui);
        Assert.All(pieces, p => Assert.False(p.GetComponent<Rigidbody>().isKinematic));
        Assert.False(puoShui.GetComponent<BoxCollider>().enabled || puoShui.GetComponent<UnityEngine.AI.NavMeshObstacle>().enabled);
        Engine.Run(10);
        Assert.True(puoShui == null && pieces.All(p => p == null));
    }

    [Fact]
    public void KillNotice()
    {
        Match(screenWidth: 1620);
        JiShaXS template = Wm.JiShaXS_MoBan.GetComponent<JiShaXS>();
        template.JiSha_XSName("You", "Leo");
        // The notice is a copy added as the last child under the template's parent, and the
        // template's own text stays empty.
        GameObject copy = template.transform.parent.Cast<Transform>().Last().gameObject;
        Assert.NotSame(template.gameObject, copy);
        Assert.True(copy.activeSelf);
        Assert.Equal(("You", "Leo"), (copy.transform.Find("JiShaZhe").GetComponent<Text>().text, copy.transform.Find("BeiSha").GetComponent<Text>().text));
        // A kill by You has a green channel of 1; the next notice, between two bots, must not.
        Assert.Equal(1f, copy.GetComponent<Image>().color.g);
        Assert.Equal(new Vector2(-180, 0).ToString(), copy.transform.Find("JiShaZhe").GetComponent<RectTransform>().anchoredPosition.ToString());
        Assert.Equal(1.5f, copy.transform.Find("BeiSha").localScale.x);
        Assert.Equal("", template.JiShaZhe_text.text);
        template.JiSha_XSName("Leo", "Amy");
        Assert.NotEqual(1f, template.transform.parent.Cast<Transform>().Last().GetComponent<Image>().color.g);
        Engine.Run(3.1f);
        Assert.True(copy == null);
    }

    [Fact]
    public void LastFighterStandingWins()
    {
        Match();
        // Forcing the count of fighters left to 1 ends the match within 0.1 s: the camera offset
        // is zero, the player's dance plays ShenLi, and the fireworks start. After 3.5 s more the
        // results page replaces the fireworks.
        Wm.ShenYuShu = 1;
        Engine.Run(0.1f);
        Assert.Equal(Vector3.zero, Find("Camera").GetComponent<SheXianJi>().PianYi_Pos);
        Assert.True(Wm.WanJia[0].transform.Find("WuDao").GetComponent<Animator>().GetBool("ShenLi"));
        Assert.True(Gm.JieGuo && Gm.YXJS && Wm.SLYanHua.activeSelf);
        Engine.Run(3.5f);
        Assert.True(Wm.FuJiaYM.activeSelf);
        Assert.False(Wm.SLYanHua.activeSelf);
    }

    [Fact]
    public void ResultsShopSellsAnUpgrade()
    {
        // The expected total of 307 is the 300 passed here plus the 7 earned.
        Win(7, 300);
        Assert.Equal(307, Gm.ZGJinBiShu);
        Assert.Equal("You earned       7", Text("BG_JinBi"));
        Assert.Equal("ShengLi", Image("JieGuo").sprite.name);
        Assert.Contains("onPassFail True", Out.ToString());
        Assert.Contains("onSubEnd", Out.ToString());
        Assert.False(Find("JiXu").activeSelf);
        Engine.Run(1.6f);
        Assert.True(Find("JiXu").activeSelf);
        Engine.Run(0.8f);
        Assert.Contains("[ad] showing express banner", Out.ToString());
        FuJia_Shop shop = Wm.SPJL;
        // Shop_ZL holds kinds that start at 1, so the price is JiaGe[kind - 1]; for kind 3 it is
        // JiaGe[2].
        var zl = shop.Shop_ZL[0];
        Assert.Equal(Gm.JiaGe[(int)zl - 1].ToString(), Text("JiaGe0"));
        Host.Tap("GouMai0");
        Assert.Equal(307 - Gm.JiaGe[(int)zl - 1], Gm.ZGJinBiShu);
        Assert.Equal(zl, Gm.GouMai_ShunXu[0]);
        // The array is indexed by kind, with 0 in slots 0 and 5. Kind 3, for example, selects
        // FuJia_GonSu, and buying one must raise that counter to 1.
        Assert.Equal(1, new[] { 0, Gm.FuJia_ZhonLian, Gm.FuJia_YiSu, Gm.FuJia_GonSu, Gm.FuJia_GonJu, 0, Gm.FuJia_YouHui }[(int)zl]);
        Assert.Equal(zl.ToString(), Image("Lan0").sprite.name);
        Assert.False(Find("GouMai0").activeSelf);
    }

    [Fact]
    public void DoubleCoins()
    {
        Win(7, 0);
        // Watching the reward ad takes the total from 7 to 77. It also disables the button so the
        // reward cannot be taken twice, starts the coin animation and saves.
        Host.Tap("ShiPin");
        Assert.Contains("[ad] showing express reward", Out.ToString());
        Assert.Equal(77, Gm.ZGJinBiShu);
        Assert.False(Find("ShiPin").GetComponent<Button>().interactable);
        Assert.True(Find("JinBiDonHua").activeSelf);
        Assert.Contains("\"ZGJinBiShu\":77", File.ReadAllText(SavePath));
    }

    [Fact]
    public void LevelProgressThenHome()
    {
        Win();
        Engine.Run(1.6f);
        Host.Tap("JiXu");
        Assert.False(Wm.FuJiaYM.activeSelf);
        // After a win on level 1, the bar shows levels 1 to 3 with the first done and a fill of
        // 0.5. The arrow is over the second icon, and the current level is 2.
        Assert.Equal(new[] { "1", "2", "3" }, new[] { Text("GuanQia0"), Text("GuanQia1"), Text("GuanQia2") });
        Assert.Equal("YiWanCheng", Image("TuBiao0").sprite.name);
        Assert.Equal(0.5f, Image("JinDuTiao").fillAmount);
        Assert.Equal(Find("TuBiao1").transform.position.x, Find("XYG_JianTou").transform.position.x);
        Assert.True(Find("ShengLi_WZ").activeSelf);
        Assert.Equal(2, Gm.DanQian_GuanQia);
        // Going home saves the new level, returns to scene 0 and clears KSYX.
        Host.Tap("HuiShouYe");
        Assert.Contains("\"DanQian_GuanQia\":2", File.ReadAllText(SavePath));
        Assert.Equal(0, SceneManager.GetActiveScene().buildIndex);
        Assert.False(Gm.KSYX);
        Assert.NotNull(GameObject.Find("KaiShi"));
    }

    [Fact]
    public void SaveRoundTrips()
    {
        Home();
        // A fractional coin total and a bought kind are set so that the round trip through the
        // save text shows both kept.
        Gm.ZGJinBiShu = 12.5;
        Gm.FuJia_GonSu = 2;
        Gm.GouMai_ShunXu[1] = GameManager.FuJia_ZhonLei.攻速;
        Gm.DanQian_GuanQia = 4;
        Gm.SavaGame();
        Home(File.ReadAllText(SavePath));
        Assert.Equal((12.5, 2f, GameManager.FuJia_ZhonLei.攻速, 4), (Gm.ZGJinBiShu, Gm.FuJia_GonSu, Gm.GouMai_ShunXu[1], Gm.DanQian_GuanQia));
    }

    [Fact]
    public void VibrateAtMostOnceEachZDPLFrames()
    {
        Home();
        // Two calls in one frame log one vibration, and a third after 9 frames still logs none.
        // One frame more, the 10th, lets the fourth call through.
        Gm.ZhenDon();
        Gm.ZhenDon();
        Engine.Run(9 / 60f);
        Gm.ZhenDon();
        Assert.Equal(1, Count("com.unity3d.player.UnityPlayer.currentActivity.Vibrate(50)"));
        Engine.Step();
        Gm.ZhenDon();
        Assert.Equal(2, Count("Vibrate(50)"));
    }

    [Fact]
    public void CameraShake()
    {
        Match();
        Transform eye = Find("Main Camera").transform;
        Gm.DouDon();
        Engine.Step();
        // The rounded texts are compared, so a move under about 0.005 on every axis would count as
        // no shake. After 0.5 s the camera is back at zero and the shake flag is off.
        Assert.NotEqual(Vector3.zero.ToString(), eye.localPosition.ToString());
        Engine.Run(0.5f);
        Assert.Equal(Vector3.zero, eye.localPosition);
        Assert.False(Gm.GetComponent<PM_DouDon>().isshakeCamera);
    }

    [Fact]
    public void SponsorAndGroup()
    {
        Home();
        Assert.Contains("[ad] loaded full-screen video", Out.ToString());
        // ZanZhu must show the full-screen video that Home already loaded, and JiaQun must open
        // the group link.
        Host.Tap("ZanZhu");
        Assert.Contains("[ad] showing full-screen video", Out.ToString());
        Host.Tap("JiaQun");
        Assert.Contains("[open] https://jq.qq.com/", Out.ToString());
    }

    [Fact]
    public void Fps()
    {
        Home();
        // After half a second of 60 frames per second the counter reads FPS:60.
        Engine.Run(0.5f);
        Assert.Equal("FPS:60", Text("FPS"));
    }

    [Fact]
    public void OverlayKeptOnTop()
    {
        Home();
        Host.Tap("KaiShi");
        Engine.Step();
        // After the match starts, the last object listed by Engine.All() must carry XSZQ_CS.
        Assert.NotNull(Engine.All().Last().GetComponent<XSZQ_CS>());
    }

    [Fact]
    public void DieTimer()
    {
        Match();
        GameObject piece = Find("Kuai0");
        // Its timer started with the arena, 8 s ago.
        piece.GetComponent<UltimateFracturing.DieTimer>().SecondsToDie = 9;
        Engine.Run(0.9f);
        Assert.False(piece == null);
        Engine.Run(0.2f);
        Assert.True(piece == null);
    }

    /// <summary>
    /// An empty listener is enough, since the test only checks that the call reaches the Java
    /// object.
    /// </summary>
    class Listener : IDislikeInteractionListener { }

    [Fact]
    public void AdDislikeReachesTheAdsJavaObject()
    {
        Home();
        // The wrapped Java object's class name is the one that appears in the logged calls below.
        var dislike = new AdDislike(new AndroidJavaObject("com.bytedance.sdk.openadsdk.TTNativeExpressAd"));
        dislike.ShowDislikeDialog();
        dislike.SetDislikeInteractionCallback(new Listener());
        Assert.Contains("TTNativeExpressAd.showDislikeDialog()", Out.ToString());
        Assert.Contains("TTNativeExpressAd.setDislikeInteractionCallback(ByteDance.Union.DislikeInteractionCallback)", Out.ToString());
    }
}
