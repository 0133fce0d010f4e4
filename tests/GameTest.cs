using System;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Each test drives the game through the console host, on its own PlayerPrefs file.
public abstract class GameTest : IDisposable
{
    static readonly string[][] categories =
    {
        new[] { "engine", "Engines" }, new[] { "camera", "Cameras" }, new[] { "gp", "Gameplay" },
        new[] { "art", "Art" }, new[] { "theme", "Themes" }, new[] { "extra", "Extras" },
    };
    protected readonly string prefsFile = Path.GetTempFileName();
    protected Host host;

    protected GameTest()
    {
        // This must come before DeleteAll. PlayerPrefs reloads when the variable changes, so the
        // clear and every later write go to this test's file.
        Environment.SetEnvironmentVariable("UNITY_PLAYERPREFS", prefsFile);
        PlayerPrefs.DeleteAll();
        host = new Host();
    }

    public void Dispose() => File.Delete(prefsFile);

    protected string Run(params string[] commands) => string.Concat(commands.Select(host.Execute));

    protected string Look() => host.Execute("look");

    // Opens the workshop with these stored values ("key=value"), as a returning player.
    protected void Workshop(params string[] prefs)
    {
        // The tutoDone pair is appended last, so Play always opens the workshop, not the tutorial.
        foreach (string[] pref in prefs.Append("tutoDone=1").Select(p => p.Split('=')))
            PlayerPrefs.SetInt(pref[0], int.Parse(pref[1]));
        Run("click Play");
    }

    protected string Place(string part, int x, int y)
    {
        string category = categories.First(c => part.StartsWith(c[0]))[1];
        return Run($"click {category}", $"click {part}", $"mouse {x} {y}", "left", "click Back");
    }

    // Places the parts side by side and starts the machine.
    protected string Generate(params string[] parts)
    {
        // Puts part i at x = i - 5 on row 0, so no two parts share a cell.
        for (int i = 0; i < parts.Length; i++) Place(parts[i], i - 5, 0);
        return Run("click Start");
    }
}
