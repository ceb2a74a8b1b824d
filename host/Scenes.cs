using System;
using System.Collections.Generic;
using System.Reflection;
using UnityEngine;
using UnityEngine.Audio;
using UnityEngine.UI;

/// <summary>
/// Builds each scene as the editor holds it: an object for each one that the scripts reference,
/// blank placeholders for art, and the values the inspector would hold.
/// </summary>
public static class Scenes
{
    // The intro camera flies in from past the finish line toward a point behind the start line.
    static readonly Vector3 IntroStart = new Vector3(5.12f, 3.2f, 250f);
    static readonly Vector3 IntroFinish = new Vector3(5.12f, 3.2f, 1640f);
    static readonly List<MonoBehaviour> scripts = new List<MonoBehaviour>();

    public static void Register()
    {
        Engine.AddScene("Main", BuildMain);
        Engine.AddScene("Single", BuildSingle);
        Engine.AddScene("Local", BuildLocal);
    }

    static void BuildMain()
    {
        Add<GameManager>("GameManager");
        Add<Shop>("Shop").DotImage = Sprites("Dot", 5);
        AvatarSelection avatars = Add<AvatarSelection>("AvatarSelection");
        avatars.AvatarImage = Sprites("Avatar", 8);
        Add<StatisticsText>("StatisticsText");
        Label<BestDistance>("BestDistance");
        Label<Bull2Unlock>("Bull2Unlock");
        Label<Bull3Unlock>("Bull3Unlock");
        Label<Bull4Unlock>("Bull4Unlock");
        Label<Bull5Unlock>("Bull5Unlock");
        Wire();
        for (int i = 1; i <= 8; i++)
        {
            ((Transform)typeof(AvatarSelection).GetField("Avatar" + i).GetValue(avatars)).position = new Vector3(i * 100, 0f, 0f);
        }
    }

    static void BuildSingle()
    {
        Add<GameManager>("GameManager");
        Add<SoundManager>("SoundManager");
        GameController controller = Add<GameController>("GameController");
        (controller.TM, controller.timer, controller.LoadingPanel, controller.ProgressBar) = Panels(controller.transform);
        CameraMovement camera = Add<CameraMovement>("Camera");
        camera.StartPoint = IntroStart;
        camera.FinishPoint = IntroFinish;
        Cart<Player>("Player", 0f).Acceleration = 10f;
        ComputerPlayer computer = Cart<ComputerPlayer>("Computer", 4f);
        computer.Acceleration = 10f;
        computer.BullStrength = 1.25f;
        computer.HumanStrength = 0.8f;
        computer.Delay = 0.5f;
        Add<PlayerModel>("PlayerModel");
        Add<PlayerWinModel>("PlayerWinModel");
        Add<ComputerWinModel>("ComputerWinModel");
        Add<AvatarInGame>("AvatarInGame").AvatarImage = Sprites("Avatar", 8);
        Label<Timer>("Timer").transform.parent = new GameObject("TimerPanel").transform;
        GameObject flag = new GameObject("Flag");
        flag.AddComponent<Animator>();
        scripts.Add(flag.AddComponent<AnimatioOffset>());
        Add<FinishLine>("FinishLine").transform.position = new Vector3(0f, 0f, 1630f);
        Add<Barrier>("Barrier");
        new GameObject("Bird") { tag = "Bird" }.AddComponent<Collider2D>();
        Wire();
    }

    static void BuildLocal()
    {
        Add<GameManager>("GameManager");
        Add<SoundManager>("SoundManager");
        LocalManager manager = Add<LocalManager>("LocalManager");
        (manager.TM, manager.timer, manager.LoadingPanel, manager.ProgressBar) = Panels(manager.transform);
        LocalCamera camera = Add<LocalCamera>("Camera");
        camera.StartPoint = IntroStart;
        camera.FinishPoint = IntroFinish;
        Cart<Player1>("Player1", 0f).Acceleration = 10f;
        Cart<Player2>("Player2", 8f).Acceleration = 10f;
        Wire();
    }

