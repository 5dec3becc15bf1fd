using System;
using System.IO;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Starts the program as the host does, with its own save folder, and plays it on.</summary>
static class Play
{
    public static StringWriter Out;
    public static GameManager Gm => GameManager.gameManager;
    public static WuTIManager Wm => WuTIManager.wuTIManager;

    /// <summary>Home screen; a save, when given, is in place before the start.</summary>
    public static void Home(string save = null, int screenWidth = 1080)
    {
        Application.persistentDataPath = Directory.CreateTempSubdirectory().FullName;
        if (save != null) File.WriteAllText(SavePath, save);
        Screen.width = screenWidth;
        Out = new StringWriter();
        Console.SetOut(Out);
        Host.Start();
    }

    public static string SavePath => Application.persistentDataPath + "/gamesave.save";

    /// <summary>Home, tap start, and wait until the match is under way.</summary>
    public static void Match(string save = null, int screenWidth = 1080)
    {
        Home(save, screenWidth);
        Host.Tap("KaiShi");
        Engine.Run(8);
    }

    /// <summary>The player is the last one standing, as the fight would leave it; on to the results page.</summary>
    public static void Win(double roundCoins = 0, double coins = 0)
    {
        Match();
        Wm.BGJinBiShu = roundCoins;
        Gm.ZGJinBiShu = coins;
        Wm.ShenYuShu = 1;
        Engine.Run(3.7f);
    }

    /// <summary>The player is out, as the fight would leave it, and the results page opens.</summary>
    public static void Lose(double coins = 0)
    {
        Match();
        Gm.ZGJinBiShu = coins;
        Wm.WanJia[0].GetComponent<ShuXin>().ShiWan = true;
        Gm.YXJS = true;
        Wm.FuJiaYM.SetActive(true);
        Engine.Step();
    }

    /// <summary>Any object by name, active or not.</summary>
    public static GameObject Find(string name) => Engine.All().Find(g => g.name == name);
    public static string Text(string name) => Find(name).GetComponent<Text>().text;
    public static Image Image(string name) => Find(name).GetComponent<Image>();

    public static int Count(string printed) => Out.ToString().Split(printed).Length - 1;
    public static void Near(Vector3 expected, Vector3 actual) => Assert.True((expected - actual).magnitude < 1E-4f, $"{expected} != {actual}");
    public static Vector3 Forward(Transform t) => t.rotation * new Vector3(0, 0, 1);

    public static void SameColour(Vector4 palette, Color c) => Assert.Equal((palette.x / 255f, palette.y / 255f, palette.z / 255f, palette.w / 255f), (c.r, c.g, c.b, c.a));
}
