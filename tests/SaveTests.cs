using System;
using System.IO;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class SaveTests : IDisposable
{
    readonly string folder = Directory.CreateTempSubdirectory().FullName;

    public SaveTests()
    {
        Application.persistentDataPath = folder;
    }

    public void Dispose()
    {
        Directory.Delete(folder, true);
    }

    [Fact]
    public void LoadReadsBackWhatSaveWrote()
    {
        GameManager saved = new GameObject("GameManager").AddComponent<GameManager>();
        saved.WinsSingle = 4;
        saved.TimesLocal = 7;
        saved.BestScore = 42.5f;
        saved.Arrow3 = true;
        saved.Background2Unlocked = true;
        saved.Avatar = 6;
        saved.LastRated = new DateTime(2026, 1, 2, 3, 4, 5);
        saved.Save();

        GameManager loaded = new GameObject("GameManager").AddComponent<GameManager>();
        loaded.Load();

        Assert.Equal((4, 7, 42.5f, true, true, 6), (loaded.WinsSingle, loaded.TimesLocal, loaded.BestScore, loaded.Arrow3, loaded.Background2Unlocked, loaded.Avatar));
        Assert.Equal(saved.LastRated, loaded.LastRated);
    }
}
