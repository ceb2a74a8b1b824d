// Stand-in for the Unity engine's player loop, not Unity itself: a host registers the scenes and
// calls Frame to run one frame of the game.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public static class Engine
    {
        class Coroutine
        {
            public MonoBehaviour owner;
            public IEnumerator body;
            public int frame;
            public float waited;
        }

        internal static readonly List<GameObject> objects = new List<GameObject>();
        internal static readonly List<(string name, Action build)> scenes = new List<(string name, Action build)>();
        internal static int activeScene;
        internal static AsyncOperation pendingLoad;
        internal static int pendingScene;
        static readonly List<Coroutine> coroutines = new List<Coroutine>();
        static readonly Dictionary<(Type, string), MethodInfo> methods = new Dictionary<(Type, string), MethodInfo>();
        static int frame;

        /// <summary>
        /// Set by Application.Quit: the host stops.
        /// </summary>
        public static bool quitRequested;

        /// <summary>
        /// Every object of the scene and those kept from earlier scenes, active or not.
        /// </summary>
        public static IReadOnlyList<GameObject> Objects { get { return objects; } }

        public static void AddScene(string name, Action build)
        {
            scenes.Add((name, build));
        }

        /// <summary>
        /// Destroys every object but those given to DontDestroyOnLoad, then builds the scene.
        /// </summary>
        internal static void Load(int index)
        {
            Action build = scenes[index].build;
            foreach (GameObject gameObject in objects.ToArray())
            {
                if (!gameObject.kept && gameObject.transform.parent == null)
                {
                    Object.Destroy(gameObject);
                }
            }
            activeScene = index;
            build();
        }

        /// <summary>
        /// Runs one frame in Unity's order: Awake and OnEnable, Start, FixedUpdate and a physics step
        /// while time runs, Update, coroutines, then a pending asynchronous scene load.
        /// </summary>
        public static void Frame()
        {
            frame++;
            foreach (MonoBehaviour behaviour in Behaviours())
            {
                bool active = behaviour.gameObject.activeInHierarchy;
                if (active && !behaviour.awoken)
                {
                    behaviour.awoken = true;
                    Call(behaviour, "Awake");
                }
                if (active && !behaviour.wasActive)
                {
                    Call(behaviour, "OnEnable");
                }
                behaviour.wasActive = active;
            }
            foreach (MonoBehaviour behaviour in Behaviours())
            {
                if (behaviour.awoken && !behaviour.started && behaviour.gameObject.activeInHierarchy)
                {
                    behaviour.started = true;
                    Call(behaviour, "Start");
                }
            }
            if (Time.timeScale > 0f)
            {
                Send("FixedUpdate");
                foreach (GameObject gameObject in objects.ToArray())
                {
                    Rigidbody body = gameObject.GetComponent<Rigidbody>();
                    if (body != null && gameObject.activeInHierarchy)
                    {
                        body.Step(Time.deltaTime);
                    }
                }
            }
            Send("Update");
            foreach (Coroutine coroutine in coroutines.ToArray())
            {
                if (coroutine.owner.gameObject.destroyed)
                {
                    coroutines.Remove(coroutine);
                }
                else if (coroutine.frame < frame && Ready(coroutine) && !coroutine.body.MoveNext())
                {
                    coroutines.Remove(coroutine);
                }
            }
            if (pendingLoad != null)
            {
                AsyncOperation operation = pendingLoad;
                pendingLoad = null;
                Load(pendingScene);
                operation.progress = 1f;
                operation.isDone = true;
            }
        }

        static MonoBehaviour[] Behaviours()
        {
            return objects.SelectMany(gameObject => gameObject.components).OfType<MonoBehaviour>().ToArray();
        }

        static void Send(string message)
        {
            foreach (MonoBehaviour behaviour in Behaviours())
            {
                if (behaviour.started && behaviour.gameObject.activeInHierarchy)
                {
                    Call(behaviour, message);
                }
            }
        }

        /// <summary>
        /// null waits a frame, WaitForSeconds waits scaled time, an AsyncOperation waits until it is done.
        /// </summary>
        static bool Ready(Coroutine coroutine)
        {
            if (coroutine.body.Current is WaitForSeconds wait)
            {
                coroutine.waited += Time.deltaTime;
                if (coroutine.waited < wait.seconds)
                {
                    return false;
                }
                coroutine.waited = 0f;
            }
            return !(coroutine.body.Current is AsyncOperation operation) || operation.isDone;
        }

        internal static void StartCoroutine(MonoBehaviour owner, string methodName)
        {
            Coroutine coroutine = new Coroutine { owner = owner, body = (IEnumerator)Call(owner, methodName), frame = frame };
            if (coroutine.body.MoveNext())
            {
                coroutines.Add(coroutine);
            }
        }

        /// <summary>
        /// Calls a message found by name, whatever its visibility; a behaviour without it is skipped.
        /// </summary>
        internal static object Call(MonoBehaviour behaviour, string name, params object[] args)
        {
            Type type = behaviour.GetType();
            if (!methods.TryGetValue((type, name), out MethodInfo method))
            {
                method = type.GetMethod(name, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
                methods[(type, name)] = method;
            }
            if (method == null)
            {
                return null;
            }
            object[] parameters = method.GetParameters().Length == 0 ? null : args;
            return method.Invoke(behaviour, BindingFlags.DoNotWrapExceptions, null, parameters, null);
        }
    }
}
