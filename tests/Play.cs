using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Builds a fresh level with the example's own builders and drives it as the host does.</summary>
public static class Play
{
    /// <summary>A fresh world that loads the level over saved prefs given as "key=value".</summary>
    public static void Level(int level, params string[] prefs)
    {
        Levels.Register();
        Host.Reset();
        foreach (string pref in prefs)
        {
            string[] pair = pref.Split('=');
            int number;
            if (int.TryParse(pair[1], out number)) PlayerPrefs.SetInt(pair[0], number);
            else PlayerPrefs.SetString(pair[0], pair[1]);
        }
        Host.Load(level);
    }

    /// <summary>Level 2 with touch control already chosen, and a run started from the menu.</summary>
    public static void Run(params string[] prefs)
    {
        Level(2, System.Linq.Enumerable.ToArray(System.Linq.Enumerable.Append(prefs, "control_CunChu_Num=1")));
        Do("wait 0.1", "click UI/Menu/Begin", "wait 0.5");
    }

    /// <summary>A copy of the prefab placed so that its trigger child sits on the runner.</summary>
    public static GameObject AtRunner(GameObject prefab)
    {
        Vector3 at = GameObject.FindWithTag("PlayerRun").transform.position - new Vector3(0, Levels.TubeRadius, 0);
        return RunPoolingSystem.Instance.PutInsObjIntoPool(prefab, at, Quaternion.identity);
    }

    /// <summary>A ring of the current world on the runner, taken back to the pool once it has hit.</summary>
    public static void Ring()
    {
        GameObject ring = AtRunner(RunPoolingSystem.Instance.inObjsShuZu[ShijiDate.instance.shijieNow].insObjs[0]);
        Do("wait 0.1");
        RunPoolingSystem.Instance.RemoveInsObjOutofPool(ring);
    }

    /// <summary>Level 2 over the given prefs, with a panel opened from the menu's button.</summary>
    public static void Open(string menuButton, params string[] prefs)
    {
        Level(2, prefs);
        Do("wait 0.1", "click UI/Menu/" + menuButton, "wait 0.5");
    }

    public static void Do(params string[] commands)
    {
        foreach (string command in commands) Program.Run(command);
    }

    /// <summary>What the commands print.</summary>
    public static string Printed(params string[] commands)
    {
        System.IO.TextWriter console = System.Console.Out;
        var printed = new System.IO.StringWriter();
        System.Console.SetOut(printed);
        Do(commands);
        System.Console.SetOut(console);
        return printed.ToString();
    }

    public static string Text(string path)
    {
        return Program.Find(path).GetComponent<UILabel>().text;
    }

    public static bool Shown(string path)
    {
        GameObject go = Program.Find(path);
        return go != null && go.active;
    }
}
