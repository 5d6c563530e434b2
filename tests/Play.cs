using System;
using System.IO;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Loads the scenes as the host builds them and runs its typed commands, returning what they print.
/// </summary>
static class Play
{
    static GameObject[] enemies;

    static Play()
    {
        Scenes.Register();
    }

    /// <summary>A fresh start in scene with only the given saved ints; returns what the load printed.</summary>
    public static string Load(string scene, params (string key, int value)[] prefs)
    {
        PlayerPrefs.DeleteAll();
        foreach ((string key, int value) in prefs)
            PlayerPrefs.SetInt(key, value);
        Time.timeScale = 1f;
        Engine.quit = false;
        ZombieAI.handAttack = ZombieAI.bitAttack = MenuZombie.bitAttack = FreeCoins.show = false;
        return Capture(() => Engine.Load(Engine.scenes.FindIndex(s => s.name == scene)));
    }

    public static string Run(params string[] commands)
    {
        return Capture(() => Array.ForEach(commands, c => Program.Run(c)));
    }

    /// <summary>What the code printed; no script may have thrown.</summary>
    public static string Capture(Action code)
    {
        StringWriter output = new StringWriter();
        TextWriter console = Console.Out;
        Console.SetOut(output);
        try { code(); }
        finally { Console.SetOut(console); }
        Assert.DoesNotContain("exception", output.ToString());
        return output.ToString();
    }

    public static string Scene { get { return Engine.scenes[Application.loadedLevel].name; } }

    public static bool Active(string name)
    {
        return GameObject.Find(name) != null;
    }

    public static T Get<T>(string name)
    {
        return GameObject.Find(name).GetComponent<T>();
    }

    /// <summary>GamePlay on level with the spawner gone, so only the zombies a test puts in are there.</summary>
    public static void Quiet(int level)
    {
        LevelSelection.LevelOn = level;
        Load("GamePlay");
        enemies = Get<RandomSpawner>("Spawner").enemies;
        UnityEngine.Object.Destroy(GameObject.Find("Spawner"));
    }

    /// <summary>
    /// In a Quiet level, enemy prefab kind (0 Walker, 1 Runner, 2 Searcher) put in at offset from
    /// the Player and aimed at it as the spawner does.
    /// </summary>
    public static ZombieAI Zombie(int kind, Vector3 offset)
    {
        GameObject player = GameObject.Find("Player");
        GameObject zombie = UnityEngine.Object.Instantiate(enemies[kind], player.transform.position + offset, Quaternion.identity);
        zombie.GetComponent<ZombieAI>().player1 = player.transform;
        return zombie.GetComponent<ZombieAI>();
    }
}
