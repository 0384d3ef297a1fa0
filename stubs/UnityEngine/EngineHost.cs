// Stand-in for the Unity player loop: the stand-in's own driver. The host registers a builder per
// scene index, loads a scene and steps frames; this runs Awake, Start, Update, Invoke, coroutines,
// OnGUI, destruction and scene loads in Unity's order.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    /// <summary>
    /// Steps frames by calling message methods by reflection: LoadScene clears the lists, runs a
    /// registered builder and then Awake, and each Step runs Start, Update, the Tick event, Invoke
    /// timers and coroutines, OnGUI, timed destruction and then any requested load. The host itself
    /// sends no OnEnable, OnDisable, FixedUpdate or LateUpdate, unlike Unity.
    /// </summary>
    public static class EngineHost
    {
        class Timed
        {
            public MonoBehaviour target;
            public string method;
            public IEnumerator routine;
            public float left;
            public int frame;
        }

        internal static List<GameObject> objects = new List<GameObject>();
        static Dictionary<int, Action> builders = new Dictionary<int, Action>();
        static List<Timed> timers = new List<Timed>();
        static List<KeyValuePair<Object, float>> doomed = new List<KeyValuePair<Object, float>>();
        static bool building;
        static int frame, pendingLoad = -1;
        const BindingFlags Any = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic;

        internal static event Action Tick;

        public static IEnumerable<GameObject> Objects { get { return objects.ToList(); } }

        public static void RegisterScene(int index, Action builder) { builders[index] = builder; }

        internal static void Register(GameObject go) { go.inScene = true; objects.Add(go); }

        /// <summary>Takes an object and its children out of the scene, as a prefab asset.</summary>
        public static void MakePrefab(GameObject go)
        {
            go.inScene = false;
            objects.Remove(go);
            foreach (Transform child in go.transform) MakePrefab(child.gameObject);
        }

        /// <summary>Replaces the scene at once: the host's start, and the end of a frame that asked for it.</summary>
        public static void LoadScene(int index)
        {
            pendingLoad = -1;
            foreach (GameObject go in objects.ToList()) if (go.transform.parent == null) Kill(go);
            objects.Clear();
            timers.Clear();
            doomed.Clear();
            Application.loadedLevel = index;
            building = true;
            try { builders[index](); }
            finally { building = false; }
            foreach (GameObject go in objects.ToList()) Awaken(go, false);
            Debug.Log("[scene] loaded " + index);
        }

        internal static void RequestLoad(int index) { pendingLoad = index; }

        internal static void Awaken(GameObject go, bool children = true)
        {
            if (building || !go.inScene || !go.activeInHierarchy) return;
            foreach (MonoBehaviour b in go.components.OfType<MonoBehaviour>().ToList())
            {
                if (b.awoken || b.destroyed) continue;
                b.awoken = true;
                Call(b, "Awake");
            }
            if (children)
                foreach (Transform child in go.transform) Awaken(child.gameObject);
        }

        static bool Runs(MonoBehaviour b)
        {
            return !b.destroyed && b.enabled && b.gameObject.inScene && b.gameObject.activeInHierarchy;
        }

        public static void Run(float seconds, float frameTime = 1f / 60f)
        {
            int frames = Math.Max(1, (int)Math.Round(seconds / frameTime));
            for (int i = 0; i < frames; i++) Step(frameTime);
        }

        public static void Step(float frameTime)
        {
            frame++;
            Time.deltaTime = frameTime * Time.timeScale;
            List<MonoBehaviour> live = objects.SelectMany(g => g.components.OfType<MonoBehaviour>()).Where(b => b.awoken).ToList();
            foreach (MonoBehaviour b in live)
                if (!b.started && Runs(b)) { b.started = true; Call(b, "Start"); }
            foreach (MonoBehaviour b in live)
                if (b.started && Runs(b)) Call(b, "Update");
            if (Tick != null) Tick();

            foreach (Timed t in timers.ToList())
            {
                if (t.frame >= frame) continue;
                // In Unity, disabling a behaviour leaves its coroutines running and only
                // deactivating its object stops them; here a coroutine is dropped as soon as its
                // behaviour is disabled.
                if (t.target.destroyed || (t.routine != null && !Runs(t.target))) { timers.Remove(t); continue; }
                t.left -= Time.deltaTime;
                if (t.left > 1e-4f) continue;
                timers.Remove(t);
                if (t.routine == null) Call(t.target, t.method);
                else Resume(t.target, t.routine);
            }

            GUI.drawn.Clear();
            foreach (MonoBehaviour b in live)
                if (b.started && Runs(b)) Call(b, "OnGUI");

            foreach (KeyValuePair<Object, float> d in doomed.ToList())
            {
                doomed.Remove(d);
                float left = d.Value - Time.deltaTime;
                if (left <= 1e-4f) Kill(d.Key);
                else doomed.Add(new KeyValuePair<Object, float>(d.Key, left));
            }
            Input.EndFrame();
            if (pendingLoad >= 0) LoadScene(pendingLoad);
        }

        static Dictionary<string, MethodInfo> methods = new Dictionary<string, MethodInfo>();

        internal static MethodInfo Method(Type type, string name, int args)
        {
            string key = type.FullName + "." + name + "/" + args;
            MethodInfo m;
            if (methods.TryGetValue(key, out m)) return m;
            for (Type t = type; t != null && m == null; t = t.BaseType)
                m = t.GetMethods(Any | BindingFlags.DeclaredOnly).FirstOrDefault(x => x.Name == name && x.GetParameters().Length == args);
            return methods[key] = m;
        }

        /// <summary>Calls a message by name, as the engine does; an exception is logged and play goes on.</summary>
        internal static object Call(MonoBehaviour b, string name, params object[] args)
        {
            MethodInfo m = Method(b.GetType(), name, args.Length);
            if (m == null) return null;
            try { return m.Invoke(b, args); }
            catch (TargetInvocationException e)
            {
                Console.Error.WriteLine(e.InnerException);
                return null;
            }
        }

        internal static void Invoke(MonoBehaviour b, string name, float time)
        {
            if (Method(b.GetType(), name, 0) == null)
            {
                Console.Error.WriteLine("Trying to Invoke method: " + b.GetType().Name + "." + name + " couldn't be called.");
                return;
            }
            timers.Add(new Timed { target = b, method = name, left = time, frame = frame });
        }

        internal static bool IsInvoking(MonoBehaviour b, string name) { return timers.Exists(t => t.target == b && t.method == name); }

        internal static void StartCoroutine(MonoBehaviour b, string name)
        {
            IEnumerator routine = Call(b, name) as IEnumerator;
            if (routine != null) Resume(b, routine);
        }

        static void Resume(MonoBehaviour b, IEnumerator routine)
        {
            if (!routine.MoveNext()) return;
            // Only WaitForSeconds is read, so any other yielded value resumes the routine next
            // frame; this includes a nested IEnumerator, which Unity would run and wait for.
            WaitForSeconds wait = routine.Current as WaitForSeconds;
            timers.Add(new Timed { target = b, routine = routine, left = wait != null ? wait.seconds : 0f, frame = frame });
        }

        internal static void Destroy(Object obj, float t)
        {
            if (obj) doomed.Add(new KeyValuePair<Object, float>(obj, t));
        }

        static void Kill(Object obj)
        {
            if (!obj) return;
            GameObject go = obj as GameObject;
            if (go == null)
            {
                Component c = (Component)obj;
                if (c is MonoBehaviour && ((MonoBehaviour)c).awoken) Call((MonoBehaviour)c, "OnDestroy");
                c.destroyed = true;
                return;
            }
            foreach (Transform child in go.transform) Kill(child.gameObject);
            foreach (Component c in go.components.ToList()) Kill(c);
            go.destroyed = true;
            go.transform.parent = null;
            objects.Remove(go);
        }

        /// <summary>Copies a hierarchy with its components' field values; references inside it point at the copies.</summary>
        internal static Object Clone(Object original)
        {
            GameObject source = original as GameObject ?? ((Component)original).gameObject;
            Dictionary<Object, Object> map = new Dictionary<Object, Object>();
            GameObject copy = Copy(source, null, map);
            copy.name = source.name + "(Clone)";
            foreach (Component c in map.Values.OfType<Component>())
                foreach (FieldInfo f in c.GetType().GetFields(Any))
                {
                    Object value = f.GetValue(c) as Object;
                    if (value != null && map.ContainsKey(value)) f.SetValue(c, map[value]);
                }
            Awaken(copy);
            return map[original];
        }

        static GameObject Copy(GameObject source, Transform parent, Dictionary<Object, Object> map)
        {
            GameObject copy = new GameObject(source.name) { tag = source.tag };
            map[source] = copy;
            copy.SetActive(source.activeSelf);
            copy.transform.parent = parent;
            copy.transform.position = source.transform.position;
            copy.transform.rotation = source.transform.rotation;
            map[source.transform] = copy.transform;
            foreach (Component c in source.components.Skip(1))
            {
                // MemberwiseClone copies fields shallowly, so a list or array field is shared
                // between the original and the copy, while Unity's Instantiate gives the copy its
                // own; only fields that hold an Object directly are remapped to the copies.
                Component clone = (Component)c.GetType().GetMethod("MemberwiseClone", Any).Invoke(c, null);
                if (clone is MonoBehaviour) ((MonoBehaviour)clone).awoken = ((MonoBehaviour)clone).started = false;
                copy.Attach(clone);
                map[c] = clone;
            }
            foreach (Transform child in source.transform) Copy(child.gameObject, copy.transform, map);
            return copy;
        }
    }
}
