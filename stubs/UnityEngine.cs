// Stand-in for the Unity engine (UnityEngine, UnityEngine.UI, UnityEngine.EventSystems), which cannot be
// had here. It is not the engine: no renderer, no physics solver, no editor. It holds the members that
// the game's scripts call and runs their lifecycle as Unity does, one frame at a time through
// Engine.Frame, which the host (the example or a test) calls in the engine's place.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text.Json;

namespace UnityEngine
{
    public struct Vector2
    {
        public float x, y;
        public Vector2(float x, float y) { this.x = x; this.y = y; }
        public static Vector2 zero => new Vector2(0f, 0f);
        public static Vector2 down => new Vector2(0f, -1f);
        public float magnitude => (float)Math.Sqrt(x * x + y * y);
        public void Normalize() { float m = magnitude; this = m > 1e-5f ? new Vector2(x / m, y / m) : zero; }
        public static float Angle(Vector2 from, Vector2 to)
        {
            float d = from.magnitude * to.magnitude;
            return d < 1e-15f ? 0f : (float)Math.Acos(Math.Clamp((from.x * to.x + from.y * to.y) / d, -1f, 1f)) * Mathf.Rad2Deg;
        }
        public static Vector2 operator *(Vector2 a, float d) => new Vector2(a.x * d, a.y * d);
        public static bool operator ==(Vector2 a, Vector2 b) => (a.x - b.x) * (a.x - b.x) + (a.y - b.y) * (a.y - b.y) < 1e-10f;
        public static bool operator !=(Vector2 a, Vector2 b) => !(a == b);
        public static implicit operator Vector3(Vector2 v) => new Vector3(v.x, v.y, 0f);
        public static implicit operator Vector2(Vector3 v) => new Vector2(v.x, v.y);
        public override bool Equals(object other) => other is Vector2 v && this == v;
        public override int GetHashCode() => (x, y).GetHashCode();
        public override string ToString() => $"({x:0.00}, {y:0.00})";
    }

    public struct Vector3
    {
        public float x, y, z;
        public Vector3(float x, float y, float z = 0f) { this.x = x; this.y = y; this.z = z; }
        public static Vector3 zero => new Vector3(0f, 0f, 0f);
        public static Vector3 one => new Vector3(1f, 1f, 1f);
        public static Vector3 forward => new Vector3(0f, 0f, 1f);
        public float magnitude => (float)Math.Sqrt(x * x + y * y + z * z);
        public Vector3 normalized { get { float m = magnitude; return m > 1e-5f ? this * (1f / m) : zero; } }
        public static Vector3 Cross(Vector3 a, Vector3 b) => new Vector3(a.y * b.z - a.z * b.y, a.z * b.x - a.x * b.z, a.x * b.y - a.y * b.x);
        public static Vector3 operator +(Vector3 a, Vector3 b) => new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
        public static Vector3 operator -(Vector3 a, Vector3 b) => new Vector3(a.x - b.x, a.y - b.y, a.z - b.z);
        public static Vector3 operator *(Vector3 a, float d) => new Vector3(a.x * d, a.y * d, a.z * d);
        public override string ToString() => $"({x:0.00}, {y:0.00}, {z:0.00})";
    }

    public struct Quaternion
    {
        public float x, y, z, w;
        public Quaternion(float x, float y, float z, float w) { this.x = x; this.y = y; this.z = z; this.w = w; }
        public static Quaternion identity => new Quaternion(0f, 0f, 0f, 1f);
        public static Quaternion AngleAxis(float angle, Vector3 axis)
        {
            Vector3 n = axis.normalized;
            float half = angle * Mathf.Deg2Rad / 2f, s = (float)Math.Sin(half);
            return new Quaternion(n.x * s, n.y * s, n.z * s, (float)Math.Cos(half));
        }
        // As in Unity, the rotation about z comes first, then x, then y.
        public static Quaternion Euler(float x, float y, float z) =>
            AngleAxis(y, new Vector3(0f, 1f, 0f)) * AngleAxis(x, new Vector3(1f, 0f, 0f)) * AngleAxis(z, Vector3.forward);
        public static Quaternion operator *(Quaternion a, Quaternion b) => new Quaternion(
            a.w * b.x + a.x * b.w + a.y * b.z - a.z * b.y,
            a.w * b.y - a.x * b.z + a.y * b.w + a.z * b.x,
            a.w * b.z + a.x * b.y - a.y * b.x + a.z * b.w,
            a.w * b.w - a.x * b.x - a.y * b.y - a.z * b.z);
    }

