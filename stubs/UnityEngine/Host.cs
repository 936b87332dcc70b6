// Stand-in for the Unity engine (UnityEngine), which these machines lack: the host's part. Scenes made
// by the registered builder, the player loop of 0.02 s frames, presses, the pointer and contacts; the
// example and the tests play the game through it.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public static class Host
    {
        public const float Step = 0.02f;

        public class Pending
        {
            public MonoBehaviour behaviour;
            public string method;
            public double due;
            public float rate;
        }

        public class Drawn
        {
            public Rect rect;
            public string text;
            public bool button;
        }

        /// <summary>Builds scene n; every object it creates lives in that scene.</summary>
        public static Action<int> builder;
        public static List<GameObject> scene = new List<GameObject>();
        /// <summary>The labels and buttons of the last frame, and the sounds played since cleared.</summary>
        public static List<Drawn> drawn = new List<Drawn>();
        public static List<string> played = new List<string>();
        public static bool quit;
        internal static bool building, pressed, pressUsed;
        internal static double now;
        internal static int? loadNext;
        internal static List<Pending> invokes = new List<Pending>();
        internal static Dictionary<GameObject, double> removals = new Dictionary<GameObject, double>();

        /// <summary>Starts the game afresh at time 0 in scene level.</summary>
        public static void Start(int level)
        {
            now = 0;
            Time.timeScale = 1f;
            quit = false;
            Input.mousePosition = new Vector3();
            drawn.Clear();
            played.Clear();
            Load(level);
        }

        /// <summary>Plays one frame.</summary>
        public static void Frame()
        {
            now += Step * Time.timeScale;
            List<MonoBehaviour> all = Live(null);
            Started(all);
            if (Time.timeScale > 0f) Each(all, "FixedUpdate");
            Each(all, "Update");
            Pending due;
            while ((due = invokes.Where(p => p.due <= now + 1e-6).OrderBy(p => p.due).FirstOrDefault()) != null)
            {
                if (due.rate > 0f) due.due += due.rate;
                else invokes.Remove(due);
                Send(due.behaviour, due.method);
            }
            // OnGUI runs once a frame in this stub, while Unity calls it several times per frame,
            // once for each GUI event.
            drawn.Clear();
            Each(all, "OnGUI");
            pressed = false;
            foreach (GameObject go in removals.Where(r => r.Value <= now + 1e-6).Select(r => r.Key).ToList())
            {
                removals.Remove(go);
                Remove(go);
            }
            if (loadNext.HasValue) Load(loadNext.Value);
        }

        public static void Wait(float seconds)
        {
            for (int i = (int)Math.Round(seconds / Step); i > 0; i--) Frame();
        }

        /// <summary>Moves the pointer to screen point x y (from the bottom left).</summary>
        public static void Point(float x, float y)
        {
            Input.mousePosition = new Vector3(x, y, 0f);
        }

        /// <summary>Presses the pointer at x y for one frame.</summary>
        public static void Press(float x, float y)
        {
            Point(x, y);
            pressed = true;
            pressUsed = false;
            Frame();
        }

        /// <summary>a and b meet, as two colliders do in Unity's physics.</summary>
        public static void Touch(GameObject a, GameObject b)
        {
            Collider2D ca = a.GetComponent<Collider2D>(), cb = b.GetComponent<Collider2D>();
            // Unlike Unity, which sends contact messages only when at least one of the pair has a
            // Rigidbody2D, this stub needs no body on either object.
            if (ca == null || cb == null || !ca.enabled || !cb.enabled || !a.inScene || !b.inScene || !a.activeInHierarchy || !b.activeInHierarchy) return;
            Started(Live(a).Concat(Live(b)).ToList());
            bool trigger = ca.isTrigger || cb.isTrigger;
            foreach (MonoBehaviour m in a.components.OfType<MonoBehaviour>().ToList())
                Send(m, trigger ? "OnTriggerEnter2D" : "OnCollisionEnter2D", trigger ? (object)cb : new Collision2D { gameObject = b });
            foreach (MonoBehaviour m in b.components.OfType<MonoBehaviour>().ToList())
                Send(m, trigger ? "OnTriggerEnter2D" : "OnCollisionEnter2D", trigger ? (object)ca : new Collision2D { gameObject = a });
        }

        static void Load(int level)
        {
            foreach (GameObject go in scene.Where(g => g.transform.parent == null).ToList()) Remove(go);
            invokes.Clear();
            removals.Clear();
            loadNext = null;
            Application.loadedLevel = level;
            building = true;
            builder(level);
            building = false;
            // Awake is never sent. Unity calls it on each script of a loaded or instantiated
            // object before OnEnable.
            Switch(new List<MonoBehaviour>(), Live(null));
        }

        static void Remove(GameObject go)
        {
            if (!go.inScene) return;
            List<MonoBehaviour> live = Live(go);
            List<GameObject> tree = Tree(go);
            foreach (GameObject g in tree) { g.inScene = false; scene.Remove(g); }
            invokes.RemoveAll(p => tree.Contains(p.behaviour.gameObject));
            if (go.transform.parent != null) go.transform.parent = null;
            // Only OnDisable is sent here. Unity also calls OnDestroy on each script of a
            // destroyed object.
            foreach (MonoBehaviour b in live) Send(b, "OnDisable");
        }

        internal static Object Copy(Object original, Vector3 position, Quaternion rotation)
        {
            GameObject root = original as GameObject ?? ((Component)original).gameObject;
            Dictionary<Object, Object> map = new Dictionary<Object, Object>();
            GameObject copy = Clone(root, null, map);
            foreach (MonoBehaviour m in map.Values.OfType<MonoBehaviour>())
                for (Type t = m.GetType(); t != typeof(MonoBehaviour); t = t.BaseType)
                    foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                        if (f.GetValue(m) is Object o && map.TryGetValue(o, out Object own)) f.SetValue(m, own);
            copy.name = root.name + "(Clone)";
            copy.transform.position = position;
            copy.transform.rotation = rotation;
            foreach (GameObject g in Tree(copy)) { g.inScene = true; scene.Add(g); }
            Switch(new List<MonoBehaviour>(), Live(copy));
            return map[original];
        }

        static GameObject Clone(GameObject source, Transform parent, Dictionary<Object, Object> map)
        {
            GameObject go = (GameObject)source.Shallow();
            go.inScene = false;
            go.components = new List<Component>();
            map[source] = go;
            foreach (Component c in source.components)
            {
                Component own = (Component)c.Shallow();
                own.gameObject = go;
                own.Cloned();
                if (own is MonoBehaviour m) m.started = false;
                go.components.Add(own);
                map[c] = own;
            }
            go.transform = (Transform)map[source.transform];
            if (parent != null) go.transform.Attach(parent);
            foreach (Transform child in source.transform.children) Clone(child.gameObject, go.transform, map);
            return go;
        }

        static List<GameObject> Tree(GameObject go)
        {
            List<GameObject> tree = new List<GameObject> { go };
            foreach (Transform child in go.transform.children) tree.AddRange(Tree(child.gameObject));
            return tree;
        }

        static bool IsLive(MonoBehaviour b)
        {
            return b.enabled && b.gameObject.inScene && b.gameObject.activeInHierarchy;
        }

        /// <summary>The enabled behaviours of active scene objects: under go, or in the whole scene when go is null.</summary>
        internal static List<MonoBehaviour> Live(GameObject go)
        {
            IEnumerable<GameObject> objects = go == null ? scene.ToList() : Tree(go);
            return objects.SelectMany(g => g.components.OfType<MonoBehaviour>()).Where(IsLive).ToList();
        }

        /// <summary>OnDisable for what was live and no longer is, OnEnable for what has come alive.</summary>
        internal static void Switch(List<MonoBehaviour> before, List<MonoBehaviour> after)
        {
            if (building) return;
            foreach (MonoBehaviour b in before.Except(after).ToList()) Send(b, "OnDisable");
            foreach (MonoBehaviour b in after.Except(before).ToList()) Send(b, "OnEnable");
        }

        /// <summary>Start, once, for each live behaviour that has not had it.</summary>
        static void Started(List<MonoBehaviour> all)
        {
            foreach (MonoBehaviour b in all)
                if (!b.started && IsLive(b)) { b.started = true; Send(b, "Start"); }
        }

        static void Each(List<MonoBehaviour> all, string method)
        {
            foreach (MonoBehaviour b in all)
                if (b.started && IsLive(b)) Send(b, method);
        }

        static void Send(MonoBehaviour b, string method, params object[] args)
        {
            MethodInfo m = b.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
            if (m == null) return;
            try { m.Invoke(b, m.GetParameters().Length == 0 ? null : args); }
            catch (TargetInvocationException e) { Debug.LogError(e.InnerException); }
        }
    }
}
