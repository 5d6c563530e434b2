// Stand-in for the Unity engine and player (UnityEngine with its UI, SceneManagement, AI and
// Advertisements parts): only the members that the game's scripts, the host in example/ and the
// tests call. It builds no scene of its own, draws nothing and plays nothing: it runs the scripts'
// messages frame by frame, moves NavMesh agents on one flat plane, checks sphere colliders, keeps
// PlayerPrefs, and prints a line for each sound played, texture drawn, URL opened, log and scene.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    /// <summary>
    /// The player's part: the scenes in build order (each built in code by the host), the frame
    /// loop, and what the host reads back.
    /// </summary>
    public static class Engine
    {
        public const double frameTime = 0.02;
        public static readonly List<(string name, Action build)> scenes = new List<(string, Action)>();
        /// <summary>Every object of the loaded scene, active or not; prefabs are not in it.</summary>
        public static readonly List<GameObject> objects = new List<GameObject>();
        /// <summary>Names of the textures drawn in the last frame.</summary>
        public static List<string> drawn = new List<string>();
        public static bool quit;

        internal static bool building;
        internal static double time;
        internal static int loaded, pending = -1;
        internal static List<string> drawing = new List<string>();
        internal static readonly List<Routine> routines = new List<Routine>();
        internal static readonly Dictionary<GameObject, double> destroyAt = new Dictionary<GameObject, double>();
        static HashSet<(Collider, Collider)> touching = new HashSet<(Collider, Collider)>();
        static double fixedTime;
        const BindingFlags Any = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic;

        /// <summary>Takes an object out of the scene and keeps it as a prefab.</summary>
        public static GameObject Prefab(GameObject gameObject)
        {
            objects.Remove(gameObject);
            gameObject.inScene = false;
            return gameObject;
        }

        /// <summary>Destroys the scene's objects, builds scene index and wakes its active objects.</summary>
        public static void Load(int index)
        {
            foreach (GameObject o in objects)
                o.destroyed = true;
            objects.Clear();
            routines.Clear();
            destroyAt.Clear();
            touching.Clear();
            drawn.Clear();
            loaded = index;
            building = true;
            try { scenes[index].build(); }
            finally { building = false; }
            Print("scene: " + scenes[index].name);
            foreach (GameObject o in objects.ToArray())
                if (o.activeInHierarchy)
                    o.Wake();
            Starts();
        }

        /// <summary>Start, once, for each enabled script that has not had it; no tap comes before this.</summary>
        static void Starts()
        {
            foreach (MonoBehaviour b in Live<MonoBehaviour>())
                if (!b.started && b.enabled)
                {
                    b.started = true;
                    Send(b, "Start");
                }
        }

        /// <summary>Runs one frame of 1/50 s, scaled by Time.timeScale.</summary>
        public static void Frame()
        {
            double step = frameTime * Time.timeScale;
            time += step;
            Starts();
            for (fixedTime += step; fixedTime >= frameTime - 1e-9; fixedTime -= frameTime)
            {
                foreach (MonoBehaviour b in Live<MonoBehaviour>())
                    if (b.started)
                        Send(b, "FixedUpdate");
                Triggers();
            }
            foreach (MonoBehaviour b in Live<MonoBehaviour>())
                if (b.started)
                    Send(b, "Update");
            foreach (AI.NavMeshAgent agent in Live<AI.NavMeshAgent>())
                agent.Move((float)step);
            foreach (Routine r in routines.ToArray())
                if (!r.done && time >= r.at - 1e-6)
                    r.Run();
            routines.RemoveAll(r => r.done);
            drawing = new List<string>();
            foreach (EventType type in new[] { EventType.Layout, EventType.Repaint })
            {
                Event.current.type = type;
                foreach (MonoBehaviour b in Live<MonoBehaviour>())
                    if (b.started)
                        Send(b, "OnGUI");
            }
            foreach (string texture in drawing.Distinct())
                if (!drawn.Contains(texture))
                    Print("draw: " + texture);
            drawn = drawing;
            foreach (KeyValuePair<GameObject, double> d in destroyAt.ToArray())
                if (time >= d.Value - 1e-6)
                {
                    d.Key.destroyed = true;
                    destroyAt.Remove(d.Key);
                }
            objects.RemoveAll(o => o.destroyed);
            if (pending >= 0)
            {
                int next = pending;
                pending = -1;
                Load(next);
            }
        }

        internal static void Print(string line)
        {
            Console.WriteLine(line);
        }

        internal static T[] Live<T>()
        {
            return objects.Where(o => o.activeInHierarchy).SelectMany(o => o.components.OfType<T>()).ToArray();
        }

        internal static MethodInfo Method(Component c, string name)
        {
            return c.GetType().GetMethod(name, Any);
        }

        /// <summary>Calls a message on an enabled behaviour of an active object, if it has one.</summary>
        internal static void Send(Behaviour b, string name, params object[] args)
        {
            MethodInfo m = Method(b, name);
            if (m != null && b.enabled && b.gameObject.activeInHierarchy)
                Call(() => m.Invoke(b, args));
        }

        /// <summary>Runs script code; as in Unity, an exception is printed and the frame goes on.</summary>
        internal static void Call(Action code)
        {
            try { code(); }
            catch (Exception e)
            {
                while (e is TargetInvocationException && e.InnerException != null)
                    e = e.InnerException;
                Print("exception: " + e.GetType().Name + ": " + e.Message);
            }
        }

        static void Triggers()
        {
            Collider[] colliders = Live<Collider>();
            HashSet<(Collider, Collider)> now = new HashSet<(Collider, Collider)>();
            for (int i = 0; i < colliders.Length; i++)
                for (int j = i + 1; j < colliders.Length; j++)
                {
                    Collider a = colliders[i], b = colliders[j];
                    // Any overlapping pair with at least one trigger counts, with no Rigidbody
                    // needed. In Unity, a trigger message needs a Rigidbody on one of the two
                    // objects. Every collider here is a sphere of its radius.
                    if ((a.isTrigger || b.isTrigger) && a.gameObject != b.gameObject
                        && Vector3.Distance(a.transform.position, b.transform.position) <= a.radius + b.radius)
                        now.Add((a, b));
                }
            foreach ((Collider a, Collider b) in now.Where(p => !touching.Contains(p)))
                Tell(a, b, "OnTriggerEnter");
            foreach ((Collider a, Collider b) in touching.Where(p => !now.Contains(p)))
                if (a.gameObject.activeInHierarchy && b.gameObject.activeInHierarchy)
                    Tell(a, b, "OnTriggerExit");
            touching = now;
        }

        static void Tell(Collider a, Collider b, string message)
        {
            foreach (MonoBehaviour m in a.gameObject.components.OfType<MonoBehaviour>())
                Send(m, message, b);
            foreach (MonoBehaviour m in b.gameObject.components.OfType<MonoBehaviour>())
                Send(m, message, a);
        }
    }

    /// <summary>A coroutine, or a method called by InvokeRepeating, due at a scaled time.</summary>
    internal class Routine
    {
        internal MonoBehaviour owner;
        internal IEnumerator steps;
        internal string method;
        internal double at, rate;
        internal bool done;

        internal void Run()
        {
            if (owner.gameObject.destroyed || steps != null && !owner.gameObject.activeInHierarchy)
                done = true;
            else if (steps == null)
            {
                at += rate;
                Engine.Send(owner, method);
            }
            else
                Next();
        }

        internal void Next()
        {
            bool more = false;
            Engine.Call(() => more = steps.MoveNext());
            done = !more;
            WaitForSeconds wait = more ? steps.Current as WaitForSeconds : null;
            at = Engine.time + (wait == null ? 0 : wait.seconds);
        }
    }

    public class Object
    {
        public string name;

        public static T Instantiate<T>(T original) where T : Object
        {
            Transform from = original is GameObject o ? o.transform : ((Component)(Object)original).transform;
            return Instantiate(original, from.position, from.rotation);
        }

        /// <summary>
        /// Puts a copy of original's object into the scene, with copies of its components; the
        /// copies' references to that object or its components point to the copy's.
        /// </summary>
        public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation) where T : Object
        {
            GameObject from = original as GameObject ?? ((Component)(Object)original).gameObject;
            GameObject copy = new GameObject(from.name + "(Clone)") { tag = from.tag, layer = from.layer, active = false };
            copy.components.Clear();
            foreach (Component c in from.components)
            {
                // MemberwiseClone shares every reference field, so arrays and lists are the same
                // object in the original and in all its copies. Unity instead gives each instance
                // its own copy of serialized arrays and lists. Only Animator's override copies its
                // bools.
                Component k = c.Copy();
                k.gameObject = copy;
                k.awoke = k.started = false;
                copy.components.Add(k);
            }
            foreach (Component k in copy.components)
                foreach (FieldInfo f in k.GetType().GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic))
                {
                    object value = f.GetValue(k);
                    if (value == from)
                        f.SetValue(k, copy);
                    else if (value is Component c && c.gameObject == from)
                        f.SetValue(k, copy.components[from.components.IndexOf(c)]);
                }
            copy.transform.position = position;
            copy.transform.rotation = rotation;
            copy.SetActive(from.active);
            return original is GameObject ? (T)(Object)copy : (T)(Object)copy.components[from.components.IndexOf((Component)(Object)original)];
        }

        /// <summary>Destroys a GameObject at the end of this frame, or once t scaled seconds have passed.</summary>
        public static void Destroy(Object obj, float t = 0f)
        {
            // Only a GameObject can be destroyed here: a component throws InvalidCastException,
            // where Unity removes just that component. With t of 0, the object is marked destroyed
            // at once, so Find, tag searches and messages skip it for the rest of the frame. Unity
            // keeps it until the frame's end.
            if (t > 0f)
                Engine.destroyAt[(GameObject)obj] = Engine.time + t;
            else
                ((GameObject)obj).destroyed = true;
        }
    }

    public class GameObject : Object
    {
        internal readonly List<Component> components = new List<Component>();
        internal bool active = true, inScene = true, destroyed;
        public string tag = "Untagged";
        public int layer;

        public GameObject(string name)
        {
            this.name = name;
            AddComponent<Transform>();
            Engine.objects.Add(this);
        }

        public Transform transform { get { return (Transform)components[0]; } }

        public bool activeInHierarchy { get { return active && inScene && !destroyed; } }

        public void SetActive(bool value)
        {
            bool was = activeInHierarchy;
            active = value;
            if (!was && activeInHierarchy && !Engine.building)
                Wake();
        }

        /// <summary>Awake, once, for each script of an object that has become active.</summary>
        internal void Wake()
        {
            foreach (MonoBehaviour m in components.OfType<MonoBehaviour>().ToArray())
                if (!m.awoke)
                {
                    m.awoke = true;
                    MethodInfo awake = Engine.Method(m, "Awake");
                    if (awake != null)
                        Engine.Call(() => awake.Invoke(m, null));
                }
        }

        public T AddComponent<T>() where T : Component, new()
        {
            T c = new T();
            c.gameObject = this;
            components.Add(c);
            if (activeInHierarchy && !Engine.building)
                Wake();
            return c;
        }

        public T GetComponent<T>()
        {
            return components.OfType<T>().FirstOrDefault();
        }

        public bool CompareTag(string tag)
        {
            return this.tag == tag;
        }

        /// <summary>Calls the named method on every script of this object that has one.</summary>
        public void SendMessage(string methodName, object value = null)
        {
            bool received = false;
            foreach (MonoBehaviour m in components.OfType<MonoBehaviour>().ToArray())
            {
                MethodInfo method = Engine.Method(m, methodName);
                if (method == null)
                    continue;
                received = true;
                object[] args = method.GetParameters().Length == 0 ? null : new[] { value };
                Engine.Call(() => method.Invoke(m, args));
            }
            if (!received)
                Debug.LogError("SendMessage " + methodName + " has no receiver on " + name);
        }

        public static GameObject Find(string name)
        {
            return Engine.objects.FirstOrDefault(o => o.activeInHierarchy && o.name == name);
        }

        public static GameObject FindWithTag(string tag)
        {
            return FindGameObjectsWithTag(tag).FirstOrDefault();
        }

        public static GameObject[] FindGameObjectsWithTag(string tag)
        {
            return Engine.objects.Where(o => o.activeInHierarchy && o.tag == tag).ToArray();
        }
    }

    public class Component : Object
    {
        internal bool awoke, started;

        public GameObject gameObject { get; internal set; }

        public Transform transform { get { return gameObject.transform; } }

        public T GetComponent<T>()
        {
            return gameObject.GetComponent<T>();
        }

        public bool CompareTag(string tag)
        {
            return gameObject.CompareTag(tag);
        }

        internal virtual Component Copy()
        {
            return (Component)MemberwiseClone();
        }
    }

    public class Behaviour : Component
    {
        public bool enabled = true;
    }

    public class MonoBehaviour : Behaviour
    {
        /// <summary>Runs the named coroutine to its first yield now, and on from there in later frames.</summary>
        public void StartCoroutine(string methodName)
        {
            Routine r = new Routine { owner = this };
            Engine.routines.Add(r);
            // If no method has that name, Method gives null and Call prints a
            // NullReferenceException, where Unity logs that the coroutine could not be started.
            Engine.Call(() => r.steps = (IEnumerator)Engine.Method(this, methodName).Invoke(this, null));
            if (r.steps == null)
                r.done = true;
            else
                r.Next();
        }

        public void InvokeRepeating(string methodName, float time, float repeatRate)
        {
            Engine.routines.Add(new Routine { owner = this, method = methodName, at = Engine.time + time, rate = repeatRate });
        }
    }

    public class Transform : Component
    {
        public Vector3 position;
        public Quaternion rotation;

        /// <summary>Turns so that forward points at target.</summary>
        public void LookAt(Transform target)
        {
            Vector3 d = target.position - position;
            rotation = Quaternion.Euler(MathF.Atan2(-d.y, MathF.Sqrt(d.x * d.x + d.z * d.z)) * Quaternion.degrees,
                MathF.Atan2(d.x, d.z) * Quaternion.degrees, 0f);
        }

        public Vector3 InverseTransformPoint(Vector3 position)
        {
            return rotation.Undo(position - this.position);
        }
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

        public static Vector3 forward { get { return new Vector3(0f, 0f, 1f); } }

        public float magnitude { get { return MathF.Sqrt(x * x + y * y + z * z); } }

        public static Vector3 operator +(Vector3 a, Vector3 b) { return new Vector3(a.x + b.x, a.y + b.y, a.z + b.z); }

        public static Vector3 operator -(Vector3 a, Vector3 b) { return new Vector3(a.x - b.x, a.y - b.y, a.z - b.z); }

        public static Vector3 operator *(Vector3 a, float d) { return new Vector3(a.x * d, a.y * d, a.z * d); }

        public static float Distance(Vector3 a, Vector3 b)
        {
            return (a - b).magnitude;
        }

        /// <summary>The angle in degrees between two directions; 0 when either has no length.</summary>
        public static float Angle(Vector3 from, Vector3 to)
        {
            float lengths = from.magnitude * to.magnitude;
            if (lengths == 0f)
                return 0f;
            float cos = (from.x * to.x + from.y * to.y + from.z * to.z) / lengths;
            return MathF.Acos(Math.Clamp(cos, -1f, 1f)) * Quaternion.degrees;
        }

        public override string ToString()
        {
            return FormattableString.Invariant($"({x:0.0}, {y:0.0}, {z:0.0})");
        }
    }

    /// <summary>A rotation kept as Euler angles, turned in Unity's order: z, then x, then y.</summary>
    public struct Quaternion
    {
        internal const float degrees = 180f / MathF.PI;
        Vector3 angles;

        public static Quaternion identity { get { return new Quaternion(); } }

        public static Quaternion Euler(float x, float y, float z)
        {
            return new Quaternion { angles = new Vector3(x, y, z) };
        }

        public static Quaternion Euler(Vector3 euler)
        {
            return new Quaternion { angles = euler };
        }

        /// <summary>The angles, each within 0 to 360.</summary>
        public Vector3 eulerAngles
        {
            get { return new Vector3(Wrap(angles.x), Wrap(angles.y), Wrap(angles.z)); }
        }

        static float Wrap(float angle)
        {
            return (angle % 360f + 360f) % 360f;
        }

        public static Vector3 operator *(Quaternion rotation, Vector3 point)
        {
            Vector3 a = rotation.angles;
            return Turn(Turn(Turn(point, 2, a.z), 0, a.x), 1, a.y);
        }

        internal Vector3 Undo(Vector3 point)
        {
            return Turn(Turn(Turn(point, 1, -angles.y), 0, -angles.x), 2, -angles.z);
        }

        /// <summary>Turns v by angle degrees about axis 0 (x), 1 (y) or 2 (z).</summary>
        static Vector3 Turn(Vector3 v, int axis, float angle)
        {
            (float s, float c) = MathF.SinCos(angle / degrees);
            if (axis == 0)
                return new Vector3(v.x, c * v.y - s * v.z, s * v.y + c * v.z);
            if (axis == 1)
                return new Vector3(c * v.x + s * v.z, v.y, c * v.z - s * v.x);
            return new Vector3(c * v.x - s * v.y, s * v.x + c * v.y, v.z);
        }
    }

    public static class Mathf
    {
        public static float Abs(float f) { return Math.Abs(f); }

        public static float Sqrt(float f) { return MathF.Sqrt(f); }

        public static float Pow(float f, float p) { return MathF.Pow(f, p); }
    }

    public static class Random
    {
        static readonly System.Random random = new System.Random();

        /// <summary>From minInclusive up to, not including, maxExclusive.</summary>
        public static int Range(int minInclusive, int maxExclusive)
        {
            return random.Next(minInclusive, maxExclusive);
        }

        public static Vector3 insideUnitSphere
        {
            get
            {
                while (true)
                {
                    Vector3 v = new Vector3(random.NextSingle() * 2f - 1f, random.NextSingle() * 2f - 1f, random.NextSingle() * 2f - 1f);
                    if (v.magnitude <= 1f)
                        return v;
                }
            }
        }
    }

    public struct Rect
    {
        public float x, y, width, height;

        public Rect(float x, float y, float width, float height)
        {
            this.x = x;
            this.y = y;
            this.width = width;
            this.height = height;
        }
    }

    public static class Time
    {
        public static float timeScale = 1f;
    }

    public static class Input
    {
        /// <summary>Fingers down this frame, as the host sets them.</summary>
        public static int touchCount;
        /// <summary>Mouse buttons held this frame, as the host sets them.</summary>
        public static bool[] mouseButton = new bool[3];

        public static bool GetMouseButton(int button)
        {
            return mouseButton[button];
        }
    }

    /// <summary>Saved ints, in memory and, once the host names one, in a key=value text file.</summary>
    public static class PlayerPrefs
    {
        public static readonly SortedDictionary<string, int> values = new SortedDictionary<string, int>(StringComparer.Ordinal);
        static string file;

        public static void Open(string path)
        {
            file = path;
            values.Clear();
            if (File.Exists(path))
                foreach (string line in File.ReadAllLines(path).Where(l => l.Contains('=')))
                    values[line.Substring(0, line.IndexOf('=')).Trim()] = int.Parse(line.Substring(line.IndexOf('=') + 1));
        }

        public static int GetInt(string key)
        {
            int value;
            return values.TryGetValue(key, out value) ? value : 0;
        }

        public static void SetInt(string key, int value)
        {
            values[key] = value;
            Save();
        }

        public static void DeleteAll()
        {
            values.Clear();
            Save();
        }

        static void Save()
        {
            if (file != null)
                File.WriteAllLines(file, values.Select(p => p.Key + "=" + p.Value));
        }
    }

    public static class Application
    {
        public static int loadedLevel { get { return Engine.loaded; } }

        public static void Quit()
        {
            Engine.Print("quit");
            Engine.quit = true;
        }

        public static void OpenURL(string url)
        {
            Engine.Print("open: " + url);
        }

        /// <summary>Loads the scene at index in build order at the end of this frame.</summary>
        public static void LoadLevel(int index)
        {
            Engine.pending = index;
        }
    }

    public static class Debug
    {
        public static void LogWarning(object message) { Engine.Print("warning: " + message); }

        public static void LogError(object message) { Engine.Print("error: " + message); }
    }

    public static class Screen
    {
        /// <summary>
        /// Fixed at 1280 by 720, unlike Unity, which reports the real window size.
        /// </summary>
        public static int width { get { return 1280; } }

        public static int height { get { return 720; } }
    }

    public static class GUI
    {
        public static void DrawTexture(Rect position, Texture image)
        {
            // Only the texture's name is recorded; position is ignored and nothing is drawn.
            Engine.drawing.Add(image.name);
        }
    }

    public enum EventType { Layout, Repaint }

    /// <summary>The GUI event being handled: each frame sends OnGUI a layout event, then a repaint.</summary>
    public class Event
    {
        public static readonly Event current = new Event();
        public EventType type;
    }

    public class Texture : Object { }

    public class Sprite : Object { }

    public class AudioClip : Object { }

    public class AudioSource : Behaviour
    {
        public AudioClip clip;

        public void PlayOneShot(AudioClip clip)
        {
            Engine.Print("sound: " + clip.name);
        }

        public void Play()
        {
            Engine.Print("sound: " + clip.name);
        }
    }

    public class Animator : Behaviour
    {
        /// <summary>The bool parameters set so far.</summary>
        public Dictionary<string, bool> bools = new Dictionary<string, bool>();

        public void SetBool(string name, bool value)
        {
            bools[name] = value;
        }

        public bool GetBool(string name)
        {
            bool value;
            return bools.TryGetValue(name, out value) && value;
        }

        internal override Component Copy()
        {
            Animator copy = (Animator)base.Copy();
            copy.bools = new Dictionary<string, bool>(bools);
            return copy;
        }
    }

    /// <summary>A sphere centred on the object's position.</summary>
    public class Collider : Component
    {
        public float radius = 0.5f;
        public bool isTrigger;
    }

    public struct LayerMask
    {
        public int value;

        public static implicit operator int(LayerMask mask) { return mask.value; }
    }

    public struct RaycastHit
    {
        public Transform transform;
    }

    public static class Physics
    {
        public const int AllLayers = -1;

        static IEnumerable<Collider> OnLayers(int layerMask)
        {
            return Engine.Live<Collider>().Where(c => (layerMask & 1 << c.gameObject.layer) != 0);
        }

        public static Collider[] OverlapSphere(Vector3 position, float radius, int layerMask)
        {
            return OnLayers(layerMask).Where(c => Vector3.Distance(c.transform.position, position) <= radius + c.radius).ToArray();
        }

        /// <summary>The first collider the segment enters, skipping any that holds the start point.</summary>
        public static bool Linecast(Vector3 start, Vector3 end, out RaycastHit hitInfo, int layerMask)
        {
            hitInfo = new RaycastHit();
            Vector3 line = end - start;
            float length = line.magnitude, nearest = float.MaxValue;
            foreach (Collider c in OnLayers(layerMask))
            {
                Vector3 o = c.transform.position - start;
                float along = (o.x * line.x + o.y * line.y + o.z * line.z) / length;
                float enter = along - MathF.Sqrt(c.radius * c.radius - (o.magnitude * o.magnitude - along * along));
                if (o.magnitude > c.radius && enter >= 0f && enter <= length && enter < nearest)
                {
                    nearest = enter;
                    hitInfo.transform = c.transform;
                }
            }
            return hitInfo.transform != null;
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

    public class HeaderAttribute : Attribute
    {
        public HeaderAttribute(string header) { }
    }

    public class SpaceAttribute : Attribute
    {
        public SpaceAttribute(float height) { }
    }

    public class SerializeField : Attribute { }

    public class HideInInspector : Attribute { }
}

namespace UnityEngine.UI
{
    public class Image : Behaviour
    {
        float fill = 1f;
        public Sprite sprite;

        /// <summary>Kept within 0 to 1.</summary>
        public float fillAmount
        {
            get { return fill; }
            set { fill = Math.Clamp(value, 0f, 1f); }
        }
    }

    public class Text : Behaviour
    {
        public string text;
    }
}

namespace UnityEngine.SceneManagement
{
    public static class SceneManager
    {
        /// <summary>Loads the named scene at the end of this frame.</summary>
        public static void LoadScene(string sceneName)
        {
            // An unknown name makes FindIndex give -1, which Frame reads as no pending load.
            // Nothing loads and nothing is logged, unlike Unity, which logs an error.
            Engine.pending = Engine.scenes.FindIndex(s => s.name == sceneName);
        }
    }
}

namespace UnityEngine.AI
{
    /// <summary>Walks straight on the one flat plane of this stand-in, turning to face its way.</summary>
    public class NavMeshAgent : Behaviour
    {
        public float speed = 3.5f;
        Vector3 target;
        bool hasTarget;

        public Vector3 destination
        {
            get { return target; }
            set { SetDestination(value); }
        }

        public bool SetDestination(Vector3 target)
        {
            if (!enabled)
            {
                Debug.LogError("the NavMeshAgent of " + gameObject.name + " is disabled: no destination set");
                return false;
            }
            this.target = target;
            hasTarget = true;
            return true;
        }

        internal void Move(float step)
        {
            Vector3 way = target - transform.position;
            way.y = 0f;
            float length = way.magnitude, reach = Math.Min(speed * step, length);
            if (!enabled || !hasTarget || reach <= 0f)
                return;
            transform.rotation = Quaternion.Euler(0f, MathF.Atan2(way.x, way.z) * Quaternion.degrees, 0f);
            transform.position = transform.position + way * (reach / length);
        }
    }

    public struct NavMeshHit
    {
        public Vector3 position;
    }

    public static class NavMesh
    {
        public const int AllAreas = -1;

        /// <summary>The whole plane is walkable, so the nearest point is the one given.</summary>
        public static bool SamplePosition(Vector3 sourcePosition, out NavMeshHit hit, float maxDistance, int areaMask)
        {
            // Always returns true with the given point, ignoring maxDistance and areaMask, unlike
            // Unity, which returns false when no NavMesh point lies within maxDistance.
            hit = new NavMeshHit { position = sourcePosition };
            return true;
        }
    }
}

namespace UnityEngine.Advertisements
{
    /// <summary>The Unity Ads package: the game only names the namespace.</summary>
    public static class Advertisement { }
}
