using System.Linq;
using UnityEngine;
using Xunit;

// The world is static: tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Opens the example's scenes and types the example's commands, as a player would.
/// </summary>
static class Play
{
    public static void Open(bool demo = false)
    {
        MainGame.ResetGame();
        MainGame.IsPaused = false;
        MainGame.GameMode = GameMode.Fuscannon;
        Scenes.Open(demo);
        Host.RunFrame();
    }

    /// <summary>
    /// Runs each command and returns the lines the example prints for them.
    /// </summary>
    public static string Type(params string[] commands)
    {
        return string.Join("\n", commands.Select(c => Program.Run(c.Split(' '))));
    }

    /// <summary>
    /// A path of names: an object, then its children.
    /// </summary>
    public static Transform Part(string path)
    {
        var names = path.Split('/');
        return names.Skip(1).Aggregate(Host.Find(names[0]).transform, (t, name) => t.FindChild(name));
    }

    public static T Get<T>(string path)
    {
        return Part(path).GetComponent<T>();
    }

    /// <summary>
    /// Through the menus into Fuscannon, with no random power-up in the way.
    /// </summary>
    public static void Fuscannon()
    {
        Open();
        Type("Return", "wait 1", "Return", "wait 1", "Return", "wait 1", "Return", "wait 6");
        var powerUps = Get<PowerUps>("PowerUps");
        powerUps.ChanceOfPowerUpAppearing = 0;
        foreach (Transform spawned in powerUps.transform)
        {
            Object.Destroy(spawned.gameObject);
        }
        powerUps.IsPowerUpOnScreen = false;
        Type("wait 0.1");
    }

    public static void DuckLeague()
    {
        Open();
        Type("Return", "wait 1", "RightArrow", "Return", "wait 1", "Return", "wait 1", "Return", "wait 6");
    }

    /// <summary>
    /// Places a power-up (0 big duck, 1 rapid fire, 2 triple keeper) as PowerUps does.
    /// </summary>
    public static GameObject PowerUp(int index, float x, float z)
    {
        var powerUps = Get<PowerUps>("PowerUps");
        var powerUp = Object.Instantiate(powerUps.PossiblePowerUps[index], new Vector3(x, 0.5f, z), Quaternion.identity);
        powerUp.transform.parent = powerUps.transform;
        powerUps.IsPowerUpOnScreen = true;
        return powerUp;
    }

    /// <summary>
    /// Player one's first ball cannon shoots a power-up placed in front of it; returns the lines printed.
    /// </summary>
    public static string Hit(int index)
    {
        PowerUp(index, -10f, -5f);
        return Type("RightControl", "wait 0.5");
    }

    public static GameObject TheDuck
    {
        get { return Host.Find("Duck"); }
    }
}
