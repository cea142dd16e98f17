// Stand-in for the Unity engine: the members of UnityEngine that the game's scripts call, and, in
// Player, the player's own loop, which runs them. What the device or the system would do is printed
// as one line.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public class Object
    {
        public string name { get; set; }

        /// <summary>
        /// Only GameObjects are handled, and at once; Unity also destroys components and other
        /// objects, and waits until the end of the current frame to do it.
        /// </summary>
        public static void Destroy(Object obj)
        {
            if (obj is GameObject gameObject)
            {
                gameObject.SetActive(false);
                Player.Objects.Remove(gameObject);
            }
        }

        public static T FindObjectOfType<T>() where T : Object
        {
            return Player.Objects.Where(g => g.activeInHierarchy).SelectMany(g => g.components).OfType<T>().FirstOrDefault();
        }
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }

        public Transform transform => gameObject.transform;

        public T GetComponent<T>()
        {
            return gameObject.GetComponent<T>();
        }
    }

    public class Behaviour : Component
    {
    }

    public class MonoBehaviour : Behaviour
    {
        internal readonly List<Coroutine> coroutines = new List<Coroutine>();
        internal bool awake;
        internal bool started;

        public Coroutine StartCoroutine(IEnumerator routine)
        {
            Coroutine coroutine = new Coroutine { routine = routine };
            coroutines.Add(coroutine);
            Player.Resume(this, coroutine);
            return coroutine;
        }

        public void StopAllCoroutines()
        {
            coroutines.Clear();
        }

        public static void print(object message)
        {
            Debug.Log(message);
        }
    }

    public sealed class Coroutine
    {
        internal IEnumerator routine;
        internal float wait;
        internal int frame;
    }

    public sealed class GameObject : Object
    {
        internal readonly List<Component> components = new List<Component>();
        private bool activeSelf = true;

        public GameObject(string name)
        {
            this.name = name;
            transform = AddComponent<Transform>();
            Player.Objects.Add(this);
        }

        /// <summary>
        /// Any string is accepted as a tag here, while Unity throws when a tag is not defined in
        /// the project's tag list.
        /// </summary>
        public string tag { get; set; } = "Untagged";

        public Transform transform { get; }

        public bool activeInHierarchy => activeSelf && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);

        public void SetActive(bool value)
        {
            activeSelf = value;
        }

        public T AddComponent<T>() where T : Component, new()
        {
            T component = new T { gameObject = this };
            components.Add(component);
            return component;
        }

        public T GetComponent<T>()
        {
            return components.OfType<T>().FirstOrDefault();
        }

        public static GameObject FindGameObjectWithTag(string tag)
        {
            return Player.Objects.FirstOrDefault(g => g.tag == tag && g.activeInHierarchy);
        }
    }

    public class Transform : Component
    {
        internal Transform parent;
        private readonly List<Transform> children = new List<Transform>();

        public int childCount => children.Count;

        public Transform GetChild(int index)
        {
            return children[index];
        }

        public void SetParent(Transform parent)
        {
            this.parent?.children.Remove(this);
            this.parent = parent;
            parent?.children.Add(this);
        }
    }

    public sealed class CanvasGroup : Behaviour
    {
        public float alpha { get; set; } = 1;

        public bool interactable { get; set; } = true;

        public bool blocksRaycasts { get; set; } = true;
    }

    public class Sprite : Object
    {
    }

    public class AudioSource : Behaviour
    {
        public void Play()
        {
            Console.WriteLine("Sound played: " + gameObject.name);
        }
    }

    public struct Color
    {
        private readonly float r, g, b, a;

        public Color(float r, float g, float b, float a)
        {
            this.r = r;
            this.g = g;
            this.b = b;
            this.a = a;
        }

        public static Color white => new Color(1, 1, 1, 1);

        public static Color grey => new Color(0.5f, 0.5f, 0.5f, 1);
    }

    public static class PlayerPrefs
    {
        private const string FileName = "PlayerPrefs.txt";
        private static Dictionary<string, int> values;

        private static Dictionary<string, int> Values => values ??= File.Exists(FileName)
            ? File.ReadAllLines(FileName).Where(line => line.Contains('=')).Select(line => line.Split('=', 2))
                .ToDictionary(pair => pair[0].Trim(), pair => int.Parse(pair[1]))
            : new Dictionary<string, int>();

        public static bool HasKey(string key)
        {
            return Values.ContainsKey(key);
        }

        public static int GetInt(string key)
        {
            return Values.TryGetValue(key, out int value) ? value : 0;
        }

        public static void SetInt(string key, int value)
        {
            Values[key] = value;
            // Each write goes to the file at once; Unity keeps changes in memory until
            // PlayerPrefs.Save is called or the application quits.
            Save();
        }

        public static void DeleteAll()
        {
            Values.Clear();
            Save();
        }

        private static void Save()
        {
            File.WriteAllLines(FileName, Values.Select(pair => pair.Key + "=" + pair.Value));
        }
    }

    public static class Time
    {
        public static float timeScale { get; set; } = 1;

        public static float deltaTime { get; internal set; }
    }

    public static class Mathf
    {
        public static float MoveTowards(float current, float target, float maxDelta)
        {
            return Math.Abs(target - current) <= maxDelta ? target : current + Math.Sign(target - current) * maxDelta;
        }
    }

    public static class Application
    {
        // Unity takes the game's id from the player settings; here whoever starts the game sets it.
        public static string identifier { get; set; }

        public static void Quit()
        {
            Console.WriteLine("Quit asked for");
        }

        public static void OpenURL(string url)
        {
            Console.WriteLine("Opened " + url);
        }
    }

    public sealed class WaitForSeconds
    {
        internal readonly float seconds;

        public WaitForSeconds(float seconds)
        {
            this.seconds = seconds;
        }
    }

    public static class Debug
    {
        public static void Log(object message)
        {
            Console.WriteLine(message);
        }
    }

    // The player's loop: Unity runs it itself; the host calls RunFrame once a frame.
    public static class Player
    {
        internal static readonly List<GameObject> Objects = new List<GameObject>();
        private static int frameCount;

        public static void RunFrame(float length)
        {
            frameCount++;
            Time.deltaTime = length * Time.timeScale;
            List<MonoBehaviour> behaviours = Objects.Where(g => g.activeInHierarchy).SelectMany(g => g.components).OfType<MonoBehaviour>().ToList();
            // Awake is sent on the first frame after a component is added, just before Start;
            // Unity calls Awake inside AddComponent on an active object, before the next statement
            // runs.
            foreach (MonoBehaviour behaviour in behaviours.Where(b => !b.awake))
            {
                behaviour.awake = true;
                Send(behaviour, "Awake");
            }
            foreach (MonoBehaviour behaviour in behaviours.Where(b => !b.started))
            {
                behaviour.started = true;
                Send(behaviour, "Start");
            }
            foreach (MonoBehaviour behaviour in behaviours)
            {
                Send(behaviour, "Update");
            }
            foreach (MonoBehaviour behaviour in behaviours)
            {
                foreach (Coroutine coroutine in behaviour.coroutines.ToArray())
                {
                    if (coroutine.frame < frameCount && behaviour.coroutines.Contains(coroutine) && (coroutine.wait -= Time.deltaTime) <= 0)
                    {
                        Resume(behaviour, coroutine);
                    }
                }
            }
        }

        // Runs a coroutine up to its next yield; one that ends, or throws, is done.
        internal static void Resume(MonoBehaviour behaviour, Coroutine coroutine)
        {
            bool running = false;
            Run(() => running = coroutine.routine.MoveNext());
            if (!running)
            {
                behaviour.coroutines.Remove(coroutine);
                return;
            }
            coroutine.wait = coroutine.routine.Current is WaitForSeconds delay ? delay.seconds : 0;
            coroutine.frame = frameCount;
        }

        private static void Send(MonoBehaviour behaviour, string message)
        {
            MethodInfo method = behaviour.GetType().GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, Type.EmptyTypes, null);
            if (method != null)
            {
                Run(() => method.Invoke(behaviour, BindingFlags.DoNotWrapExceptions, null, null, null));
            }
        }

        // As in Unity, an exception in a script is logged and the game goes on.
        private static void Run(Action action)
        {
            try
            {
                action();
            }
            catch (Exception exception)
            {
                Debug.Log(exception.GetType().Name + ": " + exception.Message);
            }
        }
    }
}
