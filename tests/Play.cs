using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Builds a fresh level with the example's own builders and drives it as the host does.</summary>
public static class Play
{
    public static void Level(int level)
    {
        Levels.Register();
        Host.Reset();
        Host.Load(level);
    }

    public static void Do(params string[] commands)
    {
        foreach (string command in commands) Program.Run(command);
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
