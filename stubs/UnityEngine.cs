// A plain stand-in for the Unity engine (UnityEngine and UnityEngine.UI), not Unity itself: only the
// members the game's scripts call, plus Engine, through which a host plays the Unity player's part
// (registers the levels, clicks objects, presses keys and runs the frames).
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public class Object
    {
        static int lastId;
        readonly int id = ++lastId;
        public string name;

        public int GetInstanceID()
        {
            return id;
        }

        /// <summary>
        /// The cast throws for a component, which Unity accepts, keeping that component's
        /// GameObject.
        /// </summary>
        public static void DontDestroyOnLoad(Object target)
        {
            ((GameObject)target).kept = true;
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
    }

    public class GameObject : Object
    {
        internal static readonly List<GameObject> all = new List<GameObject>();
        internal readonly List<Component> components = new List<Component>();
        internal bool kept;
        public string tag = "Untagged";
        public readonly Transform transform;

        public GameObject(string name)
        {
            this.name = name;
            transform = new Transform { gameObject = this };
            all.Add(this);
        }

        public bool activeSelf { get; private set; } = true;

        public void SetActive(bool value)
        {
            activeSelf = value;
        }

        // Like Unity's serializer, gives each public List field an empty list.
        public Component AddComponent(Type type)
        {
            Component component = (Component)Activator.CreateInstance(type);
            component.gameObject = this;
            foreach (FieldInfo field in type.GetFields())
            {
                if (field.FieldType.IsGenericType && field.FieldType.GetGenericTypeDefinition() == typeof(List<>))
                {
                    field.SetValue(component, Activator.CreateInstance(field.FieldType));
                }
            }
            components.Add(component);
            return component;
        }

        public T AddComponent<T>() where T : Component
        {
            return (T)AddComponent(typeof(T));
        }

        public T GetComponent<T>() where T : class
        {
            return components.OfType<T>().FirstOrDefault();
        }

        public T[] GetComponents<T>()
        {
            return components.OfType<T>().ToArray();
        }

        public T GetComponentInChildren<T>() where T : class
        {
            // Inactive children are searched too here; Unity's overload without includeInactive
            // skips inactive GameObjects.
            return GetComponent<T>() ?? transform.children.Select(child => child.gameObject.GetComponentInChildren<T>()).FirstOrDefault(found => found != null);
        }

        public static GameObject[] FindGameObjectsWithTag(string tag)
        {
            return all.Where(g => g.activeSelf && g.tag == tag).ToArray();
        }
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }

        public Transform transform
        {
            get { return gameObject.transform; }
        }

        public T GetComponent<T>() where T : class
        {
            return gameObject.GetComponent<T>();
        }

        public T[] GetComponents<T>()
        {
            return gameObject.GetComponents<T>();
        }
    }

    public class Transform : Component
    {
        internal readonly List<Transform> children = new List<Transform>();
        public Vector3 position;
        public Vector3 localScale = new Vector3(1, 1, 1);

        /// <summary>
        /// Only adds to the new parent's list: no parent link is kept and an old parent keeps the
        /// child, unlike Unity, which moves it.
        /// </summary>
        public void SetParent(Transform parent)
        {
            parent.children.Add(this);
        }

        public Transform Find(string name)
        {
            return children.FirstOrDefault(child => child.gameObject.name == name);
        }
    }

    public class MonoBehaviour : Component
    {
        internal bool started;

        public void StartCoroutine(IEnumerator routine)
        {
            Engine.Start(new Engine.Routine { owner = this, body = routine });
        }

        // Start, Update and OnMouseDown are private messages, called by name.
        internal void Send(string message)
        {
            MethodInfo method = GetType().GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
            if (method != null)
            {
                method.Invoke(this, BindingFlags.DoNotWrapExceptions, null, null, null);
            }
        }
    }

    public class Camera : Component
    {
        public static Camera main
        {
            get { return GameObject.FindGameObjectsWithTag("MainCamera").Select(g => g.GetComponent<Camera>()).FirstOrDefault(); }
        }
    }

    public class AudioClip : Object
    {
    }

    public class AudioSource : Component
    {
        public AudioClip clip;
        public bool isPlaying;

        /// <summary>
        /// Prints the clip's name instead of playing it, and isPlaying never goes back to false,
        /// unlike Unity, where it clears once the clip ends.
        /// </summary>
        public void Play()
        {
            isPlaying = true;
            Console.WriteLine("plays " + clip.name);
        }
    }

    public class ParticleSystem : Component
    {
        public bool isPlaying;

        /// <summary>
        /// An empty body here, where Unity's Simulate fast-forwards the system by t seconds.
        /// </summary>
        public void Simulate(float t)
        {
        }

        public void Play()
        {
            isPlaying = true;
            Console.WriteLine("plays " + gameObject.name);
        }
    }

    public class Material : Object
    {
    }

    public class MeshRenderer : Component
    {
        public Material material;
    }

    [AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
    public class RequireComponent : Attribute
    {
        /// <summary>
        /// The type is ignored, so AddComponent adds no required component, unlike Unity.
        /// </summary>
        public RequireComponent(Type type)
        {
        }
    }

    public class WaitForSeconds
    {
        internal readonly float seconds;

        public WaitForSeconds(float seconds)
        {
            this.seconds = seconds;
        }
    }

    public static class Time
    {
        /// <summary>
        /// A fixed 1/60 s for every frame, where Unity's deltaTime is the measured time of the last
        /// frame.
        /// </summary>
        public const float deltaTime = 1f / 60f;
    }

    public static class Input
    {
        /// <summary>
        /// An unknown key name gives false here, where Unity throws.
        /// </summary>
        public static bool GetKeyDown(string name)
        {
            return Engine.keysDown.Contains(name);
        }
    }

    public static class Application
    {
        public static int loadedLevel { get; private set; }

        public static int levelCount
        {
            get { return Engine.levels.Count; }
        }

        public static void LoadLevel(int index)
        {
            Engine.levelToLoad = index;
        }

        internal static void Load()
        {
            loadedLevel = Engine.levelToLoad;
            Engine.levelToLoad = -1;
            Engine.levels[loadedLevel]();
        }
    }

    public static class Random
    {
        static readonly System.Random random = new System.Random();

        public static int Range(int min, int max)
        {
            return random.Next(min, max);
        }
    }

    public static class Debug
    {
        public static void Log(object message)
        {
            Console.WriteLine(message);
        }
    }

    // Not Unity's: what the Unity player does, for a host to drive.
    public static class Engine
    {
        internal class Routine
        {
            internal MonoBehaviour owner;
            internal IEnumerator body;
            internal int due;
        }

        public static readonly List<Action> levels = new List<Action>();
        internal static int levelToLoad = -1;
        internal static HashSet<string> keysDown = new HashSet<string>();
        static HashSet<string> keysPressed = new HashSet<string>();
        static readonly List<GameObject> clicked = new List<GameObject>();
        static readonly List<Routine> routines = new List<Routine>();
        static int frame;

        public static void Click(GameObject target)
        {
            clicked.Add(target);
        }

        public static void Press(string key)
        {
            keysPressed.Add(key);
        }

        public static void Run(float seconds)
        {
            for (int i = 0; i < Math.Round(seconds / Time.deltaTime); i++)
            {
                Frame();
            }
        }

        public static void Frame()
        {
            frame++;
            keysDown = keysPressed;
            keysPressed = new HashSet<string>();
            GameObject[] live = GameObject.all.Where(g => g.activeSelf).ToArray();
            foreach (MonoBehaviour behaviour in live.SelectMany(g => g.GetComponents<MonoBehaviour>()).Where(b => !b.started))
            {
                behaviour.started = true;
                behaviour.Send("Start");
            }
            foreach (MonoBehaviour behaviour in clicked.SelectMany(g => g.GetComponents<MonoBehaviour>()).ToArray())
            {
                behaviour.Send("OnMouseDown");
            }
            clicked.Clear();
            foreach (MonoBehaviour behaviour in live.SelectMany(g => g.GetComponents<MonoBehaviour>()).Where(b => b.started))
            {
                behaviour.Send("Update");
            }
            foreach (Routine routine in routines.Where(r => r.due <= frame).ToArray())
            {
                Step(routine);
            }
            if (levelToLoad >= 0)
            {
                GameObject.all.RemoveAll(g => !g.kept);
                routines.RemoveAll(r => !GameObject.all.Contains(r.owner.gameObject));
                Application.Load();
            }
        }

        internal static void Start(Routine routine)
        {
            routines.Add(routine);
            Step(routine);
        }

        // Runs a routine to its next yield: `yield return 0` resumes it in the next frame,
        // a WaitForSeconds once that much game time has passed.
        static void Step(Routine routine)
        {
            if (!routine.body.MoveNext())
            {
                routines.Remove(routine);
                return;
            }
            WaitForSeconds wait = routine.body.Current as WaitForSeconds;
            routine.due = frame + (wait == null ? 1 : (int)Math.Ceiling(wait.seconds / Time.deltaTime - 0.001f));
        }
    }
}

namespace UnityEngine.UI
{
    public class Text : Component
    {
        public string text;
    }
}
