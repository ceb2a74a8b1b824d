/*
 * Keeps one persistent GameManager holding the player's counters, best time, cosmetic choices and
 * settings, and stores them in playerInfo.dat under Application.persistentDataPath. Awake makes
 * the first instance the shared GM that survives scene loads, then reads the file over the
 * defaults. Save and Load copy each field through PlayerData one by one with BinaryFormatter, so a
 * new field must be added to both classes and to both methods. Other scripts change GM fields and
 * call Save right after.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using System;

using System.Runtime.Serialization;
using System.Runtime.Serialization.Formatters.Binary;
using System.IO;
public class GameManager : MonoBehaviour {
    /// <summary>
    /// Shared instance that other scripts read as GameManager.GM; it is set in Awake, so it is null
    /// for anything that reads it before this object wakes.
    /// </summary>
    public static GameManager GM;
    public int WinsSingle;
    public int LossesSingle;
    public int WinsRowSingle;
    
    public int WinsLocal;
    public int LossesLocal;
    public int WinsRowLocal;

    public int WinsOnline;
    public int LossesOnline;
    public int WinsRowOnline;

    public int TimesGameStarted;
    public int TimesSingle;
    public int TimesLocal;
    public int TimesOnline;

    /// <summary>
    /// Best winning time in seconds; lower is better, and 0 means no win has been recorded.
    /// </summary>
    public float BestScore;
    
    /// <summary>
    /// Selection flags for the five arrow choices; PlayerModel and PlayerWinModel show the first
    /// one set, in order 1 to 5.
    /// </summary>
    public bool Arrow1;
    public bool Arrow2;
    public bool Arrow3;
    public bool Arrow4;
    public bool Arrow5;
    
    public bool Background1;
    public bool Background2;
    public bool Background3;
    public bool Background4;
    public bool Background5;

    /// <summary>
    /// Unlock flags are separate from the selection flags above; Awake forces Arrow1Unlocked and
    /// Background1Unlocked to true after every load.
    /// </summary>
    public bool Arrow1Unlocked;
    public bool Arrow2Unlocked;
    public bool Arrow3Unlocked;
    public bool Arrow4Unlocked;
    public bool Arrow5Unlocked;

    public bool Background1Unlocked;
    public bool Background2Unlocked;
    public bool Background3Unlocked;
    public bool Background4Unlocked;
    public bool Background5Unlocked;

    /// <summary>
    /// These defaults stand until Load replaces them from a readable file.
    /// </summary>
    public bool Music = true;
    public bool Sound = true;
    public bool Ads = true;
    public bool Rated;
    public string Name;
    public int Avatar;
    public DateTime Last;
    /// <summary>
    /// GameWin waits at least five minutes after this time before prompting for a rating again.
    /// </summary>
    public DateTime LastRated;

    /// <summary>
    /// MakeSingleton runs first; the two unlocks come after Load, so a saved false never locks the
    /// first arrow or background.
    /// </summary>
    private void Awake () {
        MakeSingleton();
        Load();
        Arrow1Unlocked = true;
        Background1Unlocked = true;
    }
    /// <summary>
    /// A second GameManager, such as the one in a reloaded scene, destroys its own object, leaving
    /// the first instance and its data in place; DontDestroyOnLoad keeps the first across scene
    /// changes.
    /// </summary>
    void MakeSingleton()
    {
        if (GM != null)
        {
            Destroy(gameObject);
        }
        else
        {
            GM = this;
            DontDestroyOnLoad(gameObject);
        }
    }
    /// <summary>
    /// Limits what the formatter may create from the file to PlayerData and DateTime, matched by
    /// full type name with the assembly name ignored.
    /// </summary>
    sealed class PlayerDataBinder : SerializationBinder
    {
        public override Type BindToType(string assemblyName, string typeName)
        {
            if (typeName == typeof(PlayerData).FullName)
            {
                return typeof(PlayerData);
            }
            if (typeName == typeof(DateTime).FullName)
            {
                return typeof(DateTime);
            }
            // Any other type name aborts deserialization; Load catches this exception and keeps
            // the current field values.
            throw new SerializationException("Unexpected type in save file: " + typeName);
        }
    }
    /// <summary>
    /// Builds a fresh PlayerData from the current fields and writes it as the whole file.
    /// </summary>
    public void Save()
    {
        BinaryFormatter formatter = new BinaryFormatter();
        // File.Create truncates an existing file, so each save replaces the previous one entirely.
        FileStream file = File.Create(Application.persistentDataPath + "/playerInfo.dat");

        var pdata = new PlayerData();
        pdata.BestScore = BestScore;
        pdata.WinsSingle = WinsSingle;
        pdata.LossesSingle = LossesSingle;
        pdata.WinsRowSingle = WinsRowSingle;

        pdata.WinsLocal = WinsLocal;
        pdata.LossesLocal = LossesLocal;
        pdata.WinsRowLocal = WinsRowLocal;

        pdata.WinsOnline = WinsOnline;
        pdata.LossesOnline = LossesOnline;
        pdata.WinsRowOnline = WinsRowOnline;

        pdata.TimesGameStarted = TimesGameStarted;
        pdata.TimesSingle = TimesSingle;
        pdata.TimesLocal = TimesLocal;
        pdata.TimesOnline = TimesOnline;

        pdata.Arrow1 = Arrow1;
        pdata.Arrow2 = Arrow2;
        pdata.Arrow3 = Arrow3;
        pdata.Arrow4 = Arrow4;
        pdata.Arrow5 = Arrow5;

        pdata.Background1 = Background1;
        pdata.Background2 = Background2;
        pdata.Background3 = Background3;
        pdata.Background4 = Background4;
        pdata.Background5 = Background5;

        pdata.Arrow1Unlocked = Arrow1Unlocked;
        pdata.Arrow2Unlocked = Arrow2Unlocked;
        pdata.Arrow3Unlocked = Arrow3Unlocked;
        pdata.Arrow4Unlocked = Arrow4Unlocked;
        pdata.Arrow5Unlocked = Arrow5Unlocked;

        pdata.Background1Unlocked = Background1Unlocked;
        pdata.Background2Unlocked = Background2Unlocked;
        pdata.Background3Unlocked = Background3Unlocked;
        pdata.Background4Unlocked = Background4Unlocked;
        pdata.Background5Unlocked = Background5Unlocked;

        pdata.Ads = Ads;
        pdata.Music = Music;
        pdata.Sound = Sound;
        pdata.Rated = Rated;
        pdata.Last = Last;
        pdata.LastRated = LastRated;
        pdata.Name = Name;
        pdata.Avatar = Avatar;

        formatter.Serialize(file, pdata);
        file.Close();
    }
    public void Load()
    {
        // If there is no save file, or it can't be read, all fields keep their defaults: Music,
        // Sound and Ads are true and everything else is zero or false.
        if (File.Exists(Application.persistentDataPath + "/playerInfo.dat"))
        {
            BinaryFormatter formatter = new BinaryFormatter();
            formatter.Binder = new PlayerDataBinder();
            FileStream file = File.Open(Application.persistentDataPath + "/playerInfo.dat", FileMode.Open);
            PlayerData pdata;
            // Only SerializationException is caught; other read errors leave this method through
            // the exception.
            try
            {
                pdata = (PlayerData)formatter.Deserialize(file);
            }
            catch (SerializationException)
            {
                // The finally block still closes the file on this early return, and no field has
                // been assigned yet, so a bad file changes nothing.
                return;
            }
            finally
            {
                file.Close();
            }
            // Fields are copied only after a complete read, so values from one file are never
            // mixed with older ones.
            BestScore = pdata.BestScore;
            WinsSingle = pdata.WinsSingle;
            LossesSingle = pdata.LossesSingle;
            WinsRowSingle = pdata.WinsRowSingle;

            WinsLocal = pdata.WinsLocal;
            LossesLocal = pdata.LossesLocal;
            WinsRowLocal = pdata.WinsRowLocal;

            WinsOnline = pdata.WinsOnline;
            LossesOnline = pdata.LossesOnline;
            WinsRowOnline = pdata.WinsRowOnline;

            TimesGameStarted = pdata.TimesGameStarted;
            TimesSingle = pdata.TimesSingle;
            TimesLocal = pdata.TimesLocal;
            TimesOnline = pdata.TimesOnline;

            Arrow1 = pdata.Arrow1;
            Arrow2 = pdata.Arrow2;
            Arrow3 = pdata.Arrow3;
            Arrow4 = pdata.Arrow4;
            Arrow5 = pdata.Arrow5;

            Background1 = pdata.Background1;
            Background2 = pdata.Background2;
            Background3 = pdata.Background3;
            Background4 = pdata.Background4;
            Background5 = pdata.Background5;

            Arrow1Unlocked = pdata.Arrow1Unlocked;
            Arrow2Unlocked = pdata.Arrow2Unlocked;
            Arrow3Unlocked = pdata.Arrow3Unlocked;
            Arrow4Unlocked = pdata.Arrow4Unlocked;
            Arrow5Unlocked = pdata.Arrow5Unlocked;

            Background1Unlocked = pdata.Background1Unlocked;
            Background2Unlocked = pdata.Background2Unlocked;
            Background3Unlocked = pdata.Background3Unlocked;
            Background4Unlocked = pdata.Background4Unlocked;
            Background5Unlocked = pdata.Background5Unlocked;

            Ads = pdata.Ads;
            Music = pdata.Music;
            Sound = pdata.Sound;
            Rated = pdata.Rated;
            Last = pdata.Last;
            LastRated = pdata.LastRated;
            Name = pdata.Name;
            Avatar = pdata.Avatar;
        }
    }
}
/// <summary>
/// Mirror of GameManager's stored fields; [Serializable] is what lets BinaryFormatter write it, and
/// its field names are the member names the file stores.
/// </summary>
[Serializable]
internal class PlayerData
{
    public int WinsSingle;
    public int LossesSingle;
    public int WinsRowSingle;

    public int WinsLocal;
    public int LossesLocal;
    public int WinsRowLocal;

    public int WinsOnline;
    public int LossesOnline;
    public int WinsRowOnline;

    public int TimesGameStarted;
    public int TimesSingle;
    public int TimesLocal;
    public int TimesOnline;

    public float BestScore;

    public bool Arrow1;
    public bool Arrow2;
    public bool Arrow3;
    public bool Arrow4;
    public bool Arrow5;

    public bool Background1;
    public bool Background2;
    public bool Background3;
    public bool Background4;
    public bool Background5;

    public bool Arrow1Unlocked;
    public bool Arrow2Unlocked;
    public bool Arrow3Unlocked;
    public bool Arrow4Unlocked;
    public bool Arrow5Unlocked;

    public bool Background1Unlocked;
    public bool Background2Unlocked;
    public bool Background3Unlocked;
    public bool Background4Unlocked;
    public bool Background5Unlocked;

    /// <summary>
    /// BinaryFormatter fills an object without running its constructor, so these initializers take
    /// effect only for a PlayerData built by Save, which overwrites them anyway.
    /// </summary>
    public bool Music = true;
    public bool Sound = true;
    public bool Ads = true;
    public bool Rated;
    public string Name;
    public int Avatar;
    public DateTime Last;
    public DateTime LastRated;
}
