// Stand-in for the UnityEngine API that the game's scripts call: objects and components with the
// engine's lifecycle (run by Engine), and small working replacements for the engine's services.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;

namespace UnityEngine
{
    public class Object
    {
        internal bool destroyed;

        public virtual string name { get; set; }

        // A destroyed object equals null, as in the engine.
        public static bool operator ==(Object a, Object b)
        {
            return ReferenceEquals(Alive(a), Alive(b));
        }

        public static bool operator !=(Object a, Object b)
        {
            return !(a == b);
        }

        public static implicit operator bool(Object o)
        {
            return Alive(o) != null;
        }

        private static Object Alive(Object o)
        {
            return ReferenceEquals(o, null) || o.destroyed ? null : o;
        }

        public override bool Equals(object other)
        {
            return base.Equals(other);
        }

        public override int GetHashCode()
        {
            return base.GetHashCode();
        }

        /// <summary>
        /// Destroys at once here, as DestroyImmediate does; Unity's Destroy waits until the current
        /// Update loop is over.
        /// </summary>
        public static void Destroy(Object o)
        {
            Engine.Destroy(o);
        }

        public static void DestroyImmediate(Object o)
        {
            Engine.Destroy(o);
        }

        public static void DontDestroyOnLoad(Object o)
        {
            GameObject go = o as GameObject ?? ((Component)o).gameObject;
            go.persistent = true;
        }

        public static T[] FindObjectsOfType<T>() where T : Object
        {
            List<T> found = new List<T>();
            foreach (GameObject go in Engine.objects.ToArray())
            {
                if (go.activeInHierarchy)
                    found.AddRange(go.components.OfType<T>());
            }
            return found.ToArray();
        }

        public static T FindObjectOfType<T>() where T : Object
        {
            return FindObjectsOfType<T>().FirstOrDefault();
        }

        /// <summary>
        /// Copies the object with its components (their fields as they are), not yet started.
        /// </summary>
        public static GameObject Instantiate(GameObject original)
        {
            GameObject copy = new GameObject(original.name + "(Clone)");
            copy.activeSelf = original.activeSelf;
            foreach (Component c in original.components)
            {
                // A shallow field copy with no children copied and no references remapped, unlike
                // Unity, which clones the whole hierarchy and points references inside it at the
                // copies.
                Component clone = (Component)c.MemberwiseClone();
                clone.gameObject = copy;
                MonoBehaviour mb = clone as MonoBehaviour;
                if (mb != null)
                    mb.awoken = mb.started = false;
                copy.components.Add(clone);
                if (mb != null && copy.activeInHierarchy)
                    Engine.Enable(mb);
            }
            return copy;
        }
    }

    public sealed class GameObject : Object
    {
        internal readonly List<Component> components = new List<Component>();
        internal bool persistent;

        public Transform transform { get; private set; }
        public bool activeSelf { get; internal set; }

        public bool activeInHierarchy
        {
            get { return activeSelf && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); }
        }

        public GameObject(string name)
        {
            this.name = name;
            activeSelf = true;
            transform = new Transform();
            transform.gameObject = this;
            Engine.objects.Add(this);
        }

        public void SetActive(bool value)
        {
            bool was = activeInHierarchy;
            activeSelf = value;
            if (was != activeInHierarchy)
                Engine.Activate(this, value);
        }

        public T AddComponent<T>() where T : Component, new()
        {
            T c = new T();
            c.gameObject = this;
            components.Add(c);
            MonoBehaviour mb = c as MonoBehaviour;
            if (mb != null && activeInHierarchy)
                Engine.Enable(mb);
            return c;
        }

