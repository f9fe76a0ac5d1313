// Stand-in for the Unity engine's player loop, scene loading and object lifetime. A host program
// (the example or a test) drives it: RegisterScene, Build, Step, StepSeconds, Reset.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine.SceneManagement;

namespace UnityEngine
{
    public static class EngineHost
    {
        /// <summary>Real seconds a step lasts; frame time is this times Time.timeScale.</summary>
        public const float FrameSeconds = 1f / 30f;

        static readonly List<GameObject> roots = new List<GameObject>();
        static readonly Dictionary<string, Action> scenes = new Dictionary<string, Action>();
        static readonly List<Component> pending = new List<Component>();
        static readonly List<KeyValuePair<Object, float>> doomed = new List<KeyValuePair<Object, float>>();
        static readonly Dictionary<string, MethodInfo[]> methods = new Dictionary<string, MethodInfo[]>();
        static int building;
        internal static bool loadingAsset;

        // ---- the host's calls ----

        /// <summary>The builder that puts a scene's objects together when Application.LoadLevel loads it.</summary>
        public static void RegisterScene(string sceneName, Action build)
        {
            scenes[sceneName] = build;
        }

        /// <summary>Runs build with Awake and OnEnable held back until it ends, as a scene's objects wake once all are loaded.</summary>
        public static void Build(Action build)
        {
            building++;
            try
            {
                build();
            }
            finally
            {
                building--;
            }
            if (building == 0)
            {
                Component[] woken = pending.ToArray();
                pending.Clear();
                foreach (Component c in woken)
                {
                    if (!c.destroyed && !c.gameObject.isAsset)
                    {
                        Wake(c);
                    }
                }
            }
        }

        public static void Step(int frames = 1)
        {
            for (int i = 0; i < frames; i++)
            {
                Frame();
            }
        }

        public static void StepSeconds(float realSeconds)
        {
            Step(Mathf.Max(1, (int)Math.Round(realSeconds / FrameSeconds)));
        }

        /// <summary>Destroys every object and forgets prefs, time, input and scenes: a fresh process for each test.</summary>
        public static void Reset()
        {
            foreach (GameObject go in roots.ToArray())
            {
                DestroyNow(go);
            }
            roots.Clear();
            pending.Clear();
            doomed.Clear();
            scenes.Clear();
            building = 0;
            PlayerPrefs.DeleteAll();
            Time.Reset();
            Input.Reset();
            Application.Reset();
            AudioListener.volume = 1;
            Random.InitState(1);
            SceneManager.Reset();
        }

        // ---- scene ----

        internal static void AddRoot(GameObject go)
        {
            if (!go.isAsset && !roots.Contains(go))
            {
                roots.Add(go);
            }
        }

        internal static void RemoveRoot(GameObject go)
        {
            roots.Remove(go);
        }

        internal static IEnumerable<GameObject> AllObjects(bool includeInactive)
        {
            var all = new List<GameObject>();
            foreach (GameObject go in roots.ToArray())
            {
                Gather(go, includeInactive, all);
            }
            return all;
        }

        static void Gather(GameObject go, bool includeInactive, List<GameObject> all)
        {
            if (go.destroyed || (!includeInactive && !go.activeSelf))
            {
                return;
            }
            all.Add(go);
            foreach (Transform child in go.transform.children.ToArray())
            {
                Gather(child.gameObject, includeInactive, all);
            }
        }

        internal static Transform FindPath(string path, bool activeOnly)
        {
            string[] parts = path.TrimStart('/').Split('/');
            IEnumerable<GameObject> starts = path.StartsWith("/")
                ? roots.Where(r => r.name == parts[0])
                : AllObjects(!activeOnly).Where(g => g.name == parts[0]);
            foreach (GameObject start in starts)
            {
                if (activeOnly && !start.activeInHierarchy)
                {
                    continue;
                }
                Transform t = parts.Length == 1 ? start.transform : start.transform.Find(string.Join("/", parts.Skip(1)));
                if (t != null && (!activeOnly || t.gameObject.activeInHierarchy))
                {
                    return t;
                }
            }
            return null;
        }

        /// <summary>
        /// Destroys the old objects and builds the new scene within this call, and a name with no
        /// registered builder just leaves the scene empty. Unity finishes a non-async load in the
        /// next frame and logs an error for a scene it cannot load.
        /// </summary>
        internal static void LoadScene(string sceneName)
        {
            Scene old = SceneManager.GetActiveScene();
            foreach (GameObject go in roots.ToArray())
            {
                if (!go.keepOnLoad)
                {
                    DestroyNow(go);
                }
            }
            Application.loadedLevelName = sceneName;
            SceneManager.SetActive(sceneName, old);
            Action build;
            if (scenes.TryGetValue(sceneName, out build))
            {
                Build(build);
            }
        }

