// Stand-in for the Unity engine, which can't run here: only the members that src/, the example and
// the tests call, enough for the scripts to run. One scene is loaded at a time, there is no clock,
// no physics, no renderer and no speaker.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public class Object
    {
        public string name;
    }

    public class Material : Object { }

    public class AudioClip : Object { }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }
        public Transform transform => gameObject.transform;

        public T GetComponent<T>() => gameObject.GetComponent<T>();
    }

    public class Transform : Component
    {
        readonly List<Transform> mChildren = new List<Transform>();

        public Transform parent { get; private set; }

        public Transform GetChild(int index) => mChildren[index];

        public void SetParent(Transform newParent)
        {
            parent = newParent;
            newParent.mChildren.Add(this);
        }
    }

    public class GameObject : Object
    {
        // The objects of the loaded scene; Application.LoadLevel unloads them.
        static readonly List<GameObject> mScene = new List<GameObject>();
        readonly List<Component> mComponents = new List<Component>();

        public string tag = "Untagged";
        public bool activeSelf { get; private set; } = true;
        public Transform transform { get; }
        public bool activeInHierarchy => activeSelf && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);

        public GameObject(string name)
        {
            this.name = name;
            transform = AddComponent<Transform>();
            mScene.Add(this);
        }

        public void SetActive(bool value) => activeSelf = value;

        public T AddComponent<T>() where T : Component, new()
        {
            T component = new T { gameObject = this };
            mComponents.Add(component);
            return component;
        }

        public T GetComponent<T>() => mComponents.OfType<T>().FirstOrDefault();

        // As Unity calls Awake, Start, Update and the collision messages: by name, public or not.
        public void SendMessage(string methodName, object value = null)
        {
            foreach (MonoBehaviour script in mComponents.OfType<MonoBehaviour>())
                script.Call(methodName, value);
        }

        public static GameObject Find(string name) => mScene.Find(o => o.name == name && o.activeInHierarchy);

        internal static void Unload() => mScene.Clear();
    }

    public class MonoBehaviour : Component
    {
        internal void Call(string methodName, object value)
        {
            MethodInfo method = GetType().GetMethod(methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
            method?.Invoke(this, method.GetParameters().Length == 0 ? null : new[] { value });
        }

        // With no clock, the delay is skipped and the method runs at once.
        public void Invoke(string methodName, float time) => Call(methodName, null);

        // Runs the coroutine to its end at once; its waits pass no time.
        public void StartCoroutine(IEnumerator routine)
        {
            while (routine.MoveNext()) { }
        }
    }

    public class Renderer : Component
    {
        public Material material;
    }

    public class Rigidbody : Component
    {
        public bool isKinematic;
    }

    public class Collider : Component { }

    public class Collision
    {
        public GameObject gameObject;
    }

    public class AudioSource : Component
    {
        public AudioClip clip;
        public bool loop;

        // With no speaker, each clip that plays is written to the console.
        public void Play() => Console.WriteLine($"{gameObject.name} plays {clip.name}{(loop ? " in a loop" : "")}");

        public void PlayOneShot(AudioClip oneShot) => Console.WriteLine($"{gameObject.name} plays {oneShot.name} once");
    }

    public class WaitForSeconds
    {
        public WaitForSeconds(float seconds) { }
    }

    public static class Time
    {
        public static float timeScale = 1;
    }

    public static class PlayerPrefs
    {
        static readonly Dictionary<string, int> mInts = new Dictionary<string, int>();

        public static int GetInt(string key) => mInts.GetValueOrDefault(key);

        public static void SetInt(string key, int value) => mInts[key] = value;
    }

    public static class Application
    {
        // With no build settings, a scene's index is the order in which it was first loaded.
        static readonly List<string> mLevels = new List<string>();

        public static string loadedLevelName { get; private set; }
        public static int loadedLevel => mLevels.IndexOf(loadedLevelName);

        // Unloads the scene's objects; the example builds the new scene's, as Unity would load them.
        public static void LoadLevel(string name)
        {
            if (!mLevels.Contains(name))
                mLevels.Add(name);
            loadedLevelName = name;
            GameObject.Unload();
        }

        public static void LoadLevel(int index) => LoadLevel(mLevels[index]);
    }
}

namespace UnityEngine.UI
{
    public class Image : Component
    {
        public float fillAmount = 1;
    }

    public class Button : Component
    {
        public bool enabled = true;
    }
}