    static T Add<T>(string name) where T : MonoBehaviour
    {
        T script = new GameObject(name).AddComponent<T>();
        scripts.Add(script);
        return script;
    }

    /// <summary>
    /// A script that writes into the Text on its own object.
    /// </summary>
    static T Label<T>(string name) where T : MonoBehaviour
    {
        T script = Add<T>(name);
        script.gameObject.AddComponent<Text>();
        return script;
    }

    static GameObject Child(string name, Transform parent, bool active)
    {
        GameObject child = new GameObject(name);
        child.transform.parent = parent;
        child.SetActive(active);
        return child;
    }

    /// <summary>
    /// A race's hidden timer panel with its text, and its hidden loading panel with its bar.
    /// </summary>
    static (GameObject, Text, GameObject, Image) Panels(Transform parent)
    {
        GameObject timerPanel = Child("TM", parent, false);
        Text timer = Child("timer", timerPanel.transform, true).AddComponent<Text>();
        GameObject loadingPanel = Child("LoadingPanel", parent, false);
        return (timerPanel, timer, loadingPanel, Child("ProgressBar", loadingPanel.transform, true).AddComponent<Image>());
    }

    static Sprite[] Sprites(string name, int count)
    {
        Sprite[] sprites = new Sprite[count];
        for (int i = 0; i < count; i++)
        {
            sprites[i] = new Sprite { name = name + (i + 1) };
        }
        return sprites;
    }

    /// <summary>
    /// A cart on the start line at z 300 with its Rigidbody and collider, tagged "Computer" for the
    /// computer and "Player" for the others.
    /// </summary>
    static T Cart<T>(string name, float x) where T : MonoBehaviour
    {
        T script = Add<T>(name);
        GameObject cart = script.gameObject;
        cart.tag = name == "Computer" ? "Computer" : "Player";
        cart.transform.position = new Vector3(x, 0f, 300f);
        cart.AddComponent<Collider2D>();
        Rigidbody body = cart.AddComponent<Rigidbody>();
        body.mass = 0.2f;
        typeof(T).GetField("rb").SetValue(script, body);
        return script;
    }

    /// <summary>
    /// Fills each unset reference field of the scene's scripts from its type and name: another
    /// script of the scene, a new child object or component named after the field, or a mixer.
    /// </summary>
    static void Wire()
    {
        foreach (MonoBehaviour script in scripts)
        {
            foreach (FieldInfo field in script.GetType().GetFields(BindingFlags.Public | BindingFlags.Instance))
            {
                Type type = field.FieldType;
                if (field.GetValue(script) != null || field.IsDefined(typeof(HideInInspector)))
                {
                    continue;
                }
                if (typeof(MonoBehaviour).IsAssignableFrom(type))
                {
                    field.SetValue(script, Find(type));
                }
                else if (type == typeof(GameObject))
                {
                    // Check marks start switched off: the shop switches on the picked one.
                    field.SetValue(script, Child(field.Name, script.transform, !field.Name.EndsWith("Check")));
                }
                else if (typeof(Component).IsAssignableFrom(type))
                {
                    GameObject child = Child(field.Name, script.transform, true);
                    field.SetValue(script, child.GetComponent(type) ?? child.AddComponent(type));
                }
                else if (type == typeof(AudioMixer))
                {
                    field.SetValue(script, new AudioMixer { name = field.Name });
                }
            }
        }
        scripts.Clear();
    }

    /// <summary>
    /// The first script of this type among the objects that stand, active or not.
    /// </summary>
    public static Component Find(Type type)
    {
        foreach (GameObject gameObject in Engine.Objects)
        {
            Component found = gameObject.GetComponent(type);
            if (found != null)
            {
                return found;
            }
        }
        return null;
    }
}
