using System;
using System.IO;
using UnityEngine;
using Xunit;

// The engine stand-in is one static world: the tests take turns.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Starts the game as the start does, with its own PlayerPrefs file and a fixed seed.</summary>
public static class Play {

    public static Host Start(string prefs = "", int seed = 1) {
        string file = Path.Combine(Path.GetTempPath(), "prefs-" + Guid.NewGuid() + ".txt");
        File.WriteAllText(file, prefs);
        Environment.SetEnvironmentVariable("PLAYERPREFS", file);
        Host host = new Host();
        UnityEngine.Random.InitState(seed);
        return host;
    }

    /// <summary>Goes from home to the battle and waits for the table.</summary>
    public static Host Battle(string prefs = "", int seed = 1) {
        Host host = Start(prefs, seed);
        Assert.True(host.Click(Name.MAIN_SCENE_MOVE_BTN));
        host.Wait(0.5f);
        return host;
    }

    public static T Get<T>(string name) {
        return Host.Get(name).GetComponent<T>();
    }

    public static string Prefs() {
        return File.ReadAllText(Environment.GetEnvironmentVariable("PLAYERPREFS"));
    }

    /// <summary>No script threw along the way.</summary>
    public static void NoErrors() {
        Assert.Empty(Engine.errors);
    }
}
