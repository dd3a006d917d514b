// Stand-in for the Unity engine: the host's part, which Unity itself does. A host registers a
// builder for each scene and runs frames; scripts get their engine messages and coroutines here.
using System;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
    public static class Engine
    {
        public static readonly Dictionary<string, Action> Scenes = new Dictionary<string, Action>();
        internal const BindingFlags Flags = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic;
        internal static readonly List<GameObject> _objects = new List<GameObject>();
        internal static readonly List<Coroutine> _coroutines = new List<Coroutine>();
        static readonly List<Component> _toStart = new List<Component>();
        internal static double _time;
        internal static string _pendingScene;
        static bool _loading;

        // Runs one frame of the given length: a pending scene load, Start, Update, then coroutines.
        public static void Frame(float seconds)
        {
            _time += seconds * Time.timeScale;
            if (_pendingScene != null)
            {
                Load();
            }
            while (_toStart.Count > 0)
            {
                Component component = _toStart[0];
                _toStart.RemoveAt(0);
                if (component._on)
                {
                    component._started = true;
                    Send(component, "Start");
                }
            }
            foreach (GameObject gameObject in _objects.ToArray())
            {
                foreach (Component component in gameObject._components.ToArray())
                {
                    if (component._on && component._started)
                    {
                        Send(component, "Update");
                    }
                }
            }
            foreach (Coroutine coroutine in _coroutines.ToArray())
            {
                if (_coroutines.Contains(coroutine) && Ready(coroutine._routine.Current) && !coroutine._routine.MoveNext())
                {
                    _coroutines.Remove(coroutine);
                }
            }
        }

        static bool Ready(object instruction)
        {
            if (instruction is WaitForSeconds wait)
            {
                return _time >= wait._end;
            }
            return !(instruction is WaitUntil until) || until._predicate();
        }

        // Destroys what DontDestroyOnLoad did not keep, then builds the scene; the new objects get
        // Awake and OnEnable once the builder has returned.
        static void Load()
        {
            string sceneName = _pendingScene;
            _pendingScene = null;
            foreach (GameObject gameObject in _objects.ToArray())
            {
                if (gameObject.transform.parent == null && !gameObject._kept)
                {
                    Object.Destroy(gameObject);
                }
            }
            Console.WriteLine("Scene: " + sceneName);
            int first = _objects.Count;
            _loading = true;
            Scenes[sceneName]();
            _loading = false;
            foreach (GameObject gameObject in _objects.GetRange(first, _objects.Count - first))
            {
                Refresh(gameObject);
            }
        }

        internal static void Remove(Transform transform)
        {
            _objects.Remove(transform.gameObject);
            foreach (Transform child in transform._children)
            {
                Remove(child);
            }
        }

        internal static void RefreshTree(Transform transform)
        {
            Refresh(transform.gameObject);
            foreach (Transform child in transform._children.ToArray())
            {
                RefreshTree(child);
            }
        }

        // Brings each script in line with its object: Awake (once) and OnEnable when it becomes
        // active in the hierarchy, OnDisable and the end of its coroutines when it stops being so.
        internal static void Refresh(GameObject gameObject)
        {
            if (_loading)
            {
                return;
            }
            foreach (Component component in gameObject._components.ToArray())
            {
                bool active = gameObject.activeInHierarchy;
                if (active && !component._on)
                {
                    if (!component._awake)
                    {
                        component._awake = true;
                        Send(component, "Awake");
                        if (!gameObject.activeInHierarchy)
                        {
                            continue;
                        }
                    }
                    component._on = true;
                    Send(component, "OnEnable");
                    if (!component._started && !_toStart.Contains(component))
                    {
                        _toStart.Add(component);
                    }
                }
                else if (!active && component._on)
                {
                    component._on = false;
                    Send(component, "OnDisable");
                    _coroutines.RemoveAll(coroutine => coroutine._owner == component);
                }
            }
        }

        // Calls the method of that name, private ones too, where the target has one.
        internal static void Send(object target, string methodName, params object[] args)
        {
            MethodInfo method = target.GetType().GetMethod(methodName, Flags);
            if (method != null)
            {
                method.Invoke(target, BindingFlags.DoNotWrapExceptions, null, args.Length > 0 ? args : null, null);
            }
        }
    }
}
