// Stand-in for the Unity engine (not Unity itself): the host's part. It runs frames, delivers taps,
// holds prefabs out of the scene, loads the scenes registered under a name and resets between runs.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;
using System.Threading;

namespace UnityEngine
{
    public static class Host
    {
        class Routine { public MonoBehaviour owner; public IEnumerator body; public object wait; public float until; public int frame; public Coroutine handle; }
        class Pending { public MonoBehaviour owner; public string method; public float due; }

        internal static readonly List<GameObject> objects = new List<GameObject>();
        static readonly List<Routine> routines = new List<Routine>();
        static readonly List<Pending> invokes = new List<Pending>();
        static readonly Dictionary<string, Action> scenes = new Dictionary<string, Action>();
        static readonly Dictionary<(Type, string), MethodInfo[]> methods = new Dictionary<(Type, string), MethodInfo[]>();
        static GameObject pressed, released;
        static int frames;
        internal static string levelToLoad;

        // Everything Debug.Log wrote, in order: scripts' messages, logged exceptions, opened addresses.
        public static readonly List<string> Log = new List<string>();

        // The scene that Application.LoadLevel(name) builds.
        public static void Register(string scene, Action build) { scenes[scene] = build; }

        // Holds an object out of the scene, as a prefab is: not found, not updated; Instantiate copies it.
        public static void Prefab(GameObject go) { go.prefab = true; }

        public static void Reset()
        {
            foreach (GameObject go in objects.ToArray()) Object.DestroyImmediate(go);
            objects.Clear(); routines.Clear(); invokes.Clear(); scenes.Clear(); Log.Clear();
            Time.time = 0; Time.deltaTime = 0;
            Input.Set(false, false, false, Vector3.zero);
            pressed = released = null; levelToLoad = null;
            Application.loadedLevelName = "";
            PlayerPrefs.DeleteAll();
        }

        // Runs one frame: due Awake/Start, Update, coroutines and Invokes, OnGUI, then a requested LoadLevel.
        public static void Frame(float deltaTime = 0.02f)
        {
            frames++;
            Time.deltaTime = deltaTime;
            Time.time += deltaTime;
            if (pressed && pressed.activeInHierarchy) Notify(pressed, "OnMouseDown");
            if (released && released.activeInHierarchy) Notify(released, "OnMouseUp");
            pressed = released = null;
            foreach (MonoBehaviour b in Behaviours())
                if (!b.started && b.awoken && b.enabled && b.gameObject.activeInHierarchy)
                {
                    b.started = true;
                    if (Call(b, "Start", null, false, out object result) && result is IEnumerator routine) StartCoroutine(b, routine);
                }
            foreach (MonoBehaviour b in Behaviours())
                if (b.started && b.enabled && b.gameObject.activeInHierarchy) Call(b, "Update", null, false);
            foreach (Routine r in routines.ToArray()) Step(r);
            foreach (Pending p in invokes.ToArray())
                if (p.due <= Time.time)
                {
                    invokes.Remove(p);
                    if (p.owner && !Call(p.owner, p.method, null, false)) Debug.LogError("Trying to Invoke method: " + p.owner.GetType().Name + "." + p.method + " couldn't be called.");
                }
            foreach (MonoBehaviour b in Behaviours())
                if (b.enabled && b.gameObject.activeInHierarchy) Call(b, "OnGUI", null, false);
            if (levelToLoad != null) Load();
        }

        // Runs frames for the given seconds of game time; on the wall clock too where a script times itself by it.
        public static void Play(float seconds, bool wallClock = false, float deltaTime = 0.05f)
        {
            for (float t = 0; t < seconds; t += deltaTime)
            {
                if (wallClock) Thread.Sleep((int)(deltaTime * 1000));
                Frame(deltaTime);
            }
        }

        // A tap on an object: the press shows in Input for one frame, the release in the next, and
        // OnMouseUp goes to the tapped object.
        public static void Tap(GameObject target) { Tap(Camera.WorldToScreen(target.transform.position), target); }

        // A tap on a screen point: OnMouseUp goes to the collider under it.
        public static void Tap(Vector2 point)
        {
            RaycastHit hit;
            Tap(point, Physics.Raycast(Camera.ScreenToRay(point), out hit, float.MaxValue) ? hit.transform.gameObject : null);
        }

        static void Tap(Vector3 point, GameObject target)
        {
            Input.Set(true, true, false, point);
            pressed = target;
            Frame();
            Input.Set(false, false, true, point);
            released = target;
            Frame();
            Input.Set(false, false, false, point);
        }