        // ---- lifetime ----

        internal static void WakeOrHold(Component c)
        {
            if (c.gameObject.isAsset)
            {
                return;
            }
            if (building > 0)
            {
                pending.Add(c);
            }
            else
            {
                Wake(c);
            }
        }

        static void Wake(Component c)
        {
            var m = c as MonoBehaviour;
            if (m == null || m.destroyed || !m.gameObject.activeInHierarchy)
            {
                return;
            }
            if (!m.awoken)
            {
                m.awoken = true;
                Send(m, "Awake", null, false);
            }
            if (m.enabled && !m.onEnabled && !m.destroyed && m.gameObject.activeInHierarchy)
            {
                m.onEnabled = true;
                Send(m, "OnEnable", null, false);
            }
        }

        static void Sleep(MonoBehaviour m)
        {
            if (m.onEnabled)
            {
                m.onEnabled = false;
                Send(m, "OnDisable", null, false);
            }
        }

        internal static void SetActive(GameObject go, bool value)
        {
            if (go.activeSelf_ == value)
            {
                return;
            }
            bool wasActive = go.activeInHierarchy;
            var trees = new List<GameObject>();
            // The active part of the tree: gathered before a deactivation, after an activation.
            if (!value)
            {
                Gather(go, false, trees);
            }
            go.activeSelf_ = value;
            if (go.isAsset || wasActive == go.activeInHierarchy)
            {
                return;
            }
            if (value)
            {
                Gather(go, false, trees);
            }
            foreach (GameObject g in trees)
            {
                foreach (Component c in g.components.ToArray())
                {
                    if (c is MonoBehaviour m)
                    {
                        if (value)
                        {
                            WakeOrHold(m);
                        }
                        else
                        {
                            m.coroutines.Clear();
                            Sleep(m);
                        }
                    }
                }
            }
        }

        internal static void EnabledChanged(Behaviour b)
        {
            var m = b as MonoBehaviour;
            if (m == null || m.gameObject.isAsset || !m.awoken)
            {
                return;
            }
            if (m.enabled)
            {
                Wake(m);
            }
            else
            {
                Sleep(m);
            }
        }

        internal static void Destroy(Object obj, float t)
        {
            if (obj == null)
            {
                return;
            }
            doomed.Add(new KeyValuePair<Object, float>(obj, Time.time + t));
        }

        /// <summary>OnDisable, then OnDestroy for a component that woke.</summary>
        static void Bury(MonoBehaviour m)
        {
            Sleep(m);
            if (m.awoken)
            {
                Send(m, "OnDestroy", null, false);
            }
        }

        static void DestroyNow(Object obj)
        {
            if (obj == null)
            {
                return;
            }
            var go = obj as GameObject;
            if (go == null)
            {
                var c = obj as Component;
                if (c == null)
                {
                    obj.destroyed = true;
                    return;
                }
                // Destroying a Transform is silently ignored here; Unity refuses it too, but logs
                // an error.
                if (c is Transform)
                {
                    return;
                }
                if (c is MonoBehaviour m)
                {
                    Bury(m);
                }
                c.gameObject.components.Remove(c);
                c.destroyed = true;
                return;
            }
            var tree = new List<GameObject>();
            Gather(go, true, tree);
            foreach (GameObject g in tree)
            {
                foreach (Component c in g.components.ToArray())
                {
                    if (c is MonoBehaviour m && !m.destroyed)
                    {
                        Bury(m);
                    }
                }
            }
            if (go.transform.parent != null)
            {
                go.transform.parent.children.Remove(go.transform);
                go.transform.parent_ = null;
            }
            roots.Remove(go);
            foreach (GameObject g in tree)
            {
                g.destroyed = true;
                foreach (Component c in g.components)
                {
                    c.destroyed = true;
                }
            }
        }

        // ---- the loop ----

        static List<MonoBehaviour> Live()
        {
            var list = new List<MonoBehaviour>();
            foreach (GameObject go in AllObjects(false))
            {
                foreach (Component c in go.components)
                {
                    if (c is MonoBehaviour m)
                    {
                        list.Add(m);
                    }
                }
            }
            return list;
        }