    public struct Color
    {
        public float r, g, b, a;
        public Color(float r, float g, float b, float a = 1f) { this.r = r; this.g = g; this.b = b; this.a = a; }
        public override string ToString() => $"RGBA({r:0.00}, {g:0.00}, {b:0.00}, {a:0.00})";
    }

    public static class Mathf
    {
        public const float Rad2Deg = (float)(180.0 / Math.PI);
        public const float Deg2Rad = (float)(Math.PI / 180.0);
        public static float Atan2(float y, float x) => (float)Math.Atan2(y, x);
        public static float Clamp(float value, float min, float max) => value < min ? min : value > max ? max : value;
    }

    public static class Random
    {
        static readonly System.Random random = new System.Random();
        /// <summary>
        /// The result can equal min but never max, because NextDouble stays below 1; Unity's float
        /// Range includes both ends.
        /// </summary>
        public static float Range(float min, float max) => min + (float)random.NextDouble() * (max - min);
        public static int Range(int min, int max) => max > min ? random.Next(min, max) : min;
    }

    public static class Time
    {
        public static float deltaTime { get; internal set; }
        public static float time { get; internal set; }
    }

    public static class Screen
    {
        /// <summary>
        /// This is a fixed size that the host may change; Unity's Screen.width and height are
        /// read-only and report the real window.
        /// </summary>
        public static int width { get; set; } = 1000;
        public static int height { get; set; } = 600;
    }

    public static class Debug
    {
        public static void Log(object message) => Console.WriteLine(message);
    }

    /// <summary>Kept in a JSON file, so a second start reads what the first one wrote.</summary>
    public static class PlayerPrefs
    {
        public static string path = Path.Combine(AppContext.BaseDirectory, "PlayerPrefs.json");
        /// <summary>
        /// Each call reads the whole file, and each SetString or DeleteKey rewrites it at once;
        /// Unity keeps the prefs in memory and writes them on Save or on quit.
        /// </summary>
        static Dictionary<string, string> Read() => File.Exists(path)
            ? JsonSerializer.Deserialize<Dictionary<string, string>>(File.ReadAllText(path)) : new Dictionary<string, string>();
        static void Write(Dictionary<string, string> prefs) => File.WriteAllText(path, JsonSerializer.Serialize(prefs));
        public static bool HasKey(string key) => Read().ContainsKey(key);
        public static string GetString(string key) => Read().TryGetValue(key, out string value) ? value : "";
        public static void SetString(string key, string value) { var prefs = Read(); prefs[key] = value; Write(prefs); }
        public static void DeleteKey(string key) { var prefs = Read(); prefs.Remove(key); Write(prefs); }
    }

    public enum NetworkReachability { NotReachable, ReachableViaCarrierDataNetwork, ReachableViaLocalAreaNetwork }

    public static class Application
    {
        /// <summary>The device's network; the host sets it.</summary>
        public static NetworkReachability internetReachability { get; set; } = NetworkReachability.ReachableViaLocalAreaNetwork;
        /// <summary>
        /// Only prints the address, where Unity hands it to the system to open.
        /// </summary>
        public static void OpenURL(string url) => Console.WriteLine("[Application] OpenURL " + url);
    }

    public class SerializeField : Attribute { }
    public class HideInInspector : Attribute { }

    public class Object
    {
        internal bool destroyed;
        public virtual string name { get; set; }

        // Unity's equality: a destroyed object equals null.
        public static bool operator ==(Object a, Object b)
        {
            bool aNull = (object)a == null || a.destroyed, bNull = (object)b == null || b.destroyed;
            return aNull || bNull ? aNull && bNull : ReferenceEquals(a, b);
        }
        public static bool operator !=(Object a, Object b) => !(a == b);
        public static implicit operator bool(Object o) => o != null;
        public override bool Equals(object other) => other is Object o ? this == o : other == null && this == null;
        public override int GetHashCode() => base.GetHashCode();
        public override string ToString() => name;

