// Stand-in for the game engine's player loop (not engine API): the host registers a builder for
// each scene and runs frames of a given length; GameObject, MonoBehaviour and SceneManager hand
// their lifecycle, coroutines, Invoke calls and scene loads to it.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
    public static class Engine
    {
        internal class Routine
        {
            public MonoBehaviour owner;
            public IEnumerator routine;
            public double at;
            public int frame;
            public bool endOfFrame;
            public bool timed;
        }

        internal class Invocation
        {
            public MonoBehaviour owner;
            public string method;
            public double at;
        }

        internal static readonly List<GameObject> objects = new List<GameObject>();
        internal static readonly List<Routine> routines = new List<Routine>();
        internal static readonly List<Invocation> invokes = new List<Invocation>();
        internal static readonly List<Func<float, bool>> tickers = new List<Func<float, bool>>();
        internal static string pendingScene;
        internal static double time;
        private static int frameCount;
        private static readonly Dictionary<string, Action> scenes = new Dictionary<string, Action>();

        public static string sceneName { get; private set; }

        public static void RegisterScene(string name, Action build)
        {
            scenes[name] = build;
        }

        /// <summary>
        /// True while something set going is still under way: a scene load, a Start not yet run,
        /// an Invoke, a tween, or a coroutine waiting for time or for the end of a frame.
        /// </summary>
        public static bool busy
        {
            get
            {
                if (pendingScene != null || invokes.Count > 0 || tickers.Count > 0 || routines.Exists(r => r.timed))
                    return true;
                return Array.Exists(Object.FindObjectsOfType<MonoBehaviour>(), ToStart);
            }
        }

        // Not started yet, and due to start: enabled on an active object, not destroyed.
        private static bool ToStart(MonoBehaviour mb)
        {
            return !mb.started && mb.enabled && !mb.destroyed;
        }

        /// <summary>
        /// One frame: Start for the components that have not started, coroutines and Invoke calls
        /// that are due, tweens, end-of-frame coroutines, then a scene load that was asked for.
        /// </summary>
        public static void Frame(float deltaTime)
        {
            frameCount++;
            Time.deltaTime = deltaTime;
            time += deltaTime;

            foreach (MonoBehaviour mb in Object.FindObjectsOfType<MonoBehaviour>())
            {
                if (ToStart(mb))
                {
                    mb.started = true;
                    Send(mb, "Start");
                }
            }
            foreach (Routine r in routines.ToArray())
            {
                if (!r.owner || !r.owner.gameObject.activeInHierarchy)
                    routines.Remove(r);
                else if (!r.endOfFrame && r.frame < frameCount && time >= r.at)
                    Step(r);
            }
            foreach (Invocation i in invokes.ToArray())
            {
                if (!i.owner)
                {
                    invokes.Remove(i);
                }
                else if (time >= i.at)
                {
                    invokes.Remove(i);
                    Send(i.owner, i.method);
                }
            }
            foreach (Func<float, bool> tick in tickers.ToArray())
            {
                if (!tick(deltaTime))
                    tickers.Remove(tick);
            }
            foreach (Routine r in routines.ToArray())
            {
                if (r.endOfFrame)
                    Step(r);
            }
            if (pendingScene != null)
            {
                foreach (GameObject go in objects.ToArray())
                {
                    if (go.transform.parent == null && !go.persistent)
                        Destroy(go);
                }
                sceneName = pendingScene;
                pendingScene = null;
                scenes[sceneName]();
            }
        }

        /// <summary>
        /// Runs a coroutine to its next yield: WaitForSeconds resumes after that time,
        /// WaitForEndOfFrame at the end of the frame, anything else on the next frame.
        /// </summary>
        internal static void Step(Routine r)
        {
            routines.Remove(r);
            if (!r.routine.MoveNext())
                return;
            object current = r.routine.Current;
            WaitForSeconds wait = current as WaitForSeconds;
            r.endOfFrame = current is WaitForEndOfFrame;
            r.timed = wait != null || r.endOfFrame;
            r.at = wait != null ? time + wait.seconds : time;
            r.frame = frameCount;
            routines.Add(r);
        }

        /// <summary>
        /// Calls a message method such as Start or OnDestroy by name, public or not, if the
        /// component's class or one of its bases declares it.
        /// </summary>
        internal static void Send(MonoBehaviour mb, string method)
        {
            for (Type t = mb.GetType(); t != typeof(MonoBehaviour); t = t.BaseType)
            {
                MethodInfo m = t.GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly, null, Type.EmptyTypes, null);
                if (m != null)
                {
                    m.Invoke(mb, BindingFlags.DoNotWrapExceptions, null, null, null);
                    return;
                }
            }
        }

        /// <summary>
        /// A component's object became active: Awake the first time, then OnEnable.
        /// </summary>
        internal static void Enable(MonoBehaviour mb)
        {
            if (!mb.awoken)
            {
                mb.awoken = true;
                Send(mb, "Awake");
            }
            if (mb.enabled && !mb.destroyed)
                Send(mb, "OnEnable");
        }

        internal static void Activate(GameObject go, bool active)
        {
            foreach (Component c in go.components.ToArray())
            {
                MonoBehaviour mb = c as MonoBehaviour;
                if (mb == null)
                    continue;
                if (active)
                    Enable(mb);
                else if (mb.awoken && mb.enabled)
                    Send(mb, "OnDisable");
            }
            foreach (Transform child in go.transform.children.ToArray())
            {
                if (child.gameObject.activeSelf)
                    Activate(child.gameObject, active);
            }
        }

        internal static void Destroy(Object o)
        {
            GameObject go = o as GameObject;
            if (go != null)
            {
                foreach (Transform child in go.transform.children.ToArray())
                    Destroy(child.gameObject);
                foreach (Component c in go.components.ToArray())
                    Destroy(c);
                go.transform.SetParent(null);
                go.destroyed = true;
                objects.Remove(go);
                return;
            }
            Component component = o as Component;
            if (component == null || component.destroyed)
                return;
            MonoBehaviour mb = component as MonoBehaviour;
            if (mb != null && mb.awoken)
            {
                if (mb.enabled && mb.gameObject.activeInHierarchy)
                    Send(mb, "OnDisable");
                Send(mb, "OnDestroy");
            }
            component.destroyed = true;
            component.gameObject.components.Remove(component);
        }
    }
}
