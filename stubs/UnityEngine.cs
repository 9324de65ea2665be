// Stands in for the Unity engine's scripting API (UnityEngine, UnityEngine.UI, UnityEngine.EventSystems),
// which is a whole engine and is not rebuilt: only the members that the game's scripts and the example call,
// each doing the plain work of the real one. Host.cs holds the engine's own side that runs them.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net.NetworkInformation;

namespace UnityEngine
{
    public class GameObject
    {
        public string name;
        public readonly Transform transform;
        internal readonly List<Component> components = new List<Component>();

        public GameObject(string name)
        {
            this.name = name;
            transform = new Transform { gameObject = this };
            Host.objects.Add(this);
        }

        public bool activeSelf { get; private set; } = true;

        public void SetActive(bool value) => activeSelf = value;

        public T AddComponent<T>() where T : Component, new()
        {
            T component = new T { gameObject = this };
            components.Add(component);
            return component;
        }

        public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();

        public static GameObject Find(string name) => Host.objects.Find(o => o.name == name);
    }

    public class Component
    {
        public GameObject gameObject;

        public Transform transform => gameObject.transform;

        /// <summary>
        /// Looks on this object first, then on each parent in turn.
        /// </summary>
        public T GetComponentInParent<T>()
        {
            for (Transform t = transform; t != null; t = t.parent)
            {
                T component = t.gameObject.GetComponent<T>();
                if (component != null) return component;
            }
            return default(T);
        }
    }

    public class Transform : Component
    {
        public Transform parent;
    }

    public sealed class Coroutine
    {
        internal MonoBehaviour owner;
        internal string name;
        internal IEnumerator routine;
    }

    public class MonoBehaviour : Component
    {
        public Coroutine StartCoroutine(IEnumerator routine) => Host.Run(new Coroutine { owner = this, routine = routine });

        public Coroutine StartCoroutine(string methodName)
        {
            return Host.Run(new Coroutine { owner = this, name = methodName, routine = (IEnumerator)Host.Call(this, methodName) });
        }

        public void StopCoroutine(string methodName) => Host.running.RemoveAll(c => c.owner == this && c.name == methodName);

        public void Invoke(string methodName, float time) => Host.Schedule(time, () => Host.Call(this, methodName));
    }

    public class WaitForSeconds
    {
        internal readonly float seconds;

        public WaitForSeconds(float seconds) => this.seconds = seconds;
    }

    public class Animation : Component
    {
        /// <summary>
        /// The host's record of the clips played, in order; Play() plays the default clip.
        /// </summary>
        public readonly List<string> played = new List<string>();

        public void Play() => played.Add("default");

        public void Play(string animation) => played.Add(animation);
    }

    public class Sprite
    {
        public string name;
    }

    public class TextAsset
    {
        public readonly string text;

        public TextAsset(string text) => this.text = text;

        public override string ToString() => text;
    }

    public static class Resources
    {
        /// <summary>
        /// Reads the file named after path, any extension, from the Resources folder beside the program.
        /// </summary>
        public static TextAsset Load(string path)
        {
            string[] files = Directory.GetFiles(Path.Combine(AppContext.BaseDirectory, "Resources"), path + ".*");
            return files.Length == 0 ? null : new TextAsset(File.ReadAllText(files[0]));
        }
    }

    /// <summary>
    /// Kept in a plain file beside the program, a key and its value a line, so values outlast a run.
    /// </summary>
    public static class PlayerPrefs
    {
        private static readonly string s_path = Path.Combine(AppContext.BaseDirectory, "PlayerPrefs.txt");

        public static int GetInt(string key, int defaultValue) => Read().TryGetValue(key, out int value) ? value : defaultValue;

        public static void SetInt(string key, int value)
        {
            Dictionary<string, int> prefs = Read();
            prefs[key] = value;
            File.WriteAllLines(s_path, prefs.Select(p => p.Key + "\t" + p.Value));
        }

        private static Dictionary<string, int> Read()
        {
            if (!File.Exists(s_path)) return new Dictionary<string, int>();
            return File.ReadAllLines(s_path).Select(l => l.Split('\t')).ToDictionary(p => p[0], p => int.Parse(p[1]));
        }
    }

    public enum NetworkReachability
    {
        NotReachable,
        ReachableViaLocalAreaNetwork
    }

    public static class Application
    {
        public static int targetFrameRate;

        public static NetworkReachability internetReachability => NetworkInterface.GetIsNetworkAvailable()
            ? NetworkReachability.ReachableViaLocalAreaNetwork : NetworkReachability.NotReachable;

        public static void OpenURL(string url) => Console.WriteLine("Opened " + url);
    }

    public static class Input
    {
        public static bool multiTouchEnabled = true;
    }

    public static class Random
    {
        private static readonly System.Random s_random = new System.Random();

        public static int Range(int minInclusive, int maxExclusive) => s_random.Next(minInclusive, maxExclusive);
    }
}

namespace UnityEngine.UI
{
    public class Text : Component
    {
        public string text;
    }

    public class Image : Component
    {
        public Sprite sprite;
    }
}

namespace UnityEngine.EventSystems
{
    public class PointerEventData
    {
    }

    public interface IPointerDownHandler
    {
        void OnPointerDown(PointerEventData eventData);
    }

    public interface IPointerUpHandler
    {
        void OnPointerUp(PointerEventData eventData);
    }
}