        static bool Runs(MonoBehaviour m)
        {
            return !m.destroyed && m.enabled && m.awoken && m.gameObject.activeInHierarchy;
        }

        static void Each(List<MonoBehaviour> list, string message)
        {
            foreach (MonoBehaviour m in list)
            {
                if (Runs(m) && m.started)
                {
                    Send(m, message, null, false);
                }
            }
        }

        static void Starts()
        {
            foreach (MonoBehaviour m in Live())
            {
                if (Runs(m) && !m.started)
                {
                    m.started = true;
                    Send(m, "Start", null, true);
                }
            }
        }

        static void Frame()
        {
            Input.NextFrame();
            Time.BeginFrame(FrameSeconds);
            Starts();
            int fixedSteps = 0;
            while (fixedSteps < 8 && Time.BeginFixed())
            {
                fixedSteps++;
                Each(Live(), "FixedUpdate");
                foreach (GameObject go in AllObjects(false))
                {
                    Rigidbody2D body = go.GetComponent<Rigidbody2D>();
                    if (body != null)
                    {
                        body.Simulate(Time.fixedDeltaTime);
                    }
                }
                Time.EndFixed(false);
            }
            // Past 8 fixed steps in a frame the rest are dropped, as the engine's maximum step does.
            Time.EndFixed(fixedSteps == 8);
            Starts();
            List<MonoBehaviour> live = Live();
            Each(live, "Update");
            foreach (MonoBehaviour m in live)
            {
                if (!m.destroyed)
                {
                    RunInvokes(m);
                    RunCoroutines(m);
                }
            }
            Each(Live(), "LateUpdate");
            GUILayout.labels.Clear();
            // OnGUI runs once per frame here; Unity calls it several times a frame, once for each
            // GUI event such as layout and repaint.
            Each(Live(), "OnGUI");
            GUILayout.pressed = null;
            foreach (KeyValuePair<Object, float> d in doomed.ToArray())
            {
                if (d.Value <= Time.time)
                {
                    doomed.Remove(d);
                    DestroyNow(d.Key);
                }
            }
        }

        static void RunInvokes(MonoBehaviour m)
        {
            foreach (Invocation inv in m.invokes.ToArray())
            {
                if (inv.due > Time.time || m.destroyed || !m.invokes.Contains(inv))
                {
                    continue;
                }
                if (inv.rate < 0)
                {
                    m.invokes.Remove(inv);
                }
                else
                {
                    inv.due += Mathf.Max(inv.rate, 0.0001f);
                }
                Send(m, inv.method, null, false);
            }
        }

        static void RunCoroutines(MonoBehaviour m)
        {
            foreach (Coroutine co in m.coroutines.ToArray())
            {
                if (!co.done && Time.time >= co.resumeAt && (co.waitFor == null || co.waitFor.done) && m.gameObject.activeInHierarchy)
                {
                    Advance(co);
                }
            }
            m.coroutines.RemoveAll(c => c.done);
        }

        internal static void Advance(Coroutine co)
        {
            co.waitFor = null;
            while (co.stack.Count > 0)
            {
                IEnumerator top = co.stack.Peek();
                if (co.done || top == null || !top.MoveNext())
                {
                    co.stack.Pop();
                    if (co.done)
                    {
                        break;
                    }
                    continue;
                }
                object y = top.Current;
                if (y is IEnumerator inner)
                {
                    co.stack.Push(inner);
                    continue;
                }
                if (y is WaitForSeconds w)
                {
                    co.resumeAt = Time.time + w.seconds;
                }
                else if (y is Coroutine other)
                {
                    co.waitFor = other;
                }
                else
                {
                    // Any other yielded value, null included, resumes on the next frame's
                    // coroutine pass after Update. In Unity, WaitForFixedUpdate resumes after the
                    // fixed step and WaitForEndOfFrame at the end of the frame.
                    co.resumeAt = Time.time + 1e-6f;
                }
                return;
            }
            co.done = true;
        }

        // ---- messages ----

