using System;
using System.Globalization;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Does the engine's part: builds the menu scene (or, with "demo", the wave demo), then reads one
/// command a line and prints what a player would see after each.
/// </summary>
public static class Program
{
    public static void Main(string[] args)
    {
        Scenes.Open(args.Contains("demo"));
        Host.RunFrame();
        Console.WriteLine(Status());

        string line;
        while ((line = Console.ReadLine()) != null)
        {
            if (line.Trim().Length > 0)
            {
                Console.WriteLine(Run(line.Trim().Split(' ', StringSplitOptions.RemoveEmptyEntries)));
            }
        }
    }

    /// <summary>
    /// KEYNAME, hold KEYNAME SECONDS, button NAME, axis NAME VALUE SECONDS, wait SECONDS or show NAME.
    /// </summary>
    public static string Run(string[] words)
    {
        KeyCode key;
        switch (words[0])
        {
            case "hold":
                if (!Enum.TryParse(words[1], out key))
                {
                    return "unknown key: " + words[1];
                }
                Press(Host.SetKey, key, Number(words[2]));
                break;
            case "button":
                Press(Host.SetButton, words[1], 0f);
                break;
            case "axis":
                Host.SetAxis(words[1], Number(words[2]));
                Host.Run(Number(words[3]));
                Host.SetAxis(words[1], 0f);
                break;
            case "wait":
                Host.Run(Number(words[1]));
                break;
            case "show":
                return Show(string.Join(" ", words.Skip(1)));
            default:
                if (!Enum.TryParse(words[0], out key))
                {
                    return "unknown command: " + string.Join(" ", words);
                }
                Press(Host.SetKey, key, 0f);
                break;
        }
        return Status();
    }

    // Down for the given time (one frame at least), then up for one frame.
    static void Press<T>(Action<T, bool> set, T what, float seconds)
    {
        set(what, true);
        Host.RunFrame();
        Host.Run(seconds - 1f / 60f);
        set(what, false);
        Host.RunFrame();
    }

    static float Number(string text)
    {
        return float.Parse(text, CultureInfo.InvariantCulture);
    }

    /// <summary>
    /// Game time, active screens, loaded arenas, both scores and the sounds played since the last line.
    /// </summary>
    public static string Status()
    {
        var screens = UnityEngine.Object.FindObjectsOfType<ScreenBase>().Select(s => s.name);
        var arenas = Host.LoadedScenes.Where(s => s != Scenes.MenuScene && s != Scenes.DemoScene);
        return string.Format(CultureInfo.InvariantCulture, "t={0:F2}s screens=[{1}] arenas=[{2}] score={3}-{4} sounds=[{5}]",
            Time.time, string.Join(", ", screens), string.Join(", ", arenas), MainGame.Player1Score, MainGame.Player2Score,
            string.Join(", ", Host.TakeSounds()));
    }

    // Every object of that name, one line each.
    static string Show(string name)
    {
        var found = Host.FindAll(name).Select(target =>
        {
            var text = target.GetComponent<Text>();
            var image = target.GetComponent<Image>();
            return string.Format("{0}: {1}, position {2}, rotation {3}, scale {4}{5}{6}", name,
                target.activeInHierarchy ? "active" : "inactive", target.transform.position, target.transform.eulerAngles,
                target.transform.localScale, text != null ? ", text \"" + text.text + "\"" : string.Empty,
                image != null && image.sprite != null ? ", sprite " + image.sprite.name : string.Empty);
        });
        return found.Any() ? string.Join("\n", found) : "no object named " + name;
    }
}