        /// <summary>Copies the object with its children and their components' fields; references into the
        /// original hierarchy point at the copy.</summary>
        public static GameObject Instantiate(GameObject original)
        {
            var map = new Dictionary<Object, Object>();
            GameObject copy = CopyHierarchy(original, null, map);
            foreach (var pair in map)
            {
                if (!(pair.Key is Component from) || from is Transform) continue;
                if (from is Behaviour behaviour) ((Behaviour)pair.Value).enabledField = behaviour.enabledField;
                for (Type type = from.GetType(); type != typeof(MonoBehaviour) && type != typeof(Behaviour) && type != typeof(Component); type = type.BaseType)
                {
                    // Every instance field is copied, private ones included, with references into
                    // the original mapped to the copy; Unity's Instantiate copies only serialized
                    // fields, so private unserialized state starts at its default there.
                    foreach (FieldInfo field in type.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                    {
                        object value = field.GetValue(from);
                        field.SetValue(pair.Value, value is Object o && map.TryGetValue(o, out Object mapped) ? mapped : value);
                    }
                }
            }
            copy.name = original.name + "(Clone)";
            copy.SetActive(original.activeSelf);
            return copy;
        }

        static GameObject CopyHierarchy(GameObject original, Transform parent, Dictionary<Object, Object> map)
        {
            var copy = new GameObject(original.name, original.transform is RectTransform ? new[] { typeof(RectTransform) } : new Type[0]);
            copy.SetActive(parent != null && original.activeSelf);
            copy.tag = original.tag;
            copy.transform.parent = parent;
            copy.transform.localPosition = original.transform.localPosition;
            copy.transform.rotation = original.transform.rotation;
            copy.transform.localScale = original.transform.localScale;
            map[original] = copy;
            map[original.transform] = copy.transform;
            foreach (Component component in original.components.Where(c => !(c is Transform)))
                map[component] = copy.AddComponent(component.GetType());
            foreach (Transform child in original.transform.children)
                CopyHierarchy(child.gameObject, copy.transform, map);
            return copy;
        }

        public static void Destroy(Object obj)
        {
            // Removal happens at once, whereas Unity defers Destroy until after the current Update
            // loop, so there the object still answers and runs for the rest of that frame; a
            // Transform is skipped silently, where Unity logs an error.
            if (obj is GameObject gameObject && obj) Engine.DestroyObject(gameObject);
            else if (obj is Component component && obj && !(obj is Transform)) Engine.DestroyComponent(component);
        }
    }

    public sealed class GameObject : Object
    {
        internal readonly List<Component> components = new List<Component>();
        public string tag = "Untagged";
        public Transform transform { get; }
        public bool activeSelf { get; private set; } = true;
        public bool activeInHierarchy => activeSelf && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);

        public GameObject(string name = "New Game Object", params Type[] components)
        {
            this.name = name;
            transform = components.Contains(typeof(RectTransform)) ? new RectTransform() : new Transform();
            transform.gameObject = this;
            this.components.Add(transform);
            Engine.objects.Add(this);
            foreach (Type type in components.Where(t => t != typeof(RectTransform))) AddComponent(type);
        }

        public bool CompareTag(string tag) => this.tag == tag;

        public void SetActive(bool value)
        {
            if (activeSelf == value) return;
            bool wasActive = activeInHierarchy;
            activeSelf = value;
            if (wasActive != activeInHierarchy) Engine.ActiveChanged(this, !wasActive);
        }

        public T GetComponent<T>() where T : class => components.OfType<T>().FirstOrDefault();

        public T GetComponentInChildren<T>() where T : class => GetComponent<T>()
            ?? transform.children.Where(c => c.gameObject.activeInHierarchy).Select(c => c.gameObject.GetComponentInChildren<T>()).FirstOrDefault(c => c != null);

        public T AddComponent<T>() where T : Component => (T)AddComponent(typeof(T));

        public Component AddComponent(Type type)
        {
            var component = (Component)Activator.CreateInstance(type);
            component.gameObject = this;
            components.Add(component);
            if (activeInHierarchy && component is MonoBehaviour behaviour) Engine.Enable(behaviour);
            return component;
        }

