// The engine stand-in: the scene, the lifecycle (Awake, OnEnable, Start, FixedUpdate, Update,
// LateUpdate, OnDisable, OnDestroy), Invoke, coroutines, Instantiate and Destroy, run in memory.
// Step, Reset and Prefab are host calls that Unity itself has no need of.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Runtime.ExceptionServices;
using UnityEngine.SceneManagement;

namespace UnityEngine
{
    public static class PlayerLoop
    {
        internal class PendingInvoke
        {
            public MonoBehaviour target;
            public string method;
            public float due, repeat;
            public long order;
        }

        internal static readonly List<GameObject> scene = new List<GameObject>();
        internal static readonly List<PendingInvoke> invokes = new List<PendingInvoke>();
        static readonly List<Coroutine> coroutines = new List<Coroutine>();
        static readonly List<KeyValuePair<Object, float>> destroys = new List<KeyValuePair<Object, float>>();
        internal static readonly Dictionary<string, Object> resources = new Dictionary<string, Object>();
        static readonly Dictionary<(Type, string), MethodInfo> methods = new Dictionary<(Type, string), MethodInfo>();
        static long order;

        /// <summary>Runs one frame of deltaTime seconds (scaled by Time.timeScale).</summary>
        public static void Step(float deltaTime)
        {
            Time.deltaTime = deltaTime * Time.timeScale;
            Time.time += Time.deltaTime;

            foreach (Behaviour b in Live())
                if (!b.started && IsLive(b)) { b.started = true; Call(b, "Start"); }
            // FixedUpdate runs exactly once per frame whenever the scaled step is positive. Unity
            // runs it in steps of Time.fixedDeltaTime, which can be zero or several times in one
            // frame.
            if (Time.deltaTime > 0f)
                foreach (Behaviour b in Live()) if (IsLive(b)) Call(b, "FixedUpdate");
            foreach (Behaviour b in Live()) if (IsLive(b)) Call(b, "Update");

            foreach (PendingInvoke i in invokes.Where(i => i.due <= Time.time).OrderBy(i => i.due).ThenBy(i => i.order).ToList())
            {
                if (!invokes.Contains(i)) continue;
                if (i.repeat >= 0f) i.due += i.repeat; else invokes.Remove(i);
                // A method name that no script has is skipped silently, because Call returns when
                // it finds no method. Unity logs an error when an Invoke cannot call its method.
                if (i.target) Call(i.target, i.method);
            }
            foreach (Coroutine c in coroutines.Where(c => c.resumeAt <= Time.time).ToList())
                if (coroutines.Contains(c)) Advance(c);

            foreach (Behaviour b in Live()) if (IsLive(b)) Call(b, "LateUpdate");

            foreach (var d in destroys.Where(d => d.Value <= Time.time).ToList())
            {
                destroys.Remove(d);
                DestroyNow(d.Key);
            }
        }

        /// <summary>Empties the scene, the pending invokes and coroutines, the clock and PlayerPrefs.</summary>
        public static void Reset()
        {
            foreach (GameObject g in scene.Concat(resources.Values.OfType<GameObject>()).ToList()) MarkDestroyed(g);
            scene.Clear();
            invokes.Clear();
            coroutines.Clear();
            destroys.Clear();
            resources.Clear();
            Material.loaded.Clear();
            Time.time = 0f;
            Time.deltaTime = 0f;
            Time.timeScale = 1f;
            PlayerPrefs.DeleteAll();
            SceneManager.Reset();
            Application.ResetRecords();
            Analytics.Analytics.events.Clear();
            AudioListener.pause = false;
            QualitySettings.SetQualityLevel(0);
            GL.invertCulling = false;
            Gizmos.Reset();
        }

        /// <summary>
        /// Makes the object an asset, as a prefab is: it leaves the scene, its scripts don't run, and
        /// Resources.Load finds it by resourcesPath when one is given.
        /// </summary>
        public static void Prefab(GameObject go, string resourcesPath = null)
        {
            foreach (GameObject g in Tree(go))
            {
                g.isAsset = true;
                scene.Remove(g);
            }
            go.activeFlag = true;
            if (resourcesPath != null) resources[resourcesPath] = go;
        }

        static List<Behaviour> Live()
        {
            return scene.Where(g => g.activeInHierarchy).SelectMany(g => g.components.OfType<Behaviour>()).Where(b => b.onEnabled).ToList();
        }

        static bool IsLive(Behaviour b) { return b.onEnabled && !b.destroyed && b.go.activeInHierarchy; }

