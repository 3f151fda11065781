using System;
using System.Collections.Generic;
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

    /// <summary>The battle with no waves of its own, for one enemy at a time.</summary>
    public static Host QuietBattle(string prefs = "", int seed = 1) {
        Host host = Battle(prefs, seed);
        Get<EnemyGroupInsControl>(Name.ENEMY_GROUP_INS_CONT).enabled = false;
        return host;
    }

    /// <summary>An enemy prefab of EnemyCharaManagement copied where a spawn marker would put it.</summary>
    public static GameObject Spawn(string name, float x, float z) {
        GameObject prefab = Get<EnemyCharaManagement>(Name.ENEMY_CHARA_MANA).GetEnemyChara(name);
        return UnityEngine.Object.Instantiate(prefab, new Vector3(x, 0f, z), Quaternion.identity);
    }

    /// <summary>Every enemy on the field takes a fatal blow.</summary>
    public static void KillAll() {
        foreach (GameObject enemy in GameObject.FindGameObjectsWithTag(Tag.ENEMY_TAG)) {
            enemy.GetComponent<EnemyCharaControl>().SetHp(0f);
        }
    }

    /// <summary>Runs frame by frame until the condition holds; false if it does not within the time.</summary>
    public static bool WaitFor(Host host, float seconds, Func<bool> condition) {
        for (float t = 0f; t < seconds; t += Engine.FRAME_TIME) {
            if (condition()) {
                return true;
            }
            host.Wait(Engine.FRAME_TIME);
        }
        return condition();
    }

    /// <summary>Boss group i of EnemyGroupInsControl (goblin, golem, slime, bat, skeleton) brought in as its wave would.</summary>
    public static void BossWave(int i) {
        EnemyGroupInsControl ins = Get<EnemyGroupInsControl>(Name.ENEMY_GROUP_INS_CONT);
        GameObject[] groups = (GameObject[])typeof(EnemyGroupInsControl)
            .GetField("bossEnemyGroupArray", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic).GetValue(ins);
        UnityEngine.Object.Instantiate(groups[i]);
        ins.SetBossExistFlg(true);
    }

    /// <summary>The live enemies with this prefab name.</summary>
    public static List<GameObject> Enemies(string name) {
        List<GameObject> found = new List<GameObject>();
        foreach (GameObject enemy in GameObject.FindGameObjectsWithTag(Tag.ENEMY_TAG)) {
            if (enemy.name == name + Name.CLONE) {
                found.Add(enemy);
            }
        }
        return found;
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