        public T GetComponent<T>()
        {
            // The Transform is not in components, so GetComponent<Transform> gives null here;
            // Unity returns the transform.
            return components.OfType<T>().FirstOrDefault();
        }
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }

        public Transform transform
        {
            get { return gameObject.transform; }
        }

        public override string name
        {
            get { return gameObject.name; }
            set { gameObject.name = value; }
        }

        public T GetComponent<T>()
        {
            return gameObject.GetComponent<T>();
        }
    }

    public class Behaviour : Component
    {
        /// <summary>
        /// A plain field here: setting it sends neither OnEnable nor OnDisable, as Unity does when
        /// enabled changes.
        /// </summary>
        public bool enabled = true;
    }

    public class MonoBehaviour : Behaviour
    {
        internal bool awoken;
        internal bool started;

        public void StartCoroutine(IEnumerator routine)
        {
            Engine.Step(new Engine.Routine { owner = this, routine = routine });
        }

        public void Invoke(string methodName, float time)
        {
            Engine.invokes.Add(new Engine.Invocation { owner = this, method = methodName, at = Engine.time + time });
        }
    }

    public class Transform : Component
    {
        internal readonly List<Transform> children = new List<Transform>();

        public Vector3 localScale = new Vector3(1, 1, 1);
        public Transform parent { get; private set; }

        public void SetParent(Transform newParent)
        {
            if (parent != null)
                parent.children.Remove(this);
            parent = newParent;
            if (newParent != null)
                newParent.children.Add(this);
        }
    }

    public struct Vector3
    {
        public float x;
        public float y;
        public float z;

        public Vector3(float x, float y, float z)
        {
            this.x = x;
            this.y = y;
            this.z = z;
        }

        public static Vector3 operator *(Vector3 v, float k)
        {
            return new Vector3(v.x * k, v.y * k, v.z * k);
        }
    }

    public static class Random
    {
        private static readonly System.Random random = new System.Random();

        /// <summary>
        /// A whole number from min up to, not including, max.
        /// </summary>
        public static int Range(int min, int max)
        {
            return random.Next(min, max);
        }
    }

    public static class Debug
    {
        public static void Log(object message)
        {
            Console.Error.WriteLine(message);
        }
    }

    public static class Time
    {
        public static float deltaTime { get; internal set; }
    }

    public class WaitForSeconds
    {
        internal readonly float seconds;

        public WaitForSeconds(float seconds)
        {
            this.seconds = seconds;
        }
    }

    public class WaitForEndOfFrame
    {
    }

    public enum SystemLanguage
    {
        English,
        Russian,
        Unknown
    }

    public static class Application
    {
        /// <summary>
        /// The language of the process's culture (set from LANG), Unknown for one not listed.
        /// </summary>
        public static SystemLanguage systemLanguage
        {
            get
            {
                string language = new CultureInfo(CultureInfo.CurrentUICulture.TwoLetterISOLanguageName).EnglishName;
                SystemLanguage result;
                return Enum.TryParse(language, out result) ? result : SystemLanguage.Unknown;
            }
        }

        public static void OpenURL(string url)
        {
            Console.WriteLine("open " + url);
        }
    }

    /// <summary>
    /// Values live in memory; Save writes them to one key=value file, the one that the PLAYERPREFS
    /// variable names or PlayerPrefs.txt beside the program, so they last between runs.
    /// </summary>
    public static class PlayerPrefs
    {
        private static Dictionary<string, string> values;

        private static string file
        {
            get { return Environment.GetEnvironmentVariable("PLAYERPREFS") ?? Path.Combine(AppContext.BaseDirectory, "PlayerPrefs.txt"); }
        }

        private static Dictionary<string, string> Values
        {
            get
            {
                if (values == null)
                {
                    values = new Dictionary<string, string>();
                    if (File.Exists(file))
                    {
                        foreach (string line in File.ReadAllLines(file))
                        {
                            int i = line.IndexOf('=');
                            values[line.Substring(0, i)] = line.Substring(i + 1);
                        }
                    }
                }
                return values;
            }
        }

        public static int GetInt(string key, int defaultValue)
        {
            string value;
            return Values.TryGetValue(key, out value) ? int.Parse(value) : defaultValue;
        }

        public static void SetInt(string key, int value)
        {
            Values[key] = value.ToString();
        }

        public static string GetString(string key, string defaultValue)
        {
            string value;
            return Values.TryGetValue(key, out value) ? value : defaultValue;
        }

        public static void SetString(string key, string value)
        {
            Values[key] = value;
        }

        /// <summary>
        /// Only this call writes the file here; Unity also writes the prefs when the application
        /// quits.
        /// </summary>
        public static void Save()
        {
            File.WriteAllLines(file, Values.Select(p => p.Key + "=" + p.Value));
        }

        public static void DeleteAll()
        {
            Values.Clear();
            File.Delete(file);
        }
    }

    public class TextMesh : Component
    {
        public string text;
    }

    public class Animator : Behaviour
    {
        private readonly Dictionary<string, int> integers = new Dictionary<string, int>();

        public void SetInteger(string name, int value)
        {
            integers[name] = value;
        }

        public int GetInteger(string name)
        {
            int value;
            integers.TryGetValue(name, out value);
            return value;
        }
    }

    public class AudioClip : Object
    {
    }

    /// <summary>
    /// No sound device: Play and Stop set isPlaying, and a one-shot sound prints its clip's name.
    /// </summary>
    public class AudioSource : Behaviour
    {
        public bool isPlaying { get; private set; }

        public void Play()
        {
            // Stays true until Stop, since nothing plays; in Unity it turns false when the clip
            // ends.
            isPlaying = true;
        }

        public void Stop()
        {
            isPlaying = false;
        }

        public void PlayOneShot(AudioClip clip)
        {
            Console.WriteLine("♪ " + clip.name);
        }
    }

    /// <summary>
    /// Stand-in for an Android device's Java objects: an object keeps the calls made on it, a
    /// static field reads as its qualified name, and a call with no result is printed, so a
    /// started activity shows with all that was set on it.
    /// </summary>
    public class AndroidJavaObject
    {
        private readonly string className;
        private readonly List<string> calls = new List<string>();

        public AndroidJavaObject(string className)
        {
            this.className = className;
        }

        public T Call<T>(string method, params object[] args)
        {
            calls.Add(method + "(" + string.Join(", ", args) + ")");
            // Gives back this object cast to T, not a Java result, so a T it cannot be cast to,
            // such as string or int, throws.
            return (T)(object)this;
        }

        public void Call(string method, params object[] args)
        {
            Console.WriteLine(this + "." + method + "(" + string.Join(", ", args) + ")");
        }

        public T CallStatic<T>(string method, params object[] args)
        {
            return new AndroidJavaObject(className).Call<T>(method, args);
        }

        public T GetStatic<T>(string field)
        {
            string name = className + "." + field;
            // Gives the qualified field name, or an object named after it, never the Java field's
            // value.
            return typeof(T) == typeof(string) ? (T)(object)name : (T)(object)new AndroidJavaObject(name);
        }

        public override string ToString()
        {
            return className + (calls.Count > 0 ? "{" + string.Join(", ", calls) + "}" : string.Empty);
        }
    }

    public class AndroidJavaClass : AndroidJavaObject
    {
        public AndroidJavaClass(string className) : base(className)
        {
        }
    }
}