        // A drag: pressed at one point, held over the next frame at the other, released there.
        public static void Drag(Vector2 from, Vector2 to)
        {
            Input.Set(true, true, false, from);
            Frame();
            Input.Set(false, true, false, to);
            Frame();
            Input.Set(false, false, true, to);
            Frame();
            Input.Set(false, false, false, to);
        }

        static void Load()
        {
            string scene = levelToLoad;
            levelToLoad = null;
            foreach (GameObject go in objects.ToArray())
                if (go.transform.parent == null && !go.kept && !go.prefab) Object.DestroyImmediate(go);
            Application.loadedLevelName = scene;
            Action build;
            if (scenes.TryGetValue(scene, out build)) build();
        }

        static List<MonoBehaviour> Behaviours()
        {
            var list = new List<MonoBehaviour>();
            foreach (GameObject go in objects.ToArray())
                foreach (Component c in go.components.ToArray())
                    if (c is MonoBehaviour b && !b.destroyed) list.Add(b);
            return list;
        }

        static void Notify(GameObject go, string message)
        {
            foreach (Component c in go.components.ToArray())
                if (c is MonoBehaviour b) Call(b, message, null, false);
        }

        // Awake for every behaviour of the object and its children that is now active in the scene.
        internal static void Activated(GameObject go)
        {
            if (!go.activeInHierarchy) return;
            foreach (Component c in go.components.ToArray())
                if (c is MonoBehaviour b) Awake(b);
            foreach (Transform child in go.transform.children.ToArray()) Activated(child.gameObject);
        }

        internal static void Awake(MonoBehaviour b)
        {
            if (b.awoken) return;
            b.awoken = true;
            Call(b, "Awake", null, false);
        }

        internal static bool Call(MonoBehaviour b, string name, object arg, bool withArg)
        {
            return Call(b, name, arg, withArg, out _);
        }

        // Calls a script's method by name, whatever its access; an exception is logged and the frame goes on.
        static bool Call(MonoBehaviour b, string name, object arg, bool withArg, out object result)
        {
            result = null;
            MethodInfo[] found;
            var key = (b.GetType(), name);
            if (!methods.TryGetValue(key, out found))
            {
                var list = new List<MethodInfo>();
                for (Type t = b.GetType(); t != null && t != typeof(MonoBehaviour); t = t.BaseType)
                    foreach (MethodInfo m in t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                        if (m.Name == name && m.GetParameters().Length <= 1) list.Add(m);
                methods[key] = found = list.ToArray();
            }
            foreach (MethodInfo m in found)
            {
                ParameterInfo[] ps = m.GetParameters();
                if (ps.Length == 1 && !(withArg && (arg == null || ps[0].ParameterType.IsInstanceOfType(arg)))) continue;
                try { result = m.Invoke(b, ps.Length == 1 ? new[] { arg } : null); }
                catch (TargetInvocationException e) { Debug.LogError(e.InnerException.ToString()); }
                return true;
            }
            return false;
        }

        internal static Coroutine StartCoroutine(MonoBehaviour owner, IEnumerator body)
        {
            var r = new Routine { owner = owner, body = body, handle = new Coroutine() };
            routines.Add(r);
            Advance(r);
            return r.handle;
        }

        static void Step(Routine r)
        {
            if (!r.owner || !r.owner.gameObject.activeInHierarchy) { routines.Remove(r); return; }
            if (r.frame == frames) return;
            if (r.wait is WaitForSeconds && Time.time < r.until) return;
            if (r.wait is WWW www && !www.isDone) return;
            if (r.wait is Coroutine c && !c.done) return;
            Advance(r);
        }

        static void Advance(Routine r)
        {
            bool more;
            try { more = r.body.MoveNext(); }
            catch (Exception e) { Debug.LogError(e.ToString()); more = false; }
            if (!more) { routines.Remove(r); r.handle.done = true; return; }
            r.wait = r.body.Current;
            r.frame = frames;
            if (r.wait is WaitForSeconds w) r.until = Time.time + w.seconds;
        }

        internal static void Invoke(MonoBehaviour owner, string method, float delay)
        {
            invokes.Add(new Pending { owner = owner, method = method, due = Time.time + delay });
        }
    }

    public sealed class Coroutine { internal bool done; }
    public class YieldInstruction { }
    public sealed class WaitForSeconds : YieldInstruction
    {
        internal readonly float seconds;
        public WaitForSeconds(float seconds) { this.seconds = seconds; }
    }
}
