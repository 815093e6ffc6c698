// Stand-in for the engine's player loop, the part of the engine that the host program drives: it
// keeps the scenes that the host registers, the current scene's objects, the coroutines, the
// pointer and keys of the frame, and the record of what OnGUI drew.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public class GuiItem
    {
        public string Kind;
        public Rect Rect;
        public string Text;
        public string Name;

        public override string ToString()
        {
            return FormattableString.Invariant($"{Kind} {Rect.x} {Rect.y} {Rect.width} {Rect.height} {Name} \"{Text}\"");
        }
    }

    public static class Host
    {
        /// <summary>
        /// Each frame advances time by exactly a sixtieth of a second times timeScale here, unlike
        /// Unity, where deltaTime is the measured length of the previous frame.
        /// </summary>
        internal const float FrameTime = 1f / 60;
        const float Step = 0.02f;

        static readonly Dictionary<string, Action> scenes = new Dictionary<string, Action>();
        static readonly Dictionary<(Type, string, int), MethodInfo> methods = new Dictionary<(Type, string, int), MethodInfo>();
        internal static List<GameObject> objects = new List<GameObject>();
        internal static List<Object> destroyQueue = new List<Object>();
        static List<Routine> routines = new List<Routine>();
        static readonly HashSet<Component> awoken = new HashSet<Component>();
        static readonly HashSet<Component> started = new HashSet<Component>();
        static string pendingLoad;
        static double physicsTime;
        internal static double time;
        internal static int frame;

        public static string SceneName { get; private set; }
        public static bool HasQuit { get; internal set; }
        public static readonly List<string> Log = new List<string>();
        public static TextWriter LogWriter = Console.Error;
        public static readonly List<GuiItem> Drawn = new List<GuiItem>();

        // The pointer in the 1280x800 GUI space, origin top left, and this frame's input.
        internal static Vector3 pointer;
        internal static bool held;
        internal static bool buttonDown;
        internal static bool buttonUp;
        internal static bool releaseUsed;
        internal static readonly HashSet<KeyCode> keysDown = new HashSet<KeyCode>();
        internal static readonly HashSet<KeyCode> keysUp = new HashSet<KeyCode>();
        internal static string typed = "";

        class Routine
        {
            public Component Owner;
            public IEnumerator Body;
            public double WakeAt;
            public int Frame;
        }

        // Starts a run afresh: no scenes, objects or preferences, time at 0 and running.
        public static void Reset()
        {
            scenes.Clear();
            Unload();
            routines = new List<Routine>();
            destroyQueue.Clear();
            pendingLoad = null;
            SceneName = null;
            HasQuit = false;
            Log.Clear();
            Drawn.Clear();
            time = physicsTime = 0;
            frame = 0;
            Time.timeScale = 1;
            PlayerPrefs.DeleteAll();
            Seed(0);
            held = false;
        }

        public static void Register(string name, Action build) { scenes[name] = build; }

        public static void Seed(int seed) { Random.rng = new System.Random(seed); }

        // Takes a built object and its children out of the scene, as a prefab is.
        public static void Prefab(GameObject prefab)
        {
            objects.Remove(prefab);
            foreach (Transform child in prefab.transform.children)
            {
                Prefab(child.gameObject);
            }
        }

        internal static void RequestLoad(string name)
        {
            if (!scenes.ContainsKey(name))
            {
                Debug.Log("Scene '" + name + "' couldn't be loaded: it is not registered");
                return;
            }
            pendingLoad = name;
        }

        static void Unload()
        {
            foreach (GameObject g in objects)
            {
                MarkDestroyed(g);
            }
            objects = new List<GameObject>();
            awoken.Clear();
            started.Clear();
        }

        public static void Load(string name)
        {
            Unload();
            routines.RemoveAll(r => r.Owner.destroyed);
            SceneName = name;
            scenes[name]();
        }

        static void MarkDestroyed(GameObject g)
        {
            g.destroyed = true;
            foreach (Component c in g.components)
            {
                c.destroyed = true;
            }
            foreach (Transform child in g.transform.children)
            {
                MarkDestroyed(child.gameObject);
            }
        }

        internal static void Awake(Component c)
        {
            if (awoken.Add(c))
            {
                Call(c, "Awake", null);
            }
        }

        static IEnumerable<Component> Live()
        {
            foreach (GameObject g in objects.ToArray())
            {
                foreach (Component c in g.components.ToArray())
                {
                    // No enabled flag is consulted here, so only destruction and activeInHierarchy
                    // keep a component from its calls, unlike Unity, where a disabled script gets
                    // no Start or Update.
                    if (!c.destroyed && g.activeInHierarchy)
                    {
                        yield return c;
                    }
                }
            }
        }

        public static void Frame()
        {
            frame++;
            time += Time.deltaTime;
            foreach (Component c in Live())
            {
                Awake(c);
            }
            bool more = true;
            while (more)
            {
                more = false;
                foreach (Component c in Live())
                {
                    if (started.Add(c))
                    {
                        more = true;
                        Call(c, "Start", null);
                    }
                }
            }
            physicsTime += Time.deltaTime;
            while (physicsTime >= Step - 1e-7)
            {
                physicsTime -= Step;
                // No FixedUpdate message is sent before these steps, unlike Unity, which calls
                // FixedUpdate on each active script before every fixed physics step.
                Physics.Simulate(Step);
            }
            Each("Update");
            foreach (Routine r in routines.ToArray())
            {
                if (r.Owner.destroyed || !r.Owner.gameObject.activeInHierarchy)
                {
                    routines.Remove(r);
                }
                else if (frame > r.Frame && time >= r.WakeAt - 1e-5 && !Advance(r))
                {
                    routines.Remove(r);
                }
            }
            Each("LateUpdate");
            Drawn.Clear();
            releaseUsed = false;
            // OnGUI runs once a frame here, unlike Unity, which calls it several times a frame,
            // once for each GUI event such as layout and repaint.
            Each("OnGUI");
            foreach (Object o in destroyQueue.ToArray())
            {
                if (o is GameObject g)
                {
                    g.transform.parent = null;
                    objects.Remove(g);
                    MarkDestroyed(g);
                }
                else
                {
                    o.destroyed = true;
                    ((Component)o).gameObject.components.Remove((Component)o);
                }
            }
            destroyQueue.Clear();
            buttonDown = buttonUp = false;
            keysDown.Clear();
            keysUp.Clear();
            typed = "";
            if (pendingLoad != null)
            {
                string name = pendingLoad;
                pendingLoad = null;
                Load(name);
            }
        }

        static void Each(string method)
        {
            foreach (Component c in Live())
            {
                if (started.Contains(c) && !c.destroyed && c.gameObject.activeInHierarchy)
                {
                    Call(c, method, null);
                }
            }
        }

        // Calls a method by name, public or not; one that returns IEnumerator runs as a coroutine.
        internal static bool Call(Component c, string name, object[] args)
        {
            int count = args == null ? 0 : args.Length;
            var key = (c.GetType(), name, count);
            if (!methods.TryGetValue(key, out MethodInfo m))
            {
                for (Type t = c.GetType(); m == null && t != null; t = t.BaseType)
                {
                    m = t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
                        .FirstOrDefault(x => x.Name == name && x.GetParameters().Length == count);
                }
                methods[key] = m;
            }
            if (m == null)
            {
                return false;
            }
            try
            {
                if (m.Invoke(c, args) is IEnumerator routine)
                {
                    StartRoutine(c, routine);
                }
            }
            catch (TargetInvocationException e)
            {
                Debug.Log("Exception in " + c.GetType().Name + "." + name + ": " + e.InnerException);
            }
            return true;
        }

        internal static void StartRoutine(Component owner, IEnumerator body)
        {
            var r = new Routine { Owner = owner, Body = body };
            if (Advance(r))
            {
                routines.Add(r);
            }
        }

        // Runs a coroutine to its next yield; false once it has ended.
        static bool Advance(Routine r)
        {
            try
            {
                if (!r.Body.MoveNext())
                {
                    return false;
                }
            }
            catch (Exception e)
            {
                Debug.Log("Exception in coroutine of " + r.Owner.GetType().Name + ": " + e);
                return false;
            }
            r.Frame = frame;
            // Any other yielded value resumes the coroutine on the next frame, unlike Unity, where
            // yielding another coroutine waits until that one ends.
            r.WakeAt = r.Body.Current is WaitForSeconds w ? time + w.seconds : 0;
            return true;
        }

        static void Frames(int count)
        {
            for (int i = 0; i < count && !HasQuit; i++)
            {
                Frame();
            }
        }

        public static void Wait(float seconds) { Frames((int)Math.Round(seconds / FrameTime)); }

        public static void Press(float x, float y)
        {
            pointer = new Vector3(x, y, 0);
            held = buttonDown = true;
            Frames(1);
        }

        public static void Move(float x, float y)
        {
            pointer = new Vector3(x, y, 0);
            Frames(1);
        }

        public static void Release()
        {
            held = false;
            buttonUp = true;
            Frames(1);
        }

        public static void Click(float x, float y)
        {
            Press(x, y);
            Release();
        }

        public static void Key(KeyCode key)
        {
            keysDown.Add(key);
            Frames(1);
            keysUp.Add(key);
            Frames(1);
        }

        public static void Type(string text)
        {
            typed = text;
            Frames(1);
        }

        // The scene's name, the time, the screen and the preferences, as the example prints them.
        public static string Show()
        {
            var lines = new List<string> { FormattableString.Invariant($"scene {SceneName} time {time:0.00}") };
            lines.AddRange(Drawn.Select(d => "  " + d));
            lines.Add("prefs " + PlayerPrefs.Dump());
            return string.Join(Environment.NewLine, lines);
        }
    }
}
