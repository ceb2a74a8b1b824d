using System;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Each test starts from an empty engine, with saves in a temporary folder, and drives the game
/// through the host's commands as the start does.
/// </summary>
public abstract class GameTest : IDisposable
{
    static bool registered;
    readonly string folder = Directory.CreateTempSubdirectory().FullName;
    readonly TextWriter output = Console.Out;
    protected readonly StringWriter console = new StringWriter();

    protected GameTest()
    {
        if (!registered)
        {
            Scenes.Register();
            registered = true;
        }
        foreach (GameObject gameObject in Engine.Objects.ToArray())
        {
            UnityEngine.Object.Destroy(gameObject);
        }
        GameManager.GM = null;
        Time.timeScale = 1f;
        Engine.quitRequested = false;
        Application.persistentDataPath = folder;
        Console.SetOut(console);
    }

    public void Dispose()
    {
        Console.SetOut(output);
        Directory.Delete(folder, true);
    }

    protected static void Do(params string[] commands)
    {
        foreach (string command in commands)
        {
            Program.Command(command);
        }
    }

    /// <summary>
    /// Runs frames until the condition holds, for at most the given seconds of game time.
    /// </summary>
    protected static void WaitFor(Func<bool> condition, float seconds, params string[] eachStep)
    {
        for (float waited = 0f; !condition() && waited < seconds; waited += 0.2f)
        {
            Do(eachStep);
            Do("wait 0.2");
        }
        Assert.True(condition());
    }

    protected static T Find<T>() where T : Component
    {
        return (T)Scenes.Find(typeof(T));
    }

    protected static T Field<T>(object script, string name)
    {
        return (T)script.GetType().GetField(name).GetValue(script);
    }

    /// <summary>
    /// What playerInfo.dat holds, read by a fresh GameManager.
    /// </summary>
    protected static GameManager Saved()
    {
        GameManager saved = new GameObject("Saved").AddComponent<GameManager>();
        UnityEngine.Object.Destroy(saved.gameObject);
        saved.Load();
        return saved;
    }

    /// <summary>
    /// Writes a save file, as earlier runs of the game would have.
    /// </summary>
    protected static void Seed(Action<GameManager> progress)
    {
        GameManager seed = new GameObject("Seed").AddComponent<GameManager>();
        UnityEngine.Object.Destroy(seed.gameObject);
        progress(seed);
        seed.Save();
    }
}
