// Stand-in for the Unity engine (not Unity's code): the host side. The example and the tests play Unity's part
// through Engine: the scene, the player loop, input, physics contacts and the Inspector's wiring.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Runtime.ExceptionServices;

namespace UnityEngine
{
    public static class Engine
    {
        public const float Step = 0.02f;
        internal static readonly List<GameObject> scene = new List<GameObject>();
        internal static readonly List<MonoBehaviour> scripts = new List<MonoBehaviour>();
        internal static readonly List<AsyncOperation> loads = new List<AsyncOperation>();
        internal static string request;
        static readonly HashSet<MonoBehaviour> started = new HashSet<MonoBehaviour>();
        static readonly List<Routine> routines = new List<Routine>();
        static readonly Dictionary<(Type, string), MethodInfo> methods = new Dictionary<(Type, string), MethodInfo>();
        static int frame;

        class Routine
        {
            public MonoBehaviour owner;
            public IEnumerator body;
            public int frame;
            public double due;
        }

        static double Now => frame * (double)Step;

        // One frame: Start where due, FixedUpdate, Update, due coroutines, then the end of the frame.
        public static void Frame()
        {
            // Only Start, FixedUpdate and Update are called by this loop. Awake and OnEnable,
            // which Unity calls before Start, are never invoked.
            foreach (var m in scripts.ToArray())
                if (Runs(m) && started.Add(m)) Call(m, "Start");
            // FixedUpdate runs exactly once per frame here, while Unity runs it zero or more times
            // per frame depending on elapsed time.
            foreach (var m in scripts.ToArray())
                if (Runs(m) && started.Contains(m)) Call(m, "FixedUpdate");
            foreach (var m in scripts.ToArray())
                if (Runs(m) && started.Contains(m)) Call(m, "Update");
            // Time here is frames times Step, so WaitForSeconds(1) resumes 50 frames later. Any
            // other yielded value waits exactly one frame, whatever it is.
            foreach (var r in routines.ToArray())
                if (routines.Contains(r) && r.frame < frame && r.due <= Now + 1e-9) Advance(r);
            EndFrame();
        }

        public static void Run(float seconds)
        {
            for (int i = (int)Math.Round(seconds / Step); i > 0; i--) Frame();
        }

        static bool Runs(MonoBehaviour m) => m.enabled && m.go.active && m.go.inscene;

        static void EndFrame()
        {
            foreach (var g in scene.Where(g => g.destroying).ToArray()) Leave(g);
            string level = request ?? loads.FirstOrDefault(o => o.allowSceneActivation)?.level;
            if (level != null)
            {
                foreach (var g in scene.ToArray()) Leave(g);
                loads.Clear();
                request = null;
                Application.loadedLevelName = level;
            }
            Input.down.Clear();
            Input.up.Clear();
            frame++;
        }

        static void Leave(GameObject g)
        {
            g.inscene = false;
            g.gone = true;
            scene.Remove(g);
            scripts.RemoveAll(m => m.go == g);
            StopRoutines(g);
        }

        internal static void StopRoutines(GameObject g) => routines.RemoveAll(r => r.owner.go == g);

        internal static void StartRoutine(MonoBehaviour owner, IEnumerator body)
        {
            var r = new Routine { owner = owner, body = body };
            routines.Add(r);
            Advance(r);
        }

        static void Advance(Routine r)
        {
            if (!r.body.MoveNext()) { routines.Remove(r); return; }
            r.frame = frame;
            r.due = Now + (r.body.Current is WaitForSeconds w ? w.seconds : 0);
        }

