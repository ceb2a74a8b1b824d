// Stand-in for the Unity engine, not Unity itself: time, yield instructions and the application,
// as the game's scripts use them.
using System;

namespace UnityEngine
{
    /// <summary>
    /// One frame is a fixed 0.02 s of unscaled time; scaled time follows timeScale.
    /// </summary>
    public static class Time
    {
        public static float timeScale { get; set; } = 1f;
        public static float unscaledDeltaTime { get { return 0.02f; } }
        public static float deltaTime { get { return unscaledDeltaTime * timeScale; } }
    }

    [AttributeUsage(AttributeTargets.Field)]
    public class HideInInspector : Attribute
    {
    }

    /// <summary>
    /// Resumes a coroutine once this much scaled time has passed.
    /// </summary>
    public class WaitForSeconds
    {
        internal readonly float seconds;

        public WaitForSeconds(float seconds)
        {
            this.seconds = seconds;
        }
    }

    public class AsyncOperation
    {
        public bool isDone { get; internal set; }
        public float progress { get; internal set; }
    }

    public static class Application
    {
        /// <summary>
        /// The working directory unless a host sets another folder.
        /// </summary>
        public static string persistentDataPath { get; set; } = Environment.CurrentDirectory;

        public static void OpenURL(string url)
        {
            Console.WriteLine("open " + url);
        }

        public static void Quit()
        {
            Engine.quitRequested = true;
        }
    }
}
