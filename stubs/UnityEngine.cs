// Stand-in for the Unity engine: not Unity, only the members that the game's scripts and the
// console host call, done as Unity does them so that the scripts run as they are.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
    public class Object
    {
        public string name;

        /// <summary>
        /// Here the object is deactivated and unregistered at once, and only a GameObject is
        /// accepted. Unity defers destruction to the end of the frame and can also destroy
        /// components.
        /// </summary>
        public static void Destroy(Object obj)
        {
            GameObject gameObject = (GameObject)obj;
            gameObject.SetActive(false);
            Engine.Remove(gameObject.transform);
        }

        /// <summary>
        /// Only flags the object, so a component argument throws here, while Unity keeps that
        /// component's GameObject.
        /// </summary>
        public static void DontDestroyOnLoad(Object target)
        {
            ((GameObject)target)._kept = true;
        }
    }

    public class GameObject : Object
    {
        /// <summary>
        /// Accepts any string, whereas Unity throws when setting a tag not defined in the project.
        /// </summary>
        public string tag = "Untagged";
        internal readonly List<Component> _components = new List<Component>();
        internal bool _kept;

        public GameObject(string name)
        {
            this.name = name;
            transform = new Transform { gameObject = this };
            _components.Add(transform);
            Engine._objects.Add(this);
        }

        public Transform transform { get; }
        public bool activeSelf { get; private set; } = true;
        public bool activeInHierarchy => activeSelf && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);

        public void SetActive(bool value)
        {
            activeSelf = value;
            Engine.RefreshTree(transform);
        }

        public T AddComponent<T>() where T : Component, new()
        {
            T component = new T { gameObject = this };
            _components.Add(component);
            Engine.Refresh(this);
            return component;
        }

        public T GetComponent<T>()
        {
            foreach (Component component in _components)
            {
                if (component is T found)
                {
                    return found;
                }
            }
            return default;
        }

        /// <summary>
        /// A message with no receiver is silently ignored here, whereas Unity's default options log
        /// an error.
        /// </summary>
        public void SendMessage(string methodName, object value)
        {
            foreach (Component component in _components.ToArray())
            {
                Engine.Send(component, methodName, value);
            }
        }

        // Active objects only; the newest first.
        public static GameObject Find(string name) => Engine._objects.FindLast(o => o.name == name && o.activeInHierarchy);
    }

    public class Component : Object
    {
        internal bool _awake, _on, _started;

        public GameObject gameObject { get; internal set; }
        public Transform transform => gameObject.transform;
        public string tag => gameObject.tag;

        public T GetComponent<T>() => gameObject.GetComponent<T>();
    }

    public class Behaviour : Component
    {
    }

    public class MonoBehaviour : Behaviour
    {
        public Coroutine StartCoroutine(IEnumerator routine)
        {
            Coroutine coroutine = new Coroutine { _owner = this, _routine = routine };
            if (routine.MoveNext())
            {
                Engine._coroutines.Add(coroutine);
            }
            return coroutine;
        }

        public Coroutine StartCoroutine(string methodName) => StartCoroutine(methodName, null);

        public Coroutine StartCoroutine(string methodName, object value)
        {
            MethodInfo method = GetType().GetMethod(methodName, Engine.Flags);
            return StartCoroutine((IEnumerator)method.Invoke(this, value == null ? null : new[] { value }));
        }
    }

    public class Transform : Component
    {
        public Vector3 position;
        public Quaternion rotation;
        internal readonly List<Transform> _children = new List<Transform>();

        public Transform parent { get; private set; }
        public int childCount => _children.Count;

        public void SetParent(Transform parent)
        {
            // Unlike Unity, this never removes the child from a previous parent's list and fails
            // when the parent is null.
            this.parent = parent;
            parent._children.Add(this);
        }

        public Transform GetChild(int index) => _children[index];

        /// <summary>
        /// Matches only a direct child's name, whereas Unity also follows slash-separated paths.
        /// </summary>
        public Transform Find(string name) => _children.Find(child => child.gameObject.name == name);
    }

    public class Collider : Component
    {
    }

    public struct Vector3
    {
        public float x, y, z;

        public Vector3(float x, float y, float z)
        {
            this.x = x;
            this.y = y;
            this.z = z;
        }
    }

    public struct Quaternion
    {
    }

    // Kept in memory for the run.
    public static class PlayerPrefs
    {
        static readonly Dictionary<string, int> _ints = new Dictionary<string, int>();

        public static int GetInt(string key) => GetInt(key, 0);

        public static int GetInt(string key, int defaultValue) => _ints.TryGetValue(key, out int value) ? value : defaultValue;

        public static void SetInt(string key, int value)
        {
            _ints[key] = value;
        }

        public static void DeleteAll()
        {
            _ints.Clear();
        }
    }

    public static class Time
    {
        public static float timeScale = 1;
    }

    public enum RuntimePlatform
    {
        WindowsPlayer,
        Android,
        IPhonePlayer,
        WebGLPlayer
    }

    public static class Application
    {
        public static RuntimePlatform platform = RuntimePlatform.Android;
        public static string identifier = "";

        /// <summary>
        /// Prints the address instead of opening it as Unity does.
        /// </summary>
        public static void OpenURL(string url)
        {
            Console.WriteLine("Open URL: " + url);
        }
    }

    public class Coroutine
    {
        internal MonoBehaviour _owner;
        internal IEnumerator _routine;
    }

    // Counts scaled time, so it stands still while Time.timeScale is 0.
    public class WaitForSeconds
    {
        internal readonly double _end;

        public WaitForSeconds(float seconds)
        {
            _end = Engine._time + seconds;
        }
    }

    public class WaitUntil
    {
        internal readonly Func<bool> _predicate;

        public WaitUntil(Func<bool> predicate)
        {
            _predicate = predicate;
        }
    }

    // Its state's normalizedTime grows with scaled time, one unit a second, from its last Play;
    // the state starts again whenever the object is shown.
    public class Animator : Behaviour
    {
        string _state;
        double _start;

        public void Play(string stateName)
        {
            _state = stateName;
            _start = Engine._time;
        }

        public AnimatorStateInfo GetCurrentAnimatorStateInfo(int layerIndex) => new AnimatorStateInfo(_state, (float)(Engine._time - _start));

        void OnEnable()
        {
            _start = Engine._time;
        }
    }

    public struct AnimatorStateInfo
    {
        readonly string _state;
        public readonly float normalizedTime;

        public AnimatorStateInfo(string state, float normalizedTime)
        {
            _state = state;
            this.normalizedTime = normalizedTime;
        }

        public bool IsName(string name) => name == _state;
    }

    public class AudioClip : Object
    {
    }

    public class Sprite : Object
    {
    }

    public class AudioSource : Behaviour
    {
        public AudioClip clip;
        public bool loop;

        public bool isPlaying { get; private set; }

        /// <summary>
        /// No sound plays here; unlike Unity, the clip name is printed instead.
        /// </summary>
        public void Play()
        {
            isPlaying = true;
            Console.WriteLine("Playing " + clip.name + (loop ? " (loop)" : ""));
        }

        public void Stop()
        {
            isPlaying = false;
        }
    }
}

namespace UnityEngine.SceneManagement
{
    public static class SceneManager
    {
        // Takes effect at the next frame.
        public static void LoadSceneAsync(string sceneName)
        {
            Engine._pendingScene = sceneName;
        }
    }
}