        internal static IEnumerable<GameObject> Tree(GameObject root)
        {
            yield return root;
            foreach (Transform child in root.transform.children.ToList())
                foreach (GameObject g in Tree(child.gameObject)) yield return g;
        }

        internal static IEnumerable<T> FindAll<T>() where T : Object
        {
            return scene.Where(g => g.activeInHierarchy).SelectMany(g => g.components.OfType<T>());
        }

        // Lifecycle ---------------------------------------------------------------------------

        internal static void Wake(Behaviour b)
        {
            if (!b.awoken) { b.awoken = true; Call(b, "Awake"); }
            if (b.enabledFlag && !b.onEnabled && !b.destroyed && b.go.activeInHierarchy) { b.onEnabled = true; Call(b, "OnEnable"); }
        }

        static void Sleep(Behaviour b)
        {
            // Coroutines stop whenever a script sleeps, including when only enabled is set to
            // false. In Unity, disabling a script leaves its coroutines running; only deactivating
            // its object or destroying the script stops them.
            coroutines.RemoveAll(c => c.owner == b);
            if (!b.onEnabled) return;
            b.onEnabled = false;
            Call(b, "OnDisable");
        }

        /// <summary>Applies a change to a subtree, then runs OnEnable or OnDisable where it changed.</summary>
        static void ChangeTree(GameObject root, Action change)
        {
            List<GameObject> tree = Tree(root).ToList();
            List<bool> before = tree.Select(g => g.activeInHierarchy).ToList();
            change();
            for (int i = 0; i < tree.Count; i++)
            {
                if (before[i] == tree[i].activeInHierarchy) continue;
                foreach (Behaviour b in tree[i].components.OfType<Behaviour>().ToList())
                    if (tree[i].activeInHierarchy) Wake(b); else Sleep(b);
            }
        }

        internal static void SetActive(GameObject go, bool value)
        {
            if (go.activeFlag != value) ChangeTree(go, () => go.activeFlag = value);
        }

        internal static void SetEnabled(Behaviour b, bool value)
        {
            if (b.enabledFlag == value) return;
            b.enabledFlag = value;
            if (!b.go.activeInHierarchy) return;
            if (value) Wake(b); else Sleep(b);
        }

        internal static void Reparent(Transform t, Transform newParent)
        {
            ChangeTree(t.gameObject, () =>
            {
                if (t.parentT != null) t.parentT.children.Remove(t);
                t.parentT = newParent;
                if (newParent != null) newParent.children.Add(t);
            });
        }

        // Calls by name, as Unity sends its messages ------------------------------------------

        internal static void Call(object target, string name, object arg = null)
        {
            Type type = target.GetType();
            if (!methods.TryGetValue((type, name), out MethodInfo m))
            {
                for (Type t = type; t != null && m == null; t = t.BaseType)
                    m = t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
                        .FirstOrDefault(x => x.Name == name && x.GetParameters().Length <= 1);
                methods[(type, name)] = m;
            }
            if (m == null) return;
            object result;
            try
            {
                result = m.Invoke(target, m.GetParameters().Length == 1 ? new[] { arg } : null);
            }
            catch (TargetInvocationException e)
            {
                ExceptionDispatchInfo.Capture(e.InnerException).Throw();
                throw;
            }
            if (result is IEnumerator routine && target is MonoBehaviour owner) StartCoroutine(owner, routine);
        }

        internal static void AddInvoke(MonoBehaviour target, string method, float time, float repeat)
        {
            invokes.Add(new PendingInvoke { target = target, method = method, due = Time.time + time, repeat = repeat, order = order++ });
        }

        internal static Coroutine StartCoroutine(MonoBehaviour owner, IEnumerator routine)
        {
            Coroutine c = new Coroutine { owner = owner, routine = routine };
            coroutines.Add(c);
            Advance(c);
            return c;
        }

        static void Advance(Coroutine c)
        {
            if (!c.routine.MoveNext()) { coroutines.Remove(c); return; }
            // A yielded Coroutine is waited on for one frame, like any value other than
            // WaitForSeconds. Unity holds the caller until that coroutine finishes.
            WaitForSeconds wait = c.routine.Current as WaitForSeconds;
            // A plain yield waits for a later frame; WaitForSeconds counts scaled time.
            c.resumeAt = wait != null ? Time.time + wait.seconds : Time.time;
        }

        // Instantiate and Destroy -------------------------------------------------------------

