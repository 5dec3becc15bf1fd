using System;
using System.Globalization;
using System.Text;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

/// <summary>
/// The engine's part of the player: starts the home scene, runs the frames and turns typed
/// commands into taps and touches.
/// </summary>
public static class Host
{
    public const string Usage = "commands: tap NAME | touch X Y | lift | wait SECONDS | show | quit";

    /// <summary>Builds scene 0 and runs a few frames, so that scene 1 stands beside it.</summary>
    public static void Start()
    {
        Scenes.Register();
        Engine.Start(0);
        Engine.Run(0.1f);
    }

    /// <summary>Runs one command; false on quit.</summary>
    public static bool Command(string line)
    {
        string[] w = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
        switch (w.Length == 0 ? "" : w[0])
        {
            case "tap": Tap(w[1]); break;
            case "touch": Input.Press(new Vector2(Number(w[1]), Number(w[2]))); Engine.Step(); break;
            case "lift": Input.Lift(); Engine.Step(); break;
            case "wait": Engine.Run(Number(w[1])); break;
            case "show": Console.Write(Show()); break;
            case "quit": return false;
            case "": break;
            default: Console.WriteLine(Usage); break;
        }
        return true;
    }

    static float Number(string s) => float.Parse(s, CultureInfo.InvariantCulture);

    /// <summary>An active, interactable button: made the selected object, then clicked.</summary>
    public static void Tap(string name)
    {
        Button b = GameObject.Find(name)?.GetComponent<Button>();
        if (b == null || !b.interactable)
        {
            Console.WriteLine("no button to tap: " + name);
            return;
        }
        EventSystem.current.currentSelectedGameObject = b.gameObject;
        try { b.onClick.Invoke(); }
        catch (Exception e) { Debug.LogException(e); }
        Engine.Step();
    }

    /// <summary>The screen as text: each active Text and Image, and where the player stands.</summary>
    public static string Show()
    {
        var s = new StringBuilder();
        foreach (GameObject go in Engine.All())
        {
            if (!go.activeInHierarchy) continue;
            if (go.GetComponent<Text>() is Text t && t.enabled) s.AppendLine($"text  {go.name}: {t.text}");
            if (go.GetComponent<Image>() is Image i && i.enabled)
            {
                Button b = go.GetComponent<Button>();
                s.AppendLine($"image {go.name}: {i.sprite?.name ?? "-"} {i.color} fill {i.fillAmount}" + (b == null ? "" : b.interactable ? " [button]" : " [button, off]"));
            }
        }
        if (WuTIManager.wuTIManager != null) s.AppendLine("player at " + WuTIManager.wuTIManager.WanJia[0].transform.position);
        return s.ToString();
    }
}
