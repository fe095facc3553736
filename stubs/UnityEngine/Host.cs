// Stand-in for the Unity engine's player loop (not the engine itself): the host's side that
// Unity's API does not show. The example and the tests register the scenes, load the first,
// play frames with their input and reset everything between runs.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public class YieldInstruction { }

    public class WaitForSeconds : YieldInstruction
    {
        internal readonly float seconds;
        public WaitForSeconds(float seconds) { this.seconds = seconds; }
    }

    public sealed class Coroutine : YieldInstruction
    {
        internal MonoBehaviour owner;
        internal IEnumerator routine;
        internal int resumeFrame;
        internal double resumeTime;
        internal bool dead;
    }

    public static class Host
    {
        static readonly List<(string name, Action build)> scenes = new List<(string, Action)>();
        static readonly List<GameObject> objects = new List<GameObject>();
        static readonly List<Coroutine> routines = new List<Coroutine>();
        static readonly List<(Object obj, double due)> doomed = new List<(Object, double)>();
        static readonly Dictionary<(Type, string), MethodInfo> methods = new Dictionary<(Type, string), MethodInfo>();
        static int pendingScene = -1;

        public static bool Building { get; private set; }
        public static bool Quit { get; internal set; }
        public static int FrameCount { get; private set; }
        public static double ScaledTime { get; private set; }
        internal static double LevelStart;
        /// <summary>
        /// A frame lasts this fixed time times Time.timeScale, unlike Unity, where deltaTime
        /// follows the real frame length.
        /// </summary>
        public static float FrameTime = 1f / 30f;
        /// <summary>Exceptions the scripts threw; Unity logs them and plays on, and so does this.</summary>
        public static readonly List<Exception> Errors = new List<Exception>();

        /// <summary>Every live object of the running scene, in creation order.</summary>
        public static IEnumerable<GameObject> Objects { get { return objects.Where(g => !g.destroyed && !g.prefab).ToList(); } }

        public static void AddScene(string name, Action build) { scenes.Add((name, build)); }

        /// <summary>Clears every scene, object, static and stored preference; seeds Random.</summary>
        public static void Reset(int seed = 1)
        {
            foreach (GameObject g in objects) g.destroyed = g.marked = true;
            pendingScene = -1; Quit = false; FrameCount = 0; ScaledTime = 0;
            Time.timeScale = 1f; Time.deltaTime = 0f; LevelStart = 0;
            Application.loadedLevel = 0;
            Input.Set(null, null, null);
            Random.Seed(seed);
            PlayerPrefs.Path = null;
            // Singletons, events and every list and table the scripts, stand-ins and this host keep.
            foreach (Type t in typeof(Host).Assembly.GetTypes())
                if (!t.ContainsGenericParameters)
                    foreach (FieldInfo f in t.GetFields(BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic))
                    {
                        if (f.IsLiteral) continue;
                        object v = f.GetValue(null);
                        if (!f.IsInitOnly && (typeof(Object).IsAssignableFrom(f.FieldType) || typeof(Delegate).IsAssignableFrom(f.FieldType)))
                            f.SetValue(null, null);
                        else if (v is IDictionary d) d.Clear();
                        else if (v is IList l && !(v is Array)) l.Clear();
                    }
        }

        /// <summary>Loads scene 0 now.</summary>
        public static void Start() { LoadNow(0); }

        /// <summary>Marks an object tree as a prefab: out of the scene until Instantiate copies it.</summary>
        public static GameObject Prefab(GameObject go) { go.prefab = true; return go; }

        internal static void Register(GameObject go) { objects.Add(go); }

        internal static void LoadLevel(int index) { if (index >= 0 && index < scenes.Count) pendingScene = index; }
        internal static int SceneIndex(string name) { return scenes.FindIndex(s => s.name == name); }
        internal static string SceneName(int index) { return index >= 0 && index < scenes.Count ? scenes[index].name : ""; }

        static void LoadNow(int index)
        {
            foreach (GameObject g in objects.Where(o => o.transform.parent == null && !o.kept && !o.destroyed).ToList())
                DestroyNow(g);
            Application.loadedLevel = index;
            LevelStart = ScaledTime;
            int first = objects.Count;
            Building = true;
            try { scenes[index].build(); } finally { Building = false; }
            foreach (GameObject g in objects.Skip(first).Where(o => o.transform.parent == null).ToList())
                if (g.activeInHierarchy) Activate(g);
        }

        /// <summary>Plays one frame: input, Start, Update, coroutines, physics, destroys, scene change.</summary>
        public static void Frame(KeyCode[] keysDown = null, KeyCode[] keysUp = null, Touch[] touches = null)
        {
            Input.Set(keysDown, keysUp, touches);
            FrameCount++;
            Time.deltaTime = FrameTime * Time.timeScale;
            ScaledTime += Time.deltaTime;

            List<MonoBehaviour> behaviours = Objects.SelectMany(g => g.components).OfType<MonoBehaviour>().ToList();
            foreach (MonoBehaviour b in behaviours)
                if (Runs(b) && !b.started)
                {
                    b.started = true;
                    if (Send(b, "Start") is IEnumerator e) StartCoroutine(b, e);
                }
            foreach (MonoBehaviour b in behaviours)
                if (Runs(b) && b.started) Send(b, "Update");

            foreach (Coroutine c in routines.ToList())
            {
                if (c.dead || c.owner.marked || !c.owner.gameObject.activeInHierarchy) { c.dead = true; continue; }
                if (FrameCount >= c.resumeFrame && ScaledTime >= c.resumeTime - 1e-6) Step(c);
            }
            routines.RemoveAll(c => c.dead);

            // Physics moves once per frame, after Update and coroutines, by the frame's deltaTime.
            // Unity steps physics at a fixed rate before Update.
            Physics.Step(Objects.Where(g => g.activeInHierarchy).ToList());

            foreach (var d in doomed.Where(d => d.due <= ScaledTime + 1e-6).ToList())
            {
                doomed.Remove(d);
                if (d.obj is GameObject g) DestroyNow(g);
                else if (d.obj is Component c && c) RemoveComponent(c);
            }
            if (pendingScene >= 0) { int s = pendingScene; pendingScene = -1; LoadNow(s); }
        }

        static bool Runs(MonoBehaviour b) { return !b.marked && b.awake && b.enabled && b.gameObject.activeInHierarchy; }

        internal static Coroutine StartCoroutine(MonoBehaviour owner, IEnumerator routine)
        {
            var c = new Coroutine { owner = owner, routine = routine };
            Step(c);
            if (!c.dead) routines.Add(c);
            return c;
        }

        static void Step(Coroutine c)
        {
            bool more;
            try { more = c.routine.MoveNext(); }
            catch (Exception e) { Report(e); more = false; }
            if (!more) { c.dead = true; return; }
            c.resumeFrame = FrameCount + 1;
            // Only WaitForSeconds delays a coroutine; any other yielded value, a Coroutine
            // included, resumes it next frame. Unity waits for a yielded Coroutine to finish.
            c.resumeTime = c.routine.Current is WaitForSeconds w && w.seconds > 0 ? ScaledTime + w.seconds : 0;
        }

        static void Report(Exception e)
        {
            if (e is TargetInvocationException t && t.InnerException != null) e = t.InnerException;
            Errors.Add(e);
            Console.Error.WriteLine("Exception: " + e);
        }

        /// <summary>Calls the named method, whatever its access; returns what it returns.</summary>
        internal static object Send(Component c, string name, object arg = null)
        {
            Type type = c.GetType();
            if (!methods.TryGetValue((type, name), out MethodInfo m))
            {
                for (Type t = type; t != null && m == null; t = t.BaseType)
                    m = t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
                        .FirstOrDefault(x => x.Name == name && x.GetParameters().Length == (arg == null ? 0 : 1));
                methods[(type, name)] = m;
            }
            if (m == null) return null;
            try { return m.Invoke(c, arg == null ? null : new[] { arg }); }
            catch (Exception e) { Report(e); return null; }
        }

        internal static void Wake(Component c)
        {
            if (!c.awake && !c.marked) { c.awake = true; Send(c, "Awake"); }
            if (c is Behaviour b && b.enabled && !c.marked && c.gameObject.activeInHierarchy) Send(c, "OnEnable");
        }

        internal static void Activate(GameObject go)
        {
            foreach (Component c in go.components.ToList()) Wake(c);
            foreach (Transform child in go.transform)
                if (child.gameObject.activeInHierarchy) Activate(child.gameObject);
        }

        internal static void Deactivate(GameObject go)
        {
            foreach (Component c in go.components.ToList())
            {
                if (c is Behaviour b && b.enabled && b.awake && !c.marked) Send(c, "OnDisable");
                StopCoroutines(c);
            }
            foreach (Transform child in go.transform)
                if (child.gameObject.activeSelf) Deactivate(child.gameObject);
        }

        internal static void StopCoroutines(Component c) { foreach (Coroutine r in routines) if (r.owner == (object)c) r.dead = true; }

        internal static void Destroy(Object obj, float t)
        {
            if (!obj) return;
            if (t <= 0) Mark(obj);
            doomed.Add((obj, ScaledTime + Math.Max(0, t)));
        }

        static void Mark(Object obj)
        {
            obj.marked = true;
            if (obj is GameObject g)
            {
                foreach (Component c in g.components) c.marked = true;
                foreach (Transform child in g.transform) Mark(child.gameObject);
            }
        }

        static void DestroyNow(GameObject g)
        {
            if (g.destroyed) return;
            foreach (Transform child in g.transform) DestroyNow(child.gameObject);
            bool active = g.activeInHierarchy;
            foreach (Component c in g.components.ToList())
            {
                if (active && c is Behaviour b && b.enabled && b.awake) Send(c, "OnDisable");
                if (c.awake) Send(c, "OnDestroy");
                StopCoroutines(c);
            }
            Mark(g);
            foreach (Component c in g.components) c.destroyed = true;
            g.destroyed = true;
            g.transform.parent?.children.Remove(g.transform);
            objects.Remove(g);
        }

        static void RemoveComponent(Component c)
        {
            if (c is Behaviour b && b.enabled && b.awake && c.gameObject.activeInHierarchy) Send(c, "OnDisable");
            if (c.awake) Send(c, "OnDestroy");
            StopCoroutines(c);
            c.marked = c.destroyed = true;
            c.gameObject.components.Remove(c);
        }

        /// <summary>Copies a tree with its components' fields; references inside it point at the copy.</summary>
        internal static GameObject Instantiate(GameObject original, Vector3 position, Quaternion rotation)
        {
            var map = new Dictionary<Object, Object>();
            GameObject CopyTree(GameObject src, Transform parent)
            {
                var dst = new GameObject(src.name + (parent == null ? "(Clone)" : "")) { tag = src.tag };
                map[src] = dst; map[src.transform] = dst.transform;
                if (parent != null) { dst.transform.parent = parent; }
                dst.transform.localPosition = src.transform.localPosition;
                dst.transform.localRotation = src.transform.localRotation;
                dst.transform.localScale = src.transform.localScale;
                foreach (Component c in src.components.Skip(1))
                    map[c] = dst.Attach((Component)Activator.CreateInstance(c.GetType(), true));
                foreach (Transform child in src.transform) CopyTree(child.gameObject, dst.transform);
                if (!src.activeSelf) dst.SetActive(false);
                return dst;
            }
            bool wasBuilding = Building;
            Building = true;
            GameObject copy;
            try
            {
                copy = CopyTree(original, null);
                foreach (var pair in map.Where(p => p.Key is Component && !(p.Key is Transform)).ToList())
                    CopyFields(pair.Key, pair.Value, map);
            }
            finally { Building = wasBuilding; }
            copy.transform.position = position;
            copy.transform.rotation = rotation;
            // A copy made while a scene is being built gets no Awake or OnEnable until LoadNow
            // activates the scene's new roots after the build. Unity wakes it inside Instantiate.
            if (!Building && copy.activeInHierarchy) Activate(copy);
            return copy;
        }

        static void CopyFields(Object src, Object dst, Dictionary<Object, Object> map)
        {
            object Mapped(object v) { return v is Object o && map.TryGetValue(o, out Object m) ? m : v; }
            for (Type t = src.GetType(); t != typeof(Component) && t != typeof(MonoBehaviour) && t != typeof(Behaviour); t = t.BaseType)
                foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                {
                    object v = f.GetValue(src);
                    if (v is Array a && typeof(Object).IsAssignableFrom(a.GetType().GetElementType()))
                    {
                        Array copy = (Array)a.Clone();
                        for (int i = 0; i < copy.Length; i++) copy.SetValue(Mapped(copy.GetValue(i)), i);
                        v = copy;
                    }
                    // A list, or an array of non-Object elements, ends up shared between the
                    // original and the copy. Unity gives the copy its own serialized lists and
                    // arrays.
                    f.SetValue(dst, Mapped(v));
                }
            if (src is Behaviour b) ((Behaviour)dst).enabled = b.enabled;
        }
    }
}
