using System;
using System.Globalization;
using System.IO;
using System.Reflection;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

/// <summary>
/// The start: does the engine's part. It loads a scene (Main when none is given), then reads
/// commands from standard input, one a line, until the input ends or the game quits.
/// </summary>
public static class Program
{
    public static void Main(string[] args)
    {
        Scenes.Register();
        SceneManager.LoadScene(args.Length > 0 ? args[0] : "Main");
        Run(Console.In);
    }

    /// <summary>
    /// A line that fails is reported and the run goes on.
    /// </summary>
    public static void Run(TextReader input)
    {
        string line;
        while (!Engine.quitRequested && (line = input.ReadLine()) != null)
        {
            try
            {
                Command(line);
            }
            catch (Exception e)
            {
                Console.WriteLine(line + ": " + e.Message);
            }
        }
    }

    /// <summary>
    /// Type.Method presses a button; wait S runs S seconds of frames; touch A B sends B's collider
    /// into A's trigger; load Scene loads a scene; screen prints what the screen shows.
    /// </summary>
    public static void Command(string line)
    {
        string[] words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
        if (words.Length == 0)
        {
            return;
        }
        if (words.Length == 2 && words[0] == "wait")
        {
            float seconds = float.Parse(words[1], CultureInfo.InvariantCulture);
            for (int frames = (int)Math.Round(seconds / Time.unscaledDeltaTime); frames > 0; frames--)
            {
                Engine.Frame();
            }
        }
        else if (words.Length == 3 && words[0] == "touch")
        {
            Named(words[1]).SendMessage("OnTriggerEnter2D", Named(words[2]).GetComponent<Collider2D>());
        }
        else if (words.Length == 2 && words[0] == "load")
        {
            SceneManager.LoadScene(words[1]);
        }
        else if (words.Length == 1 && words[0] == "screen")
        {
            Screen();
        }
        else if (words.Length == 1 && words[0].Split('.') is [string typeName, string methodName])
        {
            Type type = typeof(GameManager).Assembly.GetType(typeName);
            Component target = type == null ? null : Scenes.Find(type);
            if (target == null)
            {
                throw new ArgumentException("no " + typeName + " in the scene");
            }
            MethodInfo method = type.GetMethod(methodName, Type.EmptyTypes) ?? throw new ArgumentException("no button " + methodName);
            method.Invoke(target, BindingFlags.DoNotWrapExceptions, null, null, null);
        }
        else
        {
            throw new ArgumentException("can't read this line");
        }
    }

    static GameObject Named(string name)
    {
        foreach (GameObject gameObject in Engine.Objects)
        {
            if (gameObject.name == name)
            {
                return gameObject;
            }
        }
        throw new ArgumentException("no object " + name + " in the scene");
    }

    /// <summary>
    /// The scene's name, then each object active in the hierarchy with its text, its image, a cart's z,
    /// the camera's position, a sound that plays and the music volume that a script set on the mixer.
    /// </summary>
    static void Screen()
    {
        Console.WriteLine("scene " + SceneManager.GetActiveScene().name);
        foreach (GameObject gameObject in Engine.Objects)
        {
            if (!gameObject.activeInHierarchy)
            {
                continue;
            }
            string line = "  " + gameObject.name;
            for (Transform parent = gameObject.transform.parent; parent != null; parent = parent.parent)
            {
                line = "  " + parent.gameObject.name + "/" + line.TrimStart();
            }
            Text text = gameObject.GetComponent<Text>();
            if (text != null)
            {
                line += " \"" + text.text + "\"";
            }
            Image image = gameObject.GetComponent<Image>();
            if (image != null)
            {
                line += " sprite " + (image.sprite == null ? "none" : image.sprite.name) + " fill " + image.fillAmount.ToString("0.##", CultureInfo.InvariantCulture);
            }
            if (gameObject.GetComponent<Rigidbody>() != null)
            {
                line += " z " + gameObject.transform.position.z.ToString("0.0", CultureInfo.InvariantCulture);
            }
            if (gameObject.GetComponent<CameraMovement>() != null || gameObject.GetComponent<LocalCamera>() != null)
            {
                Vector3 position = gameObject.transform.position;
                line += " at " + string.Join(" ", Array.ConvertAll(new[] { position.x, position.y, position.z }, axis => axis.ToString("0.00", CultureInfo.InvariantCulture)));
            }
            AudioSource audio = gameObject.GetComponent<AudioSource>();
            if (audio != null && audio.isPlaying)
            {
                line += " playing";
            }
            SoundManager sound = gameObject.GetComponent<SoundManager>();
            if (sound != null && sound.MasterMixer.GetFloat("MusicVolume", out float musicVolume))
            {
                line += " music " + musicVolume.ToString("0.##", CultureInfo.InvariantCulture);
            }
            Console.WriteLine(line);
        }
    }
}