        internal static T Instantiate<T>(T original, Vector3 position, Quaternion rotation) where T : Object
        {
            GameObject source = original as GameObject ?? ((Component)(Object)original).gameObject;
            var map = new Dictionary<Object, Object>();
            GameObject copy = CloneTree(source, map);
            copy.name = source.name + "(Clone)";
            foreach (var pair in map.Where(p => p.Key is Component && !(p.Key is Transform)))
                Remap((Component)pair.Value, map);
            copy.transform.position = position;
            copy.transform.rotation = rotation;
            foreach (GameObject g in Tree(copy)) scene.Add(g);
            foreach (GameObject g in Tree(copy))
                if (g.activeInHierarchy)
                    foreach (Behaviour b in g.components.OfType<Behaviour>().ToList()) Wake(b);
            return (T)map[original];
        }

        static GameObject CloneTree(GameObject source, Dictionary<Object, Object> map)
        {
            GameObject copy = new GameObject(source.name, false) { tag = source.tag, activeFlag = source.activeFlag };
            map[source] = copy;
            foreach (Component c in source.components)
            {
                // MemberwiseClone copies every field, including private and non-serialized ones,
                // and leaves arrays of plain values and nested class instances shared with the
                // original. Unity's Instantiate copies only serialized fields, copies them deeply,
                // and gives the other fields their initializer values.
                Component clone = c.CloneShallow();
                if (clone is Behaviour b) { b.awoken = false; b.onEnabled = false; b.started = false; }
                if (clone is Transform t) { t.parentT = null; t.children = new List<Transform>(); }
                copy.Attach(clone);
                map[c] = clone;
            }
            foreach (Transform child in source.transform.children)
            {
                Transform childCopy = CloneTree(child.gameObject, map).transform;
                childCopy.parentT = copy.transform;
                copy.transform.children.Add(childCopy);
            }
            return copy;
        }

        /// <summary>Points each field of a copied script that referred into the original tree at its copy.</summary>
        static void Remap(Component clone, Dictionary<Object, Object> map)
        {
            for (Type t = clone.GetType(); t != typeof(Component); t = t.BaseType)
            {
                if (t == typeof(Behaviour) || t == typeof(MonoBehaviour)) continue;
                foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                {
                    // UnityEvent fields come back as new empty events with no listeners. Unity's
                    // copy keeps the persistent listeners set in the Inspector and drops only
                    // those added at run time.
                    object value = f.GetValue(clone);
                    if (value is Object o)
                        f.SetValue(clone, map.TryGetValue(o, out Object mapped) ? mapped : o);
                    else if (value is Array array && typeof(Object).IsAssignableFrom(f.FieldType.GetElementType()))
                    {
                        Array copy = (Array)array.Clone();
                        for (int i = 0; i < copy.Length; i++)
                            if (copy.GetValue(i) is Object e && map.TryGetValue(e, out Object m)) copy.SetValue(m, i);
                        f.SetValue(clone, copy);
                    }
                    else if (value is IList list && f.FieldType.IsGenericType && typeof(Object).IsAssignableFrom(f.FieldType.GetGenericArguments()[0]))
                    {
                        IList copy = (IList)Activator.CreateInstance(f.FieldType);
                        foreach (object e in list) copy.Add(e is Object eo && map.TryGetValue(eo, out Object m) ? m : e);
                        f.SetValue(clone, copy);
                    }
                    else if (value is Events.UnityEvent)
                        f.SetValue(clone, new Events.UnityEvent());
                }
            }
        }

        internal static void Destroy(Object obj, float t)
        {
            if (obj) destroys.Add(new KeyValuePair<Object, float>(obj, Time.time + t));
        }

        static void DestroyNow(Object obj)
        {
            if (!obj) return;
            if (obj is Component c)
            {
                if (c is Behaviour b) { Sleep(b); if (b.awoken) Call(b, "OnDestroy"); }
                c.go.components.Remove(c);
                c.destroyed = true;
                invokes.RemoveAll(i => i.target == c);
                return;
            }
            GameObject go = (GameObject)obj;
            List<GameObject> tree = Tree(go).ToList();
            foreach (GameObject g in tree)
                foreach (Behaviour b in g.components.OfType<Behaviour>().ToList())
                {
                    Sleep(b);
                    if (b.awoken) Call(b, "OnDestroy");
                }
            if (go.transform.parentT != null) go.transform.parentT.children.Remove(go.transform);
            foreach (GameObject g in tree) MarkDestroyed(g);
        }

        static void MarkDestroyed(GameObject g)
        {
            g.destroyed = true;
            scene.Remove(g);
            foreach (Component c in g.components)
            {
                c.destroyed = true;
                invokes.RemoveAll(i => i.target == c);
                coroutines.RemoveAll(r => r.owner == c);
            }
        }
    }
}