        /// <summary>Calls the named method with its one argument or none, private ones included; a coroutine is started.</summary>
        internal static object Send(MonoBehaviour m, string name, object arg, bool startCoroutine)
        {
            Type type = m.GetType();
            string key = type.FullName + ":" + name;
            MethodInfo[] found;
            if (!methods.TryGetValue(key, out found))
            {
                var list = new List<MethodInfo>();
                for (Type t = type; t != null && t != typeof(Component); t = t.BaseType)
                {
                    list.AddRange(t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
                        .Where(mi => mi.Name == name && mi.GetParameters().Length <= 1 && !mi.IsGenericMethod));
                }
                found = list.ToArray();
                methods[key] = found;
            }
            MethodInfo method = found.FirstOrDefault(mi => mi.GetParameters().Length == (arg != null ? 1 : 0))
                ?? found.FirstOrDefault(mi => mi.GetParameters().Length == 1 && !mi.GetParameters()[0].ParameterType.IsValueType)
                ?? found.FirstOrDefault(mi => mi.GetParameters().Length == 0);
            if (method == null)
            {
                return null;
            }
            object[] args = method.GetParameters().Length == 1 ? new[] { arg } : new object[0];
            object result;
            // An exception from a message is rethrown with its own stack trace and ends the step
            // at once; Unity logs such an exception and goes on calling the other scripts.
            try
            {
                result = method.Invoke(m, args);
            }
            catch (TargetInvocationException e)
            {
                System.Runtime.ExceptionServices.ExceptionDispatchInfo.Capture(e.InnerException).Throw();
                throw;
            }
            if (startCoroutine && result is IEnumerator routine)
            {
                m.StartCoroutine(routine);
            }
            return result;
        }

        // ---- instantiate ----

        internal static Object Clone(Object original, Vector3? position, Quaternion? rotation)
        {
            GameObject source = original as GameObject ?? ((Component)original).gameObject;
            var map = new Dictionary<object, object>();
            GameObject copy = null;
            // The clone wakes once it is whole.
            Build(() =>
            {
                copy = CopyTree(source, null, map);
                foreach (KeyValuePair<object, object> pair in map.ToArray())
                {
                    if (pair.Key is Component c && !(c is Transform))
                    {
                        CopyFields(c, (Component)pair.Value, map);
                    }
                }
                copy.name = source.name + "(Clone)";
                if (position.HasValue)
                {
                    copy.transform.position = position.Value;
                    copy.transform.rotation = rotation.Value;
                }
            });
            return original is GameObject ? copy : (Object)map[original];
        }

        static GameObject CopyTree(GameObject source, Transform parent, Dictionary<object, object> map)
        {
            var go = new GameObject(source.name);
            go.layer = source.layer;
            go.tag = source.tag;
            go.activeSelf_ = source.activeSelf_;
            map[source] = go;
            map[source.transform] = go.transform;
            if (parent != null)
            {
                go.transform.SetParent(parent, false);
            }
            go.transform.localPosition = source.transform.localPosition;
            go.transform.localRotation = source.transform.localRotation;
            go.transform.localScale = source.transform.localScale;
            foreach (Component c in source.components)
            {
                if (!(c is Transform) && !c.destroyed)
                {
                    var clone = (Component)Activator.CreateInstance(c.GetType(), true);
                    clone.Attach(go);
                    go.components.Add(clone);
                    map[c] = clone;
                    WakeOrHold(clone);
                }
            }
            foreach (Transform child in source.transform.children)
            {
                CopyTree(child.gameObject, go.transform, map);
            }
            return go;
        }

        static void CopyFields(Component from, Component to, Dictionary<object, object> map)
        {
            for (Type t = from.GetType(); t != typeof(Component) && t != null; t = t.BaseType)
            {
                foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                {
                    // Public readonly fields are copied too; Unity does not serialize readonly
                    // fields, so its clone keeps the constructor's value.
                    bool serialized = f.IsPublic || f.IsDefined(typeof(SerializeField), false);
                    if (!serialized || f.IsNotSerialized || typeof(Delegate).IsAssignableFrom(f.FieldType))
                    {
                        continue;
                    }
                    // Values that are not engine objects are copied by reference, so a List or
                    // nested serializable class is shared by original and clone, and engine
                    // objects inside a List are not remapped. Unity's Instantiate gives the clone
                    // its own copies.
                    f.SetValue(to, Remap(f.GetValue(from), map));
                }
            }
        }

        static object Remap(object value, Dictionary<object, object> map)
        {
            object mapped;
            if (value is Object && map.TryGetValue(value, out mapped))
            {
                return mapped;
            }
            if (value is Array array && typeof(Object).IsAssignableFrom(array.GetType().GetElementType()))
            {
                var copy = (Array)array.Clone();
                for (int i = 0; i < copy.Length; i++)
                {
                    copy.SetValue(Remap(copy.GetValue(i), map), i);
                }
                return copy;
            }
            return value;
        }
    }
}
