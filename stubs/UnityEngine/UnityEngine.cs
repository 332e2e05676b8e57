// Stand-in for the game engine's API (no engine can be had here): the members that src/ calls, and a
// frame loop, box physics and scene loading that the host program drives.
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public class Object
    {
        public virtual string name { get; set; }

        /// <summary>
        /// Clones here always start active, while Unity's copy keeps an inactive original's
        /// inactive state.
        /// </summary>
        public static GameObject Instantiate(GameObject original)
        {
            var copy = new GameObject(original.name + "(Clone)") { tag = original.tag };
            copy.components = original.components.Select(c => c.CopyTo(copy)).ToList();
            return copy;
        }

        public static GameObject Instantiate(GameObject original, Vector3 position, Quaternion rotation)
        {
            var copy = Instantiate(original);
            copy.transform.position = position;
            return copy;
        }

        /// <summary>
        /// Only GameObjects can be destroyed here, because a component throws on the cast, whereas
        /// Unity removes just that component.
        /// </summary>
        public static void Destroy(Object obj, float t = 0) => Engine.destroys.Add(((GameObject)obj, Time.time + t));
    }

    public class GameObject : Object
    {
        internal List<Component> components = new();
        internal bool active = true, destroyed;
        public string tag = "Untagged";

        public GameObject(string name)
        {
            this.name = name;
            AddComponent<Transform>();
            Engine.objects.Add(this);
        }

        public Transform transform => GetComponent<Transform>();

        public T AddComponent<T>() where T : Component, new()
        {
            var component = new T { gameObject = this };
            components.Add(component);
            return component;
        }

        public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();

        public void SetActive(bool value) => active = value;

        public static GameObject Find(string name) => Engine.InPlay().FirstOrDefault(o => o.name == name);
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }
        public Transform transform => gameObject.transform;
        public string tag => gameObject.tag;
        public override string name => gameObject.name;
        public T GetComponent<T>() => gameObject.GetComponent<T>();

        internal Component CopyTo(GameObject owner)
        {
            var copy = (Component)MemberwiseClone();
            copy.gameObject = owner;
            if (copy is MonoBehaviour script) script.started = false;
            return copy;
        }
    }

    public class Transform : Component
    {
        public Vector3 position;
        public void Translate(Vector3 translation) => position += translation;
    }

    public class MonoBehaviour : Component
    {
        internal bool started;

        public void StartCoroutine(string methodName) => Engine.Resume(this, (IEnumerator)Engine.Call(this, methodName));

        public void Invoke(string methodName, float time) => Engine.Resume(this, Later(methodName, time));

        IEnumerator Later(string methodName, float time)
        {
            yield return new WaitForSeconds(time);
            Engine.Call(this, methodName);
        }
    }

    /// <summary>
    /// Bodies here feel no gravity, unlike Unity's Rigidbody2D, whose default gravity scale makes
    /// it fall.
    /// </summary>
    public class Rigidbody2D : Component
    {
        public Vector2 velocity;

        public void AddForce(Vector2 force, ForceMode2D mode = ForceMode2D.Force)
        {
            float k = mode == ForceMode2D.Force ? Time.deltaTime : 1;
            velocity = new Vector2(velocity.x + force.x * k, velocity.y + force.y * k);
        }
    }

    /// <summary>A box centred on its object.</summary>
    public class Collider2D : Component
    {
        public Vector2 size;
        public bool isTrigger;
    }

    public class Collision2D
    {
        public GameObject gameObject;
        public Transform transform => gameObject.transform;
    }

    public enum ForceMode2D { Force, Impulse }

    public struct Vector2
    {
        public float x, y;
        public Vector2(float x, float y) { this.x = x; this.y = y; }
        public static Vector2 zero => new();
    }

    public struct Vector3
    {
        public float x, y, z;
        public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }
        public static Vector3 up => new(0, 1, 0);
        public static Vector3 down => new(0, -1, 0);
        public static Vector3 left => new(-1, 0, 0);
        public static Vector3 right => new(1, 0, 0);
        public static Vector3 operator +(Vector3 a, Vector3 b) => new(a.x + b.x, a.y + b.y, a.z + b.z);
        public static Vector3 operator *(Vector3 a, float d) => new(a.x * d, a.y * d, a.z * d);
    }

    public struct Quaternion
    {
        public static Quaternion identity => new();
    }

    public class WaitForSeconds
    {
        internal float seconds;
        public WaitForSeconds(float seconds) => this.seconds = seconds;
    }

    public static class Time
    {
        public static float deltaTime = 0.02f;
        public static float time;
    }

    public static class Input
    {
        public static Dictionary<string, float> axes = new();
        /// <summary>Buttons pressed in the coming frame; cleared at its end.</summary>
        public static HashSet<string> buttonsDown = new();
        /// <summary>
        /// Returns the stored value at once, with none of the smoothing Unity applies to keyboard
        /// axes.
        /// </summary>
        public static float GetAxis(string axisName) => axes.GetValueOrDefault(axisName);
        public static bool GetButtonDown(string buttonName) => buttonsDown.Contains(buttonName);
    }

    public static class Debug
    {
        /// <summary>
        /// Writes to standard output, so logs land among the host program's printed state lines,
        /// unlike Unity, which logs to its console.
        /// </summary>
        public static void Log(object message) => System.Console.WriteLine(message);
    }

    public static class Mathf
    {
        public static float Max(float a, float b) => System.Math.Max(a, b);
    }

    public static class Random
    {
        static readonly System.Random generator = new();
        public static int Range(int minInclusive, int maxExclusive) => generator.Next(minInclusive, maxExclusive);
    }

    /// <summary>Runs the frames: starts, updates, physics, coroutines, Invokes and destroys.</summary>
    public static class Engine
    {
        internal static List<GameObject> objects = new();
        internal static List<(GameObject obj, float due)> destroys = new();
        static List<(MonoBehaviour owner, IEnumerator routine, float due)> routines = new();
        static HashSet<(Collider2D, Collider2D)> touching = new();

        /// <summary>Active objects, in the order they were made; destroyed ones are already removed.</summary>
        public static List<GameObject> InPlay() => objects.Where(o => o.active).ToList();

        public static void Frame()
        {
            Time.time += Time.deltaTime;
            List<MonoBehaviour> fresh;
            while ((fresh = Scripts().Where(s => !s.started).ToList()).Count > 0)
            {
                fresh.ForEach(s => { s.started = true; Send(s, "Awake"); });
                fresh.ForEach(s => Send(s, "Start"));
            }
            var scripts = Scripts();
            scripts.ForEach(s => Send(s, "FixedUpdate"));
            Physics();
            scripts.ForEach(s => Send(s, "Update"));
            foreach (var r in routines.Where(r => Due(r.due)).ToList())
            {
                routines.Remove(r);
                if (!r.owner.gameObject.destroyed) Resume(r.owner, r.routine);
            }
            foreach (var d in destroys.Where(d => Due(d.due)).ToList())
            {
                destroys.Remove(d);
                d.obj.destroyed = true;
                objects.Remove(d.obj);
            }
            Input.buttonsDown.Clear();
        }

        /// <summary>Removes every object with its pending coroutines, Invokes and destroys.</summary>
        internal static void Clear()
        {
            objects.ForEach(o => o.destroyed = true);
            objects.Clear();
            destroys.Clear();
            routines.Clear();
            touching.Clear();
        }

        internal static object Call(MonoBehaviour script, string method, params object[] args) =>
            script.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)?.Invoke(script, args);

        internal static void Resume(MonoBehaviour owner, IEnumerator routine)
        {
            if (routine.MoveNext())
                routines.Add((owner, routine, Time.time + ((routine.Current as WaitForSeconds)?.seconds ?? 0)));
        }

        static bool Due(float due) => due <= Time.time + Time.deltaTime / 2;

        static List<MonoBehaviour> Scripts() => InPlay().SelectMany(o => o.components.OfType<MonoBehaviour>()).ToList();

        static void Send(MonoBehaviour script, string message, params object[] args)
        {
            if (script.gameObject.active && !script.gameObject.destroyed) Call(script, message, args);
        }

        static void Send(GameObject target, string message, object arg) =>
            target.components.OfType<MonoBehaviour>().ToList().ForEach(s => Send(s, message, arg));

        /// <summary>
        /// Overlapping boxes here only raise Enter messages, once per contact, and never Stay or
        /// Exit. Nothing pushes solids apart, and no Rigidbody2D is needed. Unity, by contrast,
        /// separates non-trigger colliders and sends these messages only when one side has a body.
        /// </summary>
        static void Physics()
        {
            var inPlay = InPlay();
            foreach (var body in inPlay.Select(o => o.GetComponent<Rigidbody2D>()).Where(b => b != null))
                body.transform.Translate(new Vector3(body.velocity.x, body.velocity.y, 0) * Time.deltaTime);
            var boxes = inPlay.Select(o => o.GetComponent<Collider2D>()).Where(b => b != null).ToList();
            var now = new HashSet<(Collider2D, Collider2D)>();
            for (int i = 0; i < boxes.Count; i++)
                for (int j = i + 1; j < boxes.Count; j++)
                {
                    Collider2D a = boxes[i], b = boxes[j];
                    Vector3 pa = a.transform.position, pb = b.transform.position;
                    if (System.Math.Abs(pa.x - pb.x) * 2 >= a.size.x + b.size.x || System.Math.Abs(pa.y - pb.y) * 2 >= a.size.y + b.size.y)
                        continue;
                    now.Add((a, b));
                    if (touching.Contains((a, b))) continue;
                    if (a.isTrigger || b.isTrigger)
                    {
                        Send(a.gameObject, "OnTriggerEnter2D", b);
                        Send(b.gameObject, "OnTriggerEnter2D", a);
                    }
                    else
                    {
                        Send(a.gameObject, "OnCollisionEnter2D", new Collision2D { gameObject = b.gameObject });
                        Send(b.gameObject, "OnCollisionEnter2D", new Collision2D { gameObject = a.gameObject });
                    }
                }
            touching = now;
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

namespace UnityEngine.SceneManagement
{
    public static class SceneManager
    {
        /// <summary>Scene builders by build index, filled by the host.</summary>
        public static List<System.Action> scenes = new();

        public static void LoadScene(int sceneBuildIndex)
        {
            // The scene is replaced at once, mid-frame, whereas Unity's LoadScene takes effect in
            // the next frame.
            Engine.Clear();
            scenes[sceneBuildIndex]();
        }
    }
}
