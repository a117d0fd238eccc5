// Stand-in for the Unity engine (UnityEngine), not Unity itself: a GameObject tree with components,
// a frame step that calls Start and Update, Resources read from files beside the program, and
// PlayerPrefs kept in a file in the working directory. Only what the game and its host call.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public class Object
    {
        public virtual string name { get; set; }

        /// <summary>
        /// Copies a GameObject with its children and components; references into the copy are
        /// pointed at the copied objects, the others stay as they are.
        /// </summary>
        public static T Instantiate<T>(T original) where T : Object
        {
            Dictionary<object, object> copies = new Dictionary<object, object>();
            // Only a GameObject may be passed: a Component fails this cast, while Unity's
            // Instantiate clones the component's GameObject and returns the copied component.
            GameObject copy = CopyTree((GameObject)(Object)original, copies);
            copy.name = original.name + "(Clone)";
            foreach (KeyValuePair<object, object> pair in copies)
            {
                if (pair.Key is MonoBehaviour)
                {
                    CopyFields(pair.Key, pair.Value, copies);
                }
            }
            return (T)(Object)copy;
        }

        static GameObject CopyTree(GameObject original, Dictionary<object, object> copies)
        {
            GameObject copy = new GameObject(original.name);
            copy.SetActive(original.activeSelf);
            copy.transform.localScale = original.transform.localScale;
            copy.transform.localEulerAngles = original.transform.localEulerAngles;
            copies[original] = copy;
            copies[original.transform] = copy.transform;
            foreach (Component component in original.components.Skip(1))
            {
                copies[component] = copy.AddComponent(component.GetType());
            }
            foreach (Transform child in original.transform.children)
            {
                CopyTree(child.gameObject, copies).transform.SetParent(copy.transform);
            }
            return copy;
        }

        // Readonly fields (events, lists of the stand-in) keep the copy's own new value.
        static void CopyFields(object original, object copy, Dictionary<object, object> copies)
        {
            for (Type type = original.GetType(); type != typeof(MonoBehaviour); type = type.BaseType)
            {
                foreach (FieldInfo field in type.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                {
                    if (field.IsInitOnly)
                    {
                        continue;
                    }
                    object value = field.GetValue(original);
                    field.SetValue(copy, value != null && copies.ContainsKey(value) ? copies[value] : value);
                }
            }
            if (copy is UI.Toggle toggle)
            {
                toggle.group = toggle.group;
            }
        }
    }

    public class GameObject : Object
    {
        internal readonly List<Component> components = new List<Component>();

        public GameObject(string name)
        {
            this.name = name;
            // Every object gets a RectTransform, even outside a canvas, whereas Unity gives a new
            // GameObject a plain Transform.
            AddComponent<RectTransform>();
            Engine.roots.Add(this);
        }

        public bool activeSelf { get; private set; } = true;

        public bool activeInHierarchy
        {
            get { return activeSelf && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); }
        }

        public Transform transform
        {
            get { return (Transform)components[0]; }
        }

        public void SetActive(bool value)
        {
            // Only the flag changes, with no OnEnable or OnDisable call, which Unity makes for the
            // behaviours on the object and on its children.
            activeSelf = value;
        }

        public T GetComponent<T>()
        {
            return components.OfType<T>().FirstOrDefault();
        }

        public T AddComponent<T>() where T : Component
        {
            return (T)AddComponent(typeof(T));
        }

        public Component AddComponent(Type type)
        {
            // No Awake or OnEnable runs when a component is added, and Awake is never called in
            // this stub; Unity calls Awake at once for a component added to an active object.
            Component component = (Component)Activator.CreateInstance(type);
            component.gameObject = this;
            components.Add(component);
            return component;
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

    public class Transform : Component
    {
        Transform parentTransform;
        internal readonly List<Transform> children = new List<Transform>();

        public Vector3 localScale { get; set; } = new Vector3(1f, 1f, 1f);
        public Vector3 localEulerAngles { get; set; }

        public Transform parent
        {
            get { return parentTransform; }
            set { SetParent(value); }
        }

        public int childCount
        {
            get { return children.Count; }
        }

        public Transform GetChild(int index)
        {
            return children[index];
        }

        public void SetParent(Transform newParent)
        {
            if (parentTransform != null)
            {
                parentTransform.children.Remove(this);
            }
            else
            {
                Engine.roots.Remove(gameObject);
            }
            parentTransform = newParent;
            if (newParent != null)
            {
                newParent.children.Add(this);
            }
            else
            {
                Engine.roots.Add(gameObject);
            }
        }

        /// <summary>
        /// Finds a descendant by a slash-separated path of names, active or not; null when absent.
        /// </summary>
        public Transform Find(string path)
        {
            Transform found = this;
            foreach (string part in path.Split('/'))
            {
                found = found.children.FirstOrDefault(child => child.name == part);
                if (found == null)
                {
                    return null;
                }
            }
            return found;
        }

        public Transform FindChild(string path)
        {
            return Find(path);
        }
    }

    public class RectTransform : Transform
    {
    }

    public class MonoBehaviour : Component
    {
        internal bool started;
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

    [AttributeUsage(AttributeTargets.Field)]
    public class HideInInspector : Attribute
    {
    }

    public static class Debug
    {
        public static void Log(object message)
        {
            Console.Error.WriteLine(message);
        }
    }

    public static class Mathf
    {
        public static int Max(int a, int b)
        {
            return Math.Max(a, b);
        }
    }

    public static class Time
    {
        public static float deltaTime { get; internal set; }
    }

    public static class Application
    {
        public static event Action quitting;

        public static void Quit()
        {
            // Only raises quitting and leaves the process running; a Unity player closes after it,
            // and the Editor ignores Quit.
            quitting?.Invoke();
        }
    }

    public class TextAsset : Object
    {
        public string text;

        public override string ToString()
        {
            return text;
        }
    }

    public class Sprite : Object
    {
    }

    /// <summary>
    /// Loads from the Resources folder beside the program: text from .json or .txt, sprites from
    /// .png (named after the file); null when no file fits.
    /// </summary>
    public static class Resources
    {
        public static Object Load(string path)
        {
            // Without a type, this stub looks only for text, while Unity's untyped Load returns
            // whatever asset is at the path.
            return Load(path, typeof(TextAsset));
        }

        public static Object Load(string path, Type type)
        {
            string file = Path.Combine(AppContext.BaseDirectory, "Resources", path);
            if (type == typeof(Sprite))
            {
                return File.Exists(file + ".png") ? new Sprite { name = Path.GetFileName(path) } : null;
            }
            string text = new[] { ".json", ".txt" }.Select(extension => file + extension).FirstOrDefault(File.Exists);
            return text == null ? null : new TextAsset { name = Path.GetFileName(path), text = File.ReadAllText(text) };
        }
    }

    /// <summary>
    /// Integer preferences, read from PlayerPrefs.txt in the working directory at first use and
    /// written back by Save.
    /// </summary>
    public static class PlayerPrefs
    {
        const string file = "PlayerPrefs.txt";
        static Dictionary<string, int> values;

        static Dictionary<string, int> Values
        {
            get
            {
                if (values == null)
                {
                    values = File.Exists(file)
                        ? File.ReadAllLines(file).Select(line => line.Split('=')).ToDictionary(pair => pair[0], pair => int.Parse(pair[1]))
                        : new Dictionary<string, int>();
                }
                return values;
            }
        }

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
        }

        public static void Save()
        {
            // Only integers are kept, written as key=value lines; Unity's PlayerPrefs also stores
            // floats and strings.
            File.WriteAllLines(file, Values.Select(pair => pair.Key + "=" + pair.Value));
        }

        public static void DeleteAll()
        {
            values = new Dictionary<string, int>();
            Save();
        }
    }

    /// <summary>
    /// The engine's part for the host and tests: the frame step, a click, and a new empty scene.
    /// </summary>
    public static class Engine
    {
        internal static readonly List<GameObject> roots = new List<GameObject>();

        public static void NewScene()
        {
            roots.Clear();
        }

        /// <summary>
        /// One frame: each behaviour active in the hierarchy gets Start once, then Update.
        /// Objects made or shown during the frame start on the next one.
        /// </summary>
        public static void Step(float deltaTime)
        {
            Time.deltaTime = deltaTime;
            List<MonoBehaviour> behaviours = new List<MonoBehaviour>();
            foreach (GameObject root in roots.ToArray())
            {
                Collect(root.transform, behaviours);
            }
            foreach (MonoBehaviour behaviour in behaviours)
            {
                if (!behaviour.started && behaviour.gameObject.activeInHierarchy)
                {
                    behaviour.started = true;
                    Call(behaviour, "Start");
                }
            }
            foreach (MonoBehaviour behaviour in behaviours)
            {
                if (behaviour.started && behaviour.gameObject.activeInHierarchy)
                {
                    Call(behaviour, "Update");
                }
            }
        }

        static void Collect(Transform transform, List<MonoBehaviour> behaviours)
        {
            if (transform.gameObject.activeSelf)
            {
                behaviours.AddRange(transform.gameObject.components.OfType<MonoBehaviour>());
                foreach (Transform child in transform.children)
                {
                    Collect(child, behaviours);
                }
            }
        }

        static void Call(MonoBehaviour behaviour, string method)
        {
            for (Type type = behaviour.GetType(); type != typeof(MonoBehaviour); type = type.BaseType)
            {
                MethodInfo info = type.GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly, null, Type.EmptyTypes, null);
                if (info != null)
                {
                    // An exception passes straight out and ends the whole Step, so later
                    // behaviours miss this frame's call; Unity logs an exception from Start or
                    // Update and goes on with the others.
                    info.Invoke(behaviour, BindingFlags.DoNotWrapExceptions, null, null, null);
                    return;
                }
            }
        }

        /// <summary>
        /// Clicks a target active in the hierarchy: a Button invokes onClick, a Toggle flips isOn.
        /// False when it is inactive or holds neither.
        /// </summary>
        public static bool Click(GameObject target)
        {
            UI.Button button = target.GetComponent<UI.Button>();
            UI.Toggle toggle = target.GetComponent<UI.Toggle>();
            // Buttons here have no interactable state, so any active Button fires; Unity skips a
            // Button that is not interactable.
            if (!target.activeInHierarchy || (button == null && toggle == null))
            {
                return false;
            }
            if (button != null)
            {
                button.onClick.Invoke();
            }
            else
            {
                toggle.isOn = !toggle.isOn;
            }
            return true;
        }
    }
}