        static void Call(object target, string name, params object[] args)
        {
            var key = (target.GetType(), name);
            if (!methods.TryGetValue(key, out var mi))
                methods[key] = mi = key.Item1.GetMethod(name, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
            if (mi == null) return;
            // The method's return value is dropped, so a Start declared as IEnumerator never runs
            // its body, whereas Unity starts it as a coroutine.
            try { mi.Invoke(target, mi.GetParameters().Length == 0 ? null : args); }
            catch (TargetInvocationException e) { ExceptionDispatchInfo.Capture(e.InnerException).Throw(); }
        }

        static void Send(GameObject to, string name, object arg)
        {
            foreach (var m in to.components.OfType<MonoBehaviour>().ToArray()) Call(m, name, arg);
        }

        // A template outside the scene: it never runs; Instantiate puts copies of it into the scene.
        public static GameObject Prefab(string name)
        {
            var g = new GameObject(name);
            scene.Remove(g);
            g.inscene = false;
            return g;
        }

        public static void Press(KeyCode key) { Input.held.Add(key); Input.down.Add(key); }
        public static void Release(KeyCode key) { Input.held.Remove(key); Input.up.Add(key); }
        public static void Axis(string name, float value) => Input.axes[name] = value;

        // As in Unity, no contact unless both objects are active in the scene and both Colliders are enabled.
        static bool Touch(GameObject a, GameObject b) => Solid(a) && Solid(b);
        static bool Solid(GameObject g) => g.active && g.inscene && g.components.OfType<Collider>().All(c => c.enabled);

        public static void Collide(GameObject a, GameObject b)
        {
            if (!Touch(a, b)) return;
            Send(a, "OnCollisionEnter", new Collision { gameObject = b });
            Send(b, "OnCollisionEnter", new Collision { gameObject = a });
        }

        public static void Separate(GameObject a, GameObject b)
        {
            if (!Touch(a, b)) return;
            Send(a, "OnCollisionExit", new Collision { gameObject = b });
            Send(b, "OnCollisionExit", new Collision { gameObject = a });
        }

        public static void Trigger(GameObject a, GameObject b)
        {
            if (!Touch(a, b)) return;
            Send(a, "OnTriggerEnter", b.GetComponent<Collider>());
            Send(b, "OnTriggerEnter", a.GetComponent<Collider>());
        }

        public static void Untrigger(GameObject a, GameObject b)
        {
            if (!Touch(a, b)) return;
            Send(a, "OnTriggerExit", b.GetComponent<Collider>());
            Send(b, "OnTriggerExit", a.GetComponent<Collider>());
        }

        // The player's tap: as Unity's UI, only on an enabled, interactable button whose object is active.
        public static void Click(UI.Button button)
        {
            if (button.enabled && button.interactable && button.go.active && button.go.inscene)
                button.onClick.Invoke();
        }

        // Plays the Inspector: each public field still null gets a value by its type; arrays get their empty slots filled.
        public static T Wire<T>(T script) where T : MonoBehaviour
        {
            foreach (var f in script.GetType().GetFields(BindingFlags.Instance | BindingFlags.Public))
            {
                if (f.FieldType.IsArray && f.GetValue(script) is Array slots)
                {
                    for (int i = 0; i < slots.Length; i++)
                        if (slots.GetValue(i) == null) slots.SetValue(Make(f.FieldType.GetElementType(), f.Name + i), i);
                }
                else if (f.GetValue(script) == null)
                    f.SetValue(script, Make(f.FieldType, f.Name));
            }
            return script;
        }

        static object Make(Type t, string name)
        {
            if (t == typeof(GameObject)) return new GameObject(name);
            if (t == typeof(Transform)) return new GameObject(name).transform;
            if (typeof(Component).IsAssignableFrom(t))
            {
                if (t.Assembly != typeof(Engine).Assembly)
                    return scene.SelectMany(g => g.components).FirstOrDefault(t.IsInstanceOfType);
                var c = (Component)Activator.CreateInstance(t);
                new GameObject(name).Attach(c);
                return c;
            }
            if (typeof(Object).IsAssignableFrom(t))
            {
                var o = (Object)Activator.CreateInstance(t);
                o.name = name;
                return o;
            }
            return null;
        }

        // Each test starts clean: no scene, prefs, input, time or loaded level.
        public static void Reset()
        {
            scene.Clear();
            scripts.Clear();
            started.Clear();
            routines.Clear();
            loads.Clear();
            request = null;
            frame = 0;
            Input.held.Clear();
            Input.down.Clear();
            Input.up.Clear();
            Input.axes.Clear();
            PlayerPrefs.ints.Clear();
            PlayerPrefs.floats.Clear();
            Application.loadedLevelName = "";
            Monetization.Monetization.Reset();
        }
    }
}