        /// <summary>Calls the named method, with the argument, on every script of an active object.</summary>
        public void SendMessage(string methodName, object value)
        {
            if (!activeInHierarchy) return;
            // When no script defines the method, nothing happens; Unity's SendMessage requires a
            // receiver by default and logs an error then.
            foreach (MonoBehaviour behaviour in components.OfType<MonoBehaviour>().ToList())
                Engine.Send(behaviour, methodName, value);
        }
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }
        public Transform transform => gameObject.transform;
        public override string name { get => gameObject.name; set => gameObject.name = value; }
        public string tag { get => gameObject.tag; set => gameObject.tag = value; }
        public bool CompareTag(string tag) => gameObject.CompareTag(tag);
        public T GetComponent<T>() where T : class => gameObject.GetComponent<T>();
        public T GetComponentInChildren<T>() where T : class => gameObject.GetComponentInChildren<T>();
    }

    public class Behaviour : Component
    {
        internal bool enabledField = true;
        public bool enabled
        {
            get => enabledField;
            set
            {
                if (enabledField == value) return;
                enabledField = value;
                if (this is MonoBehaviour behaviour && behaviour.awoken && gameObject.activeInHierarchy)
                    Engine.Send(behaviour, value ? "OnEnable" : "OnDisable");
            }
        }
    }

    public class MonoBehaviour : Behaviour
    {
        internal bool awoken, started;
        public Coroutine StartCoroutine(IEnumerator routine) => Engine.StartCoroutine(this, routine);
    }

    public class Transform : Component
    {
        Transform parentTransform;
        internal readonly List<Transform> children = new List<Transform>();
        public Vector3 localPosition;
        /// <summary>
        /// This is each transform's own rotation, not combined with its parents'; Unity's rotation
        /// is the world rotation.
        /// </summary>
        public Quaternion rotation = Quaternion.identity;
        public Vector3 localScale = Vector3.one;

        /// <summary>Setting the parent keeps the world position, as in Unity.</summary>
        public Transform parent
        {
            get => parentTransform;
            set
            {
                Vector3 world = position;
                parentTransform?.children.Remove(this);
                parentTransform = value;
                value?.children.Add(this);
                position = world;
            }
        }

        public Vector3 position
        {
            // The world position adds only the parent's position and ignores the parent's rotation
            // and scale, which Unity applies to the local position.
            get => parentTransform == null ? localPosition : parentTransform.position + localPosition;
            set => localPosition = parentTransform == null ? value : value - parentTransform.position;
        }

        public void Rotate(Vector3 axis, float angle) => rotation = rotation * Quaternion.AngleAxis(angle, axis);

        public void SetAsLastSibling()
        {
            if (parentTransform == null) return;
            parentTransform.children.Remove(this);
            parentTransform.children.Add(this);
        }

        public int GetSiblingIndex() => parentTransform == null ? 0 : parentTransform.children.IndexOf(this);
    }

    public class RectTransform : Transform { }

    public class Camera : Behaviour
    {
        public float orthographicSize = 5f;

        public static Camera main => Engine.objects.Where(o => o.activeInHierarchy && o.CompareTag("MainCamera"))
            .Select(o => o.GetComponent<Camera>()).FirstOrDefault(c => c != null && c.enabled);

        /// <summary>An orthographic camera looking down z, centred on its position.</summary>
        public Vector3 WorldToScreenPoint(Vector3 position)
        {
            // The camera's rotation is ignored, unlike Unity, which projects through the camera's
            // full transform.
            Vector3 centre = transform.position;
            float height = orthographicSize * 2f, width = height * Screen.width / Screen.height;
            return new Vector3((position.x - centre.x) / width * Screen.width + Screen.width / 2f,
                (position.y - centre.y) / height * Screen.height + Screen.height / 2f, position.z - centre.z);
        }
    }

    public class Sprite : Object { }

    public class SpriteRenderer : Component
    {
        public Sprite sprite;
        public Color color = new Color(1f, 1f, 1f);

        /// <summary>Inside the main camera's view.</summary>
        public bool isVisible
        {
            // Only the object's pivot is tested against the main camera's screen; Unity's
            // isVisible is true when any camera, the scene view included, renders any part of the
            // sprite's bounds.
            get
            {
                Camera camera = Camera.main;
                if (!gameObject.activeInHierarchy || camera == null) return false;
                Vector3 point = camera.WorldToScreenPoint(transform.position);
                return point.x >= 0 && point.x <= Screen.width && point.y >= 0 && point.y <= Screen.height;
            }
        }
    }

    /// <summary>
    /// Only velocity is modelled, with no gravity, mass, drag or collision; Engine.Frame moves the
    /// transform once per frame after Update, where Unity steps physics on its fixed timestep.
    /// </summary>
    public class Rigidbody2D : Component
    {
        /// <summary>Engine.Frame moves the object by it.</summary>
        public Vector2 velocity;
    }

    /// <summary>
    /// Detects nothing, so no collision or trigger messages are ever sent, unlike Unity.
    /// </summary>
    public class Collider2D : Behaviour { }

    public class ParticleSystem : Component
    {
        /// <summary>
        /// Starts out playing, and only Stop changes it; in Unity the value depends on Play On
        /// Awake and the system's duration.
        /// </summary>
        public bool isPlaying { get; private set; } = true;
        public void Stop() => isPlaying = false;
    }

    public sealed class Coroutine
    {
        internal MonoBehaviour owner;
        internal IEnumerator routine;
        internal object wait;
        internal float resumeAt;
        internal int frame;
    }

    public sealed class WaitForSeconds
    {
        internal readonly float seconds;
        public WaitForSeconds(float seconds) { this.seconds = seconds; }
    }

    public sealed class WaitForEndOfFrame { }

    public sealed class WaitWhile
    {
        internal readonly Func<bool> predicate;
        public WaitWhile(Func<bool> predicate) { this.predicate = predicate; }
    }

    public sealed class WaitUntil
    {
        internal readonly Func<bool> predicate;
        public WaitUntil(Func<bool> predicate) { this.predicate = predicate; }
    }

    /// <summary>The host's part of the engine: the scene's objects, their messages and the frames.</summary>
    public static class Engine
    {
        internal static readonly List<GameObject> objects = new List<GameObject>();
        static readonly List<Coroutine> coroutines = new List<Coroutine>();
        static int frameCount;

        /// <summary>One frame: Start, Update, rigidbodies, then coroutines (end-of-frame waits last).</summary>
        public static void Frame(float deltaTime)
        {
            frameCount++;
            Time.deltaTime = deltaTime;
            Time.time += deltaTime;
            List<MonoBehaviour> live = objects.Where(o => o.activeInHierarchy)
                .SelectMany(o => o.components.OfType<MonoBehaviour>()).Where(IsLive).ToList();
            foreach (MonoBehaviour behaviour in live.Where(b => !b.started && IsLive(b)))
            {
                behaviour.started = true;
                Send(behaviour, "Start");
            }
            foreach (MonoBehaviour behaviour in live.Where(IsLive)) Send(behaviour, "Update");
            foreach (Rigidbody2D body in objects.Where(o => o.activeInHierarchy).SelectMany(o => o.components.OfType<Rigidbody2D>()).ToList())
                body.transform.position += (Vector3)(body.velocity * deltaTime);
            Resume(false);
            Resume(true);
        }

        /// <summary>Destroys every object, as loading another scene does.</summary>
        public static void Clear()
        {
            foreach (GameObject root in objects.Where(o => o.transform.parent == null).ToList()) DestroyObject(root);
            coroutines.Clear();
        }

        static bool IsLive(MonoBehaviour b) => !b.destroyed && b.awoken && b.enabled && b.gameObject.activeInHierarchy;

        internal static void ActiveChanged(GameObject gameObject, bool active)
        {
            foreach (MonoBehaviour behaviour in gameObject.components.OfType<MonoBehaviour>().ToList())
            {
                if (active && gameObject.activeInHierarchy) Enable(behaviour);
                else if (!active && behaviour.awoken)
                {
                    if (behaviour.enabled) Send(behaviour, "OnDisable");
                    coroutines.RemoveAll(c => c.owner == behaviour);
                }
            }
            foreach (Transform child in gameObject.transform.children.ToList())
                if (child.gameObject.activeSelf) ActiveChanged(child.gameObject, active);
        }

        internal static void Enable(MonoBehaviour behaviour)
        {
            if (!behaviour.awoken)
            {
                behaviour.awoken = true;
                Send(behaviour, "Awake");
            }
            if (behaviour.enabled && !behaviour.destroyed && behaviour.gameObject.activeInHierarchy) Send(behaviour, "OnEnable");
        }

        internal static void DestroyObject(GameObject gameObject)
        {
            foreach (Transform child in gameObject.transform.children.ToList()) DestroyObject(child.gameObject);
            foreach (Component component in gameObject.components.ToList()) DestroyComponent(component);
            gameObject.transform.parent = null;
            gameObject.destroyed = true;
            objects.Remove(gameObject);
        }

        internal static void DestroyComponent(Component component)
        {
            if (component is MonoBehaviour behaviour && behaviour.awoken)
            {
                if (behaviour.enabled && behaviour.gameObject.activeInHierarchy) Send(behaviour, "OnDisable");
                Send(behaviour, "OnDestroy");
                coroutines.RemoveAll(c => c.owner == behaviour);
            }
            component.destroyed = true;
            component.gameObject.components.Remove(component);
        }

        /// <summary>Calls a script's message, private ones included; an exception is printed and the frame goes on.</summary>
        internal static void Send(MonoBehaviour behaviour, string message, params object[] args)
        {
            for (Type type = behaviour.GetType(); type != typeof(MonoBehaviour); type = type.BaseType)
            {
                MethodInfo method = type.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
                    .FirstOrDefault(m => m.Name == message && m.GetParameters().Length == args.Length);
                if (method == null) continue;
                try { method.Invoke(behaviour, args); }
                catch (TargetInvocationException e) { Console.WriteLine(e.InnerException); }
                return;
            }
        }

        internal static Coroutine StartCoroutine(MonoBehaviour owner, IEnumerator routine)
        {
            if (!owner.gameObject.activeInHierarchy)
            {
                Debug.Log("Coroutine couldn't be started because " + owner.name + " is inactive");
                return null;
            }
            var coroutine = new Coroutine { owner = owner, routine = routine };
            coroutines.Add(coroutine);
            Step(coroutine);
            return coroutine;
        }

        static void Resume(bool endOfFrame)
        {
            foreach (Coroutine coroutine in coroutines.ToList())
            {
                if (!coroutines.Contains(coroutine)) continue;
                try
                {
                    bool ready = coroutine.wait is WaitForEndOfFrame ? endOfFrame : !endOfFrame && coroutine.frame < frameCount && coroutine.wait switch
                    {
                        WaitForSeconds _ => Time.time >= coroutine.resumeAt - 1e-4f,
                        WaitWhile w => !w.predicate(),
                        WaitUntil w => w.predicate(),
                        _ => true
                    };
                    if (ready) Step(coroutine);
                }
                catch (Exception e)
                {
                    Console.WriteLine(e);
                    coroutines.Remove(coroutine);
                }
            }
        }

        static void Step(Coroutine coroutine)
        {
            bool more;
            try { more = coroutine.routine.MoveNext(); }
            catch (Exception e)
            {
                Console.WriteLine(e);
                more = false;
            }
            if (!more)
            {
                coroutines.Remove(coroutine);
                return;
            }
            coroutine.wait = coroutine.routine.Current;
            coroutine.frame = frameCount;
            if (coroutine.wait is WaitForSeconds seconds) coroutine.resumeAt = Time.time + seconds.seconds;
        }
    }
}

namespace UnityEngine.UI
{
    public class Image : Behaviour
    {
        public float fillAmount = 1f;
        public Color color = new Color(1f, 1f, 1f);
        public Sprite sprite;
    }

    public struct SpriteState
    {
        public Sprite pressedSprite;
    }

    public class Button : Behaviour
    {
        /// <summary>The button's target graphic, wired as the inspector would.</summary>
        public Image image;
        public SpriteState spriteState;
    }

    public class Text : Behaviour
    {
        public string text;
    }
}

namespace UnityEngine.EventSystems
{
    public interface IEventSystemHandler { }

    public interface IPointerDownHandler : IEventSystemHandler
    {
        void OnPointerDown(PointerEventData eventData);
    }

    public interface IPointerUpHandler : IEventSystemHandler
    {
        void OnPointerUp(PointerEventData eventData);
    }

    /// <summary>
    /// Carries no data here, while Unity's holds the pointer's position, button and more.
    /// </summary>
    public class PointerEventData { }
}
