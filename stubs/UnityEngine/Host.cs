// Stand-in for the Unity engine: the host itself, which is not Unity's API. It builds a level with
// the builder the start registered, runs frames as Unity would (messages, Invoke, coroutines,
// rigidbodies, collisions, nav agents, GUI, Destroy, LoadLevel) and takes the input it is fed.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public static class Host
    {
        public static readonly List<string> log = new List<string>();
        public static List<GUIRecord> drawn = new List<GUIRecord>();
        public static bool quit;
        public static int loadedLevel;
        internal static readonly List<GameObject> objects = new List<GameObject>();
        internal static int? pendingLevel;
        internal static bool building;

        class Routine { public MonoBehaviour owner; public IEnumerator body; public float wake; public int frame; }
        static readonly Dictionary<int, Action> builders = new Dictionary<int, Action>();
        static readonly Dictionary<(Type, string), MethodInfo> methods = new Dictionary<(Type, string), MethodInfo>();
        static readonly List<(Object obj, float time)> doomed = new List<(Object, float)>();
        static readonly List<(MonoBehaviour owner, string method, float time)> invokes = new List<(MonoBehaviour, string, float)>();
        static readonly List<Routine> routines = new List<Routine>();
        static HashSet<(Collider, Collider)> touching = new HashSet<(Collider, Collider)>();
        static List<GUIRecord> drawing = new List<GUIRecord>();
        static Vector2? tap;
        static int frameCount;
        static double clock;

        public static void Register(int level, Action build) => builders[level] = build;

        // Destroys every object and builds the level, as Unity loads a scene.
        public static void Load(int level)
        {
            foreach (GameObject o in objects) o.destroyed = true;
            objects.Clear(); routines.Clear(); invokes.Clear(); doomed.Clear(); touching.Clear();
            drawn = new List<GUIRecord>();
            pendingLevel = null;
            loadedLevel = level;
            building = true;
            builders[level]();
            building = false;
            foreach (Behaviour b in Live(null)) Call(b, "OnEnable");
            Print("[level] " + level);
        }

        // A new run: time from zero, no log, no quit, the same random numbers.
        public static void Reset()
        {
            clock = 0; Time.time = 0; quit = false; log.Clear(); Random.seed = 0;
        }

        public static void Print(string line)
        {
            log.Add(line);
            Console.WriteLine(line);
        }

        // An active object of that name first, else an inactive one.
        public static GameObject Find(string name) => GameObject.Find(name) ?? objects.Find(o => o.name == name);

        public static void Run(float seconds)
        {
            int frames = (int)Math.Round(seconds / Time.deltaTime);
            for (int i = 0; i < frames && !quit; i++) Frame();
        }

        // A tap on the GUI at (x, y), origin top left, during the next frame.
        public static void Tap(float x, float y) { tap = new Vector2(x, y); Frame(); }

        public static void Key(KeyCode key) { Input.keyDown = key; Frame(); }

        // A finger held at screen point (x, y), origin bottom left, for the frames of that time.
        public static void Touch(float x, float y, float seconds)
        {
            int frames = Math.Max(1, (int)Math.Round(seconds / Time.deltaTime));
            for (int i = 0; i < frames && !quit; i++)
            {
                Input.touches.Add(new Touch { position = new Vector2(x, y), phase = i == 0 ? TouchPhase.Began : TouchPhase.Stationary });
                Frame();
            }
        }

        // A finger that moves by (dx, dy) from the middle of the screen during one frame.
        public static void Drag(float dx, float dy)
        {
            Vector2 finger = new Vector2(Screen.width / 2 + dx, Screen.height / 2 + dy);
            Input.touches.Add(new Touch { position = finger, deltaPosition = new Vector2(dx, dy), phase = TouchPhase.Moved });
            Frame();
        }

        // What a scene button does: calls the method on the object's scripts, starting a coroutine.
        public static void Send(string objectName, string method)
        {
            GameObject go = Find(objectName);
            if (go == null) { Print("no object " + objectName); return; }
            foreach (Component c in go.components.ToArray())
                if (c is MonoBehaviour b && Method(b.GetType(), method) != null && Call(b, method) is IEnumerator e) b.StartCoroutine(e);
        }

        public static void Frame()
        {
            frameCount++;
            clock += Time.deltaTime;
            Time.time = (float)clock;
            foreach (Behaviour b in Live(null))
                if (!b.started) { b.started = true; Call(b, "Start"); }
            Message("Update");
            foreach (var i in invokes.Where(i => i.time <= Time.time + 1e-4f).ToList())
            {
                invokes.Remove(i);
                if (i.owner) Call(i.owner, i.method);
            }
            foreach (Routine r in routines.Where(r => r.frame < frameCount && r.wake <= Time.time + 1e-4f).ToList())
            {
                routines.Remove(r);
                Step(r);
            }
            Move();
            Message("LateUpdate");
            drawing = new List<GUIRecord>();
            foreach (Behaviour b in Live(null))
                if (b.started) { GUI.color = new Color(1, 1, 1, 1); Call(b, "OnGUI"); }
            drawn = drawing;
            tap = null;
            foreach (var d in doomed.Where(d => d.time <= Time.time + 1e-4f).ToList())
            {
                doomed.Remove(d);
                Kill(d.obj);
            }
            routines.RemoveAll(r => !r.owner || !r.owner.gameObject.activeInHierarchy);
            Input.touches.Clear();
            Input.keyDown = KeyCode.None;
            if (pendingLevel != null) Load(pendingLevel.Value);
        }

        static void Message(string name)
        {
            foreach (Behaviour b in Live(null))
                if (b.started) Call(b, name);
        }

        static MethodInfo Method(Type type, string name)
        {
            if (methods.TryGetValue((type, name), out MethodInfo m)) return m;
            for (Type t = type; m == null && t != null && t != typeof(MonoBehaviour); t = t.BaseType)
                m = t.GetMethod(name, BindingFlags.DeclaredOnly | BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
            return methods[(type, name)] = m;
        }

        // As in Unity, an exception in a script is logged and the frame goes on.
        static object Call(Behaviour b, string name, params object[] args)
        {
            MethodInfo m = Method(b.GetType(), name);
            if (m == null) return null;
            try { return m.Invoke(b, m.GetParameters().Length == 0 ? null : args); }
            catch (TargetInvocationException e) { Print("[exception] " + e.InnerException); return null; }
        }

        static IEnumerable<GameObject> Tree(GameObject go) =>
            new[] { go }.Concat(go.transform.children.ToArray().SelectMany(c => Tree(c.gameObject)));

        // The enabled behaviours of active objects: of the whole level, or under one object.
        internal static List<Behaviour> Live(GameObject root) =>
            (root == null ? objects.ToArray() : Tree(root)).Where(o => o.activeInHierarchy)
                .SelectMany(o => o.components.OfType<Behaviour>().Where(b => b.enabled)).ToList();

        // Sends OnEnable to what an activation or enabling brought to life.
        internal static void Changed(GameObject root, List<Behaviour> before)
        {
            if (building) return;
            foreach (Behaviour b in Live(root).Except(before)) Call(b, "OnEnable");
        }

        internal static List<Collider> Colliders() =>
            objects.Where(o => o.activeInHierarchy).SelectMany(o => o.components.OfType<Collider>()).Where(c => c.enabled).ToList();

        internal static void Invoke(MonoBehaviour owner, string method, float time) => invokes.Add((owner, method, Time.time + time));

        internal static void StartCoroutine(MonoBehaviour owner, IEnumerator body) => Step(new Routine { owner = owner, body = body });

        // Runs a coroutine to its next yield; it stops with its object.
        static void Step(Routine r)
        {
            if (!r.owner || !r.owner.gameObject.activeInHierarchy) return;
            try { if (!r.body.MoveNext()) return; }
            catch (Exception e) { Print("[exception] " + e); return; }
            r.frame = frameCount;
            r.wake = r.body.Current is WaitForSeconds w ? Time.time + w.seconds : Time.time;
            routines.Add(r);
        }

        internal static void Destroy(Object obj, float t) => doomed.Add((obj, Time.time + t));

        static void Kill(Object obj)
        {
            if (obj is Component c)
            {
                c.gameObject.components.Remove(c);
                c.destroyed = true;
                return;
            }
            GameObject go = (GameObject)obj;
            foreach (GameObject g in Tree(go).ToList())
            {
                g.destroyed = true;
                foreach (Component k in g.components) k.destroyed = true;
                objects.Remove(g);
            }
            go.transform.parent?.children.Remove(go.transform);
        }

        // Moves rigidbodies and nav agents, then sends OnCollisionEnter to both objects of each
        // pair of colliders, one of them with a rigidbody, that starts to overlap.
        static void Move()
        {
            foreach (GameObject go in objects.Where(o => o.activeInHierarchy).ToList())
            {
                Rigidbody body = go.rigidbody;
                if (body != null) go.transform.position += body.velocity * Time.deltaTime;
                NavMeshAgent agent = go.GetComponent<NavMeshAgent>();
                if (agent != null && agent.enabled && agent.hasTarget && !agent.stopped)
                    go.transform.position = Vector3.MoveTowards(go.transform.position, agent.destination, agent.speed * Time.deltaTime);
            }
            List<Collider> all = Colliders();
            HashSet<(Collider, Collider)> now = new HashSet<(Collider, Collider)>();
            for (int i = 0; i < all.Count; i++)
                for (int j = i + 1; j < all.Count; j++)
                {
                    Collider a = all[i], b = all[j];
                    if (a.gameObject == b.gameObject || (a.rigidbody == null && b.rigidbody == null)) continue;
                    if (Vector3.Distance(a.transform.position, b.transform.position) >= a.radius + b.radius) continue;
                    now.Add((a, b));
                    if (touching.Contains((a, b))) continue;
                    Collide(a.gameObject, b.gameObject);
                    Collide(b.gameObject, a.gameObject);
                }
            touching = now;
        }

        static void Collide(GameObject go, GameObject other)
        {
            foreach (Behaviour b in Live(go).Where(b => b.gameObject == go))
                Call(b, "OnCollisionEnter", new Collision { gameObject = other });
        }

        internal static bool Button(Rect position, string content)
        {
            Draw("button", content, position);
            if (tap == null || !position.Contains(tap.Value)) return false;
            tap = null;
            return true;
        }

        internal static void Draw(string kind, string content, Rect position) =>
            drawing.Add(new GUIRecord { kind = kind, content = content, rect = position, alpha = GUI.color.a });
    }
}
