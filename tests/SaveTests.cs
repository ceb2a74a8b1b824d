/*
 * Checks the save file. Every public field that GameManager declares survives Save and Load, a
 * missing file leaves the defaults, and an unreadable or foreign file does not replace progress.
 */
using System;
using System.IO;
using System.Reflection;
using System.Runtime.Serialization.Formatters.Binary;
using UnityEngine;
using Xunit;

public class SaveTests : GameTest
{
    [Serializable]
    class Intruder
    {
    }

    [Fact]
    public void LoadReadsBackEveryFieldThatSaveWrote()
    {
        FieldInfo[] fields = typeof(GameManager).GetFields(BindingFlags.Public | BindingFlags.Instance | BindingFlags.DeclaredOnly);
        GameManager saved = new GameObject("Saved").AddComponent<GameManager>();
        for (int i = 0; i < fields.Length; i++)
        {
            FieldInfo field = fields[i];
            // Each field gets a value tied to its index, and bools are flipped from their current
            // value, so a field that is read back into the wrong place or not at all fails.
            object value = field.FieldType == typeof(int) ? i
                : field.FieldType == typeof(float) ? i + 0.5f
                : field.FieldType == typeof(bool) ? !(bool)field.GetValue(saved)
                : field.FieldType == typeof(string) ? "Name" + i
                : (object)new DateTime(2026, 1, 2, 3, 4, 5).AddDays(i);
            field.SetValue(saved, value);
        }
        saved.Save();

        GameManager loaded = Saved();
        foreach (FieldInfo field in fields)
        {
            // The field name is the failure message, and the static Equals compares the boxed
            // values.
            Assert.True(Equals(field.GetValue(saved), field.GetValue(loaded)), field.Name);
        }
    }

    [Fact]
    public void WithoutASaveFileTheGameStartsFromTheDefaults()
    {
        Do("load Main", "wait 0.02");
        GameManager progress = GameManager.GM;
        Assert.True(progress.Music && progress.Sound && progress.Ads);
        Assert.True(progress.Arrow1Unlocked && progress.Background1Unlocked && !progress.Arrow2Unlocked);
        Assert.Equal((0, 0, 0, 0f), (progress.WinsSingle, progress.TimesGameStarted, progress.Avatar, progress.BestScore));
    }

    [Fact]
    public void ASaveFileThatCantBeReadLeavesTheDefaultsAndIsWrittenAgain()
    {
        string path = Application.persistentDataPath + "/playerInfo.dat";
        Seed(progress => progress.WinsSingle = 3);
        // Keeping only the first 100 bytes leaves a file that cannot be read, so the defaults stay
        // and WinsSingle stays 0.
        File.WriteAllBytes(path, File.ReadAllBytes(path)[..100]);
        Do("load Main", "wait 0.02");
        Assert.True(GameManager.GM.Arrow1Unlocked && GameManager.GM.Background1Unlocked && GameManager.GM.Music);
        Assert.Equal(0, GameManager.GM.WinsSingle);
        GameManager.GM.Save();
        Assert.True(Saved().Arrow1Unlocked);

        using (FileStream file = File.Create(path))
        {
            // A well-formed file holding another type is not taken as progress, so the fresh
            // GameManager keeps Arrow1Unlocked false.
            new BinaryFormatter().Serialize(file, new Intruder());
        }
        Assert.False(Saved().Arrow1Unlocked);
    }
}
