// The host's side of the engine stand-in: runs frames (as Unity's player loop does) for the player and the tests.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public static class PlayerLoop
    {
        internal class Invocation
        {
            public MonoBehaviour target;
            public string method;
            public float due, rate;
        }

        internal class Routine
        {
            public MonoBehaviour target;
            public IEnumerator routine;
        }

        internal static List<GameObject> roots = new List<GameObject>();
        internal static List<Object> destroys = new List<Object>();
        internal static List<Invocation> invokes = new List<Invocation>();
        internal static List<Routine> coroutines = new List<Routine>();
        static List<string[]> messages = new List<string[]>();
        static Dictionary<(Type, string, int), MethodInfo> methods = new Dictionary<(Type, string, int), MethodInfo>();
        internal static int building;
        internal const float Frame = 0.02f;

        public static Action<string> SceneBuilder;

        public static IEnumerable<GameObject> Roots => roots.ToArray();

        public static void Step()
        {
            // Each step advances a fixed 0.02 seconds times timeScale, not the measured frame time
            // as in Unity.
            Time.deltaTime = Frame * Time.timeScale;
            Time.time += Time.deltaTime;
            Input.now = Input.next;
            Input.next = new Input.State();
            List<string[]> queued = messages;
            messages = new List<string[]>();
            Routine[] routines = coroutines.ToArray();

            List<MonoBehaviour> all = Start();
            // Update runs before FixedUpdate, and each runs exactly once per step, whereas Unity
            // runs FixedUpdate first, as often as its fixed timestep needs.
            foreach (string message in new[] { "Update", "FixedUpdate" })
                foreach (MonoBehaviour b in all)
                    if (Live(b) && b.started)
                        Call(b, message);

            foreach (Invocation i in invokes.ToArray())
            {
                if (i.target == null)
                    invokes.Remove(i);
                else if (i.due <= Time.time && invokes.Contains(i))
                {
                    if (i.rate >= 0)
                        i.due += i.rate;
                    else
                        invokes.Remove(i);
                    Call(i.target, i.method);
                }
            }

            foreach (Routine r in routines)
                if (r.target == null || !(r.routine.Current is WWW w && !w.isDone) && !r.routine.MoveNext())
                    coroutines.Remove(r);

            foreach (string[] m in queued)
                GameObject.Find(m[0])?.SendMessage(m[1], m[2]);

            while (destroys.Count > 0)
            {
                Object o = destroys[0];
                destroys.RemoveAt(0);
                DestroyNow(o);
            }

            if (Application.pendingLevel != null)
            {
                string level = Application.pendingLevel;
                Application.pendingLevel = null;
                foreach (GameObject root in roots.ToArray())
                    if (!root.keep)
                        DestroyNow(root);
                Application.loadedLevelName = level;
                SceneBuilder?.Invoke(level);
            }
            // what this frame made is started before the host's input of the next frame, as in Unity
            Start();
            Input.now = new Input.State();
        }

        public static void Run(float seconds)
        {
            for (int i = 0; i < Math.Round(seconds / Frame); i++)
                Step();
        }

        public static void Reset()
        {
            foreach (GameObject go in roots.SelectMany(r => r.Tree()))
            {
                go.destroyed = true;
                go.components.ForEach(c => c.destroyed = true);
            }
            roots.Clear();
            destroys.Clear();
            invokes.Clear();
            coroutines.Clear();
            messages.Clear();
            PlayerPrefs.values.Clear();
            PlayerPrefs.file = null;
            Time.time = 0;
            Time.deltaTime = 0;
            Time.timeScale = 1;
            Input.now = new Input.State();
            Input.next = new Input.State();
            Application.pendingLevel = null;
            Application.loadedLevelName = null;
            SetScreen(1920, 1080);
        }

        public static void SetScreen(int w, int h)
        {
            Screen.width = w;
            Screen.height = h;
        }

        public static void Touch(Vector2 pos, TouchPhase phase)
        {
            Input.next.touches.Add(new Touch { position = pos, phase = phase });
        }

        public static void Mouse(Vector3 pos, bool held, bool down, bool up)
        {
            Input.next.mouse = pos;
            Input.next.held = held;
            Input.next.down = down;
            Input.next.up = up;
        }

        public static void Key(KeyCode key)
        {
            Input.next.keys.Add(key);
        }

        public static void PrefsFile(string path)
        {
            PlayerPrefs.Load(path);
        }

        public static void SendMessageNextFrame(string objectName, string method, string text)
        {
            messages.Add(new[] { objectName, method, text });
        }

        static List<MonoBehaviour> Start()
        {
            List<MonoBehaviour> all = roots.ToArray().SelectMany(r => r.Tree()).SelectMany(g => g.components).OfType<MonoBehaviour>().ToList();
            foreach (MonoBehaviour b in all)
                if (Live(b) && !b.started)
                {
                    b.started = true;
                    Call(b, "Start");
                }
            return all;
        }

        static bool Live(MonoBehaviour b)
        {
            return !b.destroyed && b.enabled && b.gameObject.activeInHierarchy;
        }

        internal static void Awake(Component c)
        {
            if (c is MonoBehaviour b && !b.awoken)
            {
                b.awoken = true;
                Call(b, "Awake");
            }
        }

        // Awake for the components of the active objects in this tree that have not had it, parents first
        internal static void AwakeTree(GameObject go)
        {
            if (!go.inScene || building > 0 || !go.activeInHierarchy)
                return;
            for (int i = 0; i < go.components.Count; i++)
                Awake(go.components[i]);
            foreach (Transform child in go.transform.children.ToArray())
                AwakeTree(child.gameObject);
        }

        static void DestroyNow(Object o)
        {
            if (o.destroyed)
                return;
            if (o is GameObject go)
            {
                foreach (Component c in go.components.ToArray())
                    DestroyNow(c);
                foreach (Transform child in go.transform.children.ToArray())
                    DestroyNow(child.gameObject);
                go.destroyed = true;
                go.transform.parent = null;
                roots.Remove(go);
            }
            else if (o is Component c)
            {
                if (c is MonoBehaviour b && b.awoken)
                    Call(b, "OnDestroy");
                c.destroyed = true;
                if (!(c is Transform))
                    c.gameObject.components.Remove(c);
            }
        }

        // calls a message on the most-derived declaration of that name, of any visibility
        internal static void Call(object target, string name, params object[] args)
        {
            var key = (target.GetType(), name, args.Length);
            if (!methods.TryGetValue(key, out MethodInfo m))
            {
                for (Type t = target.GetType(); m == null && t != null; t = t.BaseType)
                    m = t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
                        .FirstOrDefault(x => x.Name == name && x.GetParameters().Length == args.Length);
                methods[key] = m;
            }
            if (m == null && args.Length == 1)
                Call(target, name);
            else
                m?.Invoke(target, BindingFlags.DoNotWrapExceptions, null, args, null);
        }
    }
}
