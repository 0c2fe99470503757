// Stand-in for the Unity engine's player loop (not an engine type of its own): it keeps every live
// GameObject, runs the lifecycle messages (Awake, OnEnable, Start, Update, LateUpdate, OnDisable,
// OnDestroy) as Unity does, advances coroutines, and destroys at the end of
// the frame. A host program calls Step() once a frame.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;
using System.Threading;

namespace UnityEngine
{
    public static class Engine
    {
        private static readonly List<GameObject> s_objects = new List<GameObject>();
        private static readonly List<Coroutine> s_coroutines = new List<Coroutine>();
        private static readonly List<KeyValuePair<float, Object>> s_destroyQueue = new List<KeyValuePair<float, Object>>();
        private static readonly HashSet<MonoBehaviour> s_awoken = new HashSet<MonoBehaviour>();
        private static readonly HashSet<MonoBehaviour> s_started = new HashSet<MonoBehaviour>();
        private static readonly Dictionary<string, MethodInfo> s_methods = new Dictionary<string, MethodInfo>();
        private static readonly Dictionary<string, GameObject> s_prefabs = new Dictionary<string, GameObject>();
        private static HashSet<KeyValuePair<Collider, Collider>> s_contacts = new HashSet<KeyValuePair<Collider, Collider>>();
        private static readonly MainThreadContext s_mainContext = new MainThreadContext();

        /// <summary>
        /// The main thread's SynchronizationContext, as the engine has one: work posted to it from other threads runs
        /// on the main thread in the next frame.
        /// </summary>
        private sealed class MainThreadContext : SynchronizationContext
        {
            private readonly Queue<KeyValuePair<SendOrPostCallback, object>> m_posted = new Queue<KeyValuePair<SendOrPostCallback, object>>();

            /// <summary>
            /// Send is not overridden, so it runs the callback at once on the calling thread;
            /// Unity's context runs a Send from another thread on the main thread and waits for it
            /// to finish.
            /// </summary>
            public override void Post(SendOrPostCallback d, object state)
            {
                lock (m_posted)
                {
                    m_posted.Enqueue(new KeyValuePair<SendOrPostCallback, object>(d, state));
                }
            }

            internal void Run()
            {
                KeyValuePair<SendOrPostCallback, object>[] posted;
                lock (m_posted)
                {
                    posted = m_posted.ToArray();
                    m_posted.Clear();
                }
                foreach (KeyValuePair<SendOrPostCallback, object> work in posted)
                {
                    work.Key(work.Value);
                }
            }
        }

        /// <summary>Set by Application.Quit: the host program ends its loop.</summary>
        public static bool QuitRequested { get; internal set; }

        internal static void Register(GameObject go)
        {
            s_objects.Add(go);
        }

        /// <summary>
        /// The prefab asset at that path: an empty GameObject named by the path's last part, kept out of
        /// the scene (never active, so its components do not run); the same one for the same path.
        /// </summary>
        internal static GameObject MakePrefab(string path)
        {
            GameObject prefab;
            if (!s_prefabs.TryGetValue(path, out prefab) || prefab.m_destroyed)
            {
                prefab = new GameObject(path.Substring(path.LastIndexOf('/') + 1));
                prefab.m_prefab = true;
                s_objects.Remove(prefab);
                s_prefabs[path] = prefab;
            }
            return prefab;
        }

        /// <summary>The GameObjects that have no parent, in the order they were made.</summary>
        public static List<GameObject> Roots()
        {
            return s_objects.FindAll(o => o.transform.parent == null && !o.m_destroyed);
        }

        /// <summary>Runs one frame: the work posted to the main thread, Start where due, FixedUpdate (one fixed step of Time.fixedDeltaTime), the trigger
        /// contacts, Update, LateUpdate, coroutines, then destruction. A behaviour that became active after the Start
        /// pass gets its Start next frame, before its first FixedUpdate and Update.</summary>
        public static void Step()
        {
            Time.Advance();
            SynchronizationContext.SetSynchronizationContext(s_mainContext);
            s_mainContext.Run();
            List<MonoBehaviour> live = LiveBehaviours();
            foreach (MonoBehaviour mb in live)
            {
                if (IsRunning(mb) && s_started.Add(mb))
                {
                    Call(mb, "Start");
                }
            }
            // Unity runs FixedUpdate zero, one or several times a frame, as many fixed steps as
            // the elapsed time holds; here it runs exactly once per Step, whatever the frame's
            // length.
            foreach (MonoBehaviour mb in live)
            {
                if (IsRunning(mb) && s_started.Contains(mb))
                {
                    Call(mb, "FixedUpdate");
                }
            }
            Triggers();
            foreach (MonoBehaviour mb in live)
            {
                if (IsRunning(mb) && s_started.Contains(mb))
                {
                    Call(mb, "Update");
                }
            }
            foreach (MonoBehaviour mb in live)
            {
                if (IsRunning(mb) && s_started.Contains(mb))
                {
                    Call(mb, "LateUpdate");
                }
            }
            // Coroutines resume here, after LateUpdate, while Unity resumes a coroutine that
            // yielded null or a WaitForSeconds after Update and before LateUpdate, so LateUpdate
            // sees their changes one frame later than in Unity.
            foreach (Coroutine c in s_coroutines.ToArray())
            {
                Advance(c);
            }
            s_coroutines.RemoveAll(c => c.m_done);
            foreach (KeyValuePair<float, Object> due in s_destroyQueue.FindAll(d => d.Key <= Time.time))
            {
                s_destroyQueue.Remove(due);
                DestroyNow(due.Value);
            }
        }

        /// <summary>
        /// The trigger contacts of this frame, as the physics step sends them: two active colliders, one a trigger and
        /// one on a GameObject with a Rigidbody, touch when their circles on the room's x/y plane overlap (a collider's
        /// radius times the larger of its object's x/y scale, at its object's position). A new contact gets
        /// OnTriggerEnter, a lasting one OnTriggerStay, an ended one OnTriggerExit, each sent to the behaviours of both
        /// objects with the other's collider. A contact whose collider is gone or inactive ends without a message.
        /// </summary>
        private static void Triggers()
        {
            List<Collider> colliders = Components<Collider>().FindAll(c => c.gameObject.activeInHierarchy);
            HashSet<Collider> active = new HashSet<Collider>(colliders);
            HashSet<KeyValuePair<Collider, Collider>> now = new HashSet<KeyValuePair<Collider, Collider>>();
            for (int i = 0; i < colliders.Count; i++)
            {
                Collider a = colliders[i];
                if (!HasBody(a))
                {
                    continue;
                }
                for (int j = 0; j < colliders.Count; j++)
                {
                    Collider b = colliders[j];
                    if (b.gameObject == a.gameObject || (HasBody(b) && j < i) || !(a.isTrigger || b.isTrigger) || !Overlap(a, b))
                    {
                        continue;
                    }
                    KeyValuePair<Collider, Collider> pair = new KeyValuePair<Collider, Collider>(a, b);
                    now.Add(pair);
                    string message = s_contacts.Contains(pair) ? "OnTriggerStay" : "OnTriggerEnter";
                    SendTrigger(a, b, message);
                    SendTrigger(b, a, message);
                }
            }
            foreach (KeyValuePair<Collider, Collider> pair in s_contacts)
            {
                if (!now.Contains(pair) && active.Contains(pair.Key) && active.Contains(pair.Value))
                {
                    SendTrigger(pair.Key, pair.Value, "OnTriggerExit");
                    SendTrigger(pair.Value, pair.Key, "OnTriggerExit");
                }
            }
            s_contacts = now;
        }

        private static bool HasBody(Collider c)
        {
            return c.gameObject.m_components.Exists(r => r is Rigidbody && !r.m_destroyed);
        }

        private static bool Overlap(Collider a, Collider b)
        {
            Vector3 pa = a.transform.position;
            Vector3 pb = b.transform.position;
            float dx = pa.x - pb.x;
            float dy = pa.y - pb.y;
            float r = Radius(a) + Radius(b);
            return dx * dx + dy * dy < r * r;
        }

        private static float Radius(Collider c)
        {
            float scale = 1f;
            for (Transform t = c.transform; t != null; t = t.parent)
            {
                scale *= Math.Max(Math.Abs(t.localScale.x), Math.Abs(t.localScale.y));
            }
            CapsuleCollider capsule = c as CapsuleCollider;
            return (capsule != null ? capsule.radius : 0.5f) * scale;
        }

        private static void SendTrigger(Collider to, Collider other, string message)
        {
            foreach (Component c in to.gameObject.m_components.ToArray())
            {
                MonoBehaviour mb = c as MonoBehaviour;
                if (mb != null && !mb.m_destroyed && s_awoken.Contains(mb))
                {
                    Call(mb, message, other);
                }
            }
        }

        /// <summary>
        /// The application loses or regains the focus, as a phone's game goes to the background and back: every
        /// running behaviour gets OnApplicationFocus(false) then OnApplicationPause(true), or on return
        /// OnApplicationPause(false) then OnApplicationFocus(true).
        /// </summary>
        public static void Focus(bool focus)
        {
            List<MonoBehaviour> live = LiveBehaviours().FindAll(IsRunning);
            foreach (string message in focus ? new[] { "OnApplicationPause", "OnApplicationFocus" } : new[] { "OnApplicationFocus", "OnApplicationPause" })
            {
                foreach (MonoBehaviour mb in live)
                {
                    if (IsRunning(mb))
                    {
                        Call(mb, message, message == "OnApplicationFocus" ? focus : !focus);
                    }
                }
            }
        }

        private static List<MonoBehaviour> LiveBehaviours()
        {
            List<MonoBehaviour> live = new List<MonoBehaviour>();
            foreach (GameObject go in s_objects.ToArray())
            {
                foreach (Component c in go.m_components.ToArray())
                {
                    MonoBehaviour mb = c as MonoBehaviour;
                    if (mb != null && !mb.m_destroyed)
                    {
                        live.Add(mb);
                    }
                }
            }
            return live;
        }

        private static bool IsRunning(MonoBehaviour mb)
        {
            return !mb.m_destroyed && mb.m_enabled && s_awoken.Contains(mb) && mb.gameObject.activeInHierarchy;
        }

        private static MethodInfo Find(Type type, string name, int args)
        {
            string key = type.FullName + ":" + name + ":" + args;
            MethodInfo found;
            if (s_methods.TryGetValue(key, out found))
            {
                return found;
            }
            for (Type t = type; t != null && t != typeof(MonoBehaviour) && found == null; t = t.BaseType)
            {
                foreach (MethodInfo m in t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                {
                    if (m.Name == name && m.GetParameters().Length == args)
                    {
                        found = m;
                        break;
                    }
                }
            }
            s_methods[key] = found;
            return found;
        }

        internal static void Call(MonoBehaviour mb, string name, params object[] args)
        {
            MethodInfo m = Find(mb.GetType(), name, args.Length);
            if (m == null)
            {
                return;
            }
            try
            {
                object result = m.Invoke(mb, args);
                if (result is IEnumerator)
                {
                    StartCoroutine(mb, (IEnumerator)result, null);
                }
            }
            catch (TargetInvocationException e)
            {
                Debug.LogException(e.InnerException);
            }
        }

        internal static void Added(Component c)
        {
            MonoBehaviour mb = c as MonoBehaviour;
            if (mb != null && c.gameObject.activeInHierarchy)
            {
                Wake(mb);
            }
        }

        internal static void Wake(MonoBehaviour mb)
        {
            if (s_awoken.Add(mb))
            {
                Call(mb, "Awake");
            }
            if (mb.m_enabled && !mb.m_destroyed && mb.gameObject.activeInHierarchy)
            {
                Call(mb, "OnEnable");
            }
        }

        internal static void EnabledChanged(Behaviour b)
        {
            MonoBehaviour mb = b as MonoBehaviour;
            if (mb == null || !mb.gameObject.activeInHierarchy)
            {
                return;
            }
            if (b.m_enabled)
            {
                Wake(mb);
            }
            else if (s_awoken.Contains(mb))
            {
                Call(mb, "OnDisable");
            }
        }

        internal static void ActiveChanged(GameObject go, bool wasActive)
        {
            bool isActive = go.activeInHierarchy;
            if (isActive == wasActive)
            {
                return;
            }
            List<MonoBehaviour> behaviours = new List<MonoBehaviour>();
            Collect(go.transform, behaviours, false);
            foreach (MonoBehaviour mb in behaviours)
            {
                if (isActive)
                {
                    Wake(mb);
                }
                else if (s_awoken.Contains(mb) && mb.m_enabled)
                {
                    Call(mb, "OnDisable");
                    StopCoroutines(mb, null);
                }
            }
        }

        /// <summary>The T components in the tree under t (t included), under inactive children too where asked.</summary>
        internal static void Collect<T>(Transform t, List<T> found, bool inactive)
        {
            foreach (Component c in t.gameObject.m_components)
            {
                if (c is T && !c.m_destroyed)
                {
                    found.Add((T)(object)c);
                }
            }
            foreach (Transform child in t.m_children.ToArray())
            {
                if (inactive || child.gameObject.m_activeSelf)
                {
                    Collect(child, found, inactive);
                }
            }
        }

        internal static void Destroy(Object obj, float delay)
        {
            if (!ReferenceEquals(obj, null))
            {
                s_destroyQueue.Add(new KeyValuePair<float, Object>(Time.time + delay, obj));
            }
        }

        internal static void DestroyNow(Object obj)
        {
            if (ReferenceEquals(obj, null) || obj.m_destroyed)
            {
                return;
            }
            GameObject go = obj as GameObject;
            if (go != null)
            {
                List<Component> all = new List<Component>();
                Collect(go.transform, all, true);
                foreach (Component c in all)
                {
                    DestroyComponent(c);
                }
                go.transform.SetParent(null, false);
                MarkDestroyed(go.transform);
                return;
            }
            Component component = obj as Component;
            // Destroying a Transform does nothing here, silently; Unity logs an error saying to
            // destroy the GameObject instead.
            if (component != null && !(component is Transform))
            {
                DestroyComponent(component);
                component.gameObject.m_components.Remove(component);
            }
        }

        private static void MarkDestroyed(Transform t)
        {
            t.gameObject.m_destroyed = true;
            t.m_destroyed = true;
            s_objects.Remove(t.gameObject);
            foreach (Transform child in t.m_children)
            {
                MarkDestroyed(child);
            }
        }

        private static void DestroyComponent(Component c)
        {
            MonoBehaviour mb = c as MonoBehaviour;
            if (mb != null && s_awoken.Contains(mb))
            {
                if (mb.m_enabled && mb.gameObject.activeInHierarchy)
                {
                    Call(mb, "OnDisable");
                }
                Call(mb, "OnDestroy");
                StopCoroutines(mb, null);
                s_awoken.Remove(mb);
                s_started.Remove(mb);
            }
            c.m_destroyed = true;
        }

        /// <summary>
        /// Instantiate: a copy of the GameObject's tree. Engine components (Text, Image, …) are copied
        /// with their values; the game's MonoBehaviours are added afresh and run Awake as on a new prefab.
        /// A copied engine component that refers to an object of the copied tree refers to its copy.
        /// </summary>
        internal static Object Clone(Object original)
        {
            Dictionary<Object, Object> copies = new Dictionary<Object, Object>(ReferenceEqualityComparer.Instance);
            GameObject go = original as GameObject;
            if (go != null)
            {
                GameObject tree = CloneTree(go, null, copies);
                RemapReferences(copies);
                return tree;
            }
            Component c = original as Component;
            GameObject copy = CloneTree(c.gameObject, null, copies);
            RemapReferences(copies);
            return copy.GetComponent(c.GetType());
        }

        private static GameObject CloneTree(GameObject source, Transform parent, Dictionary<Object, Object> copies)
        {
            GameObject copy = new GameObject(parent == null ? source.name + "(Clone)" : source.name);
            copy.m_activeSelf = source.m_activeSelf;
            copy.m_bornActive = source.m_activeSelf && (parent == null || parent.gameObject.m_bornActive);
            copy.tag = source.tag;
            copy.layer = source.layer;
            copies[source] = copy;
            copies[source.transform] = copy.transform;
            if (parent != null)
            {
                copy.transform.SetParent(parent, false);
            }
            Transform from = source.transform;
            copy.transform.localPosition = from.localPosition;
            copy.transform.localScale = from.localScale;
            copy.transform.localRotation = from.localRotation;
            RectTransform rectFrom = from as RectTransform;
            RectTransform rectTo = copy.transform as RectTransform;
            if (rectFrom != null && rectTo != null)
            {
                rectTo.sizeDelta = rectFrom.sizeDelta;
                rectTo.pivot = rectFrom.pivot;
            }
            foreach (Transform child in from.m_children)
            {
                if (!child.m_destroyed)
                {
                    CloneTree(child.gameObject, copy.transform, copies);
                }
            }
            foreach (Component c in source.m_components)
            {
                if (c is Transform || c.m_destroyed)
                {
                    continue;
                }
                if (c is MonoBehaviour && c.GetType().Assembly != typeof(Engine).Assembly)
                {
                    // The added behaviour keeps its own field initializers' values, and nothing
                    // remaps its references; Unity's Instantiate copies a MonoBehaviour's
                    // serialized fields and points references into the copied tree.
                    copies[c] = copy.AddComponent(c.GetType());
                }
                else
                {
                    Component clone = (Component)c.CloneValues();
                    clone.m_gameObject = copy;
                    copy.m_components.Add(clone);
                    copies[c] = clone;
                }
            }
            return copy;
        }

        /// <summary>Points the copied engine components' references into the copied tree.</summary>
        private static void RemapReferences(Dictionary<Object, Object> copies)
        {
            foreach (Object copy in copies.Values)
            {
                if (!(copy is Component) || copy is Transform || copy.GetType().Assembly != typeof(Engine).Assembly)
                {
                    continue;
                }
                for (Type t = copy.GetType(); t != typeof(Object); t = t.BaseType)
                {
                    foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                    {
                        if (!typeof(Object).IsAssignableFrom(f.FieldType) || f.Name == "m_gameObject")
                        {
                            continue;
                        }
                        object value = f.GetValue(copy);
                        Object mapped;
                        if (value != null && copies.TryGetValue((Object)value, out mapped) && f.FieldType.IsInstanceOfType(mapped))
                        {
                            f.SetValue(copy, mapped);
                        }
                    }
                }
            }
        }

        /// <summary>Every live component of type T, in the order their GameObjects were made.</summary>
        internal static List<T> Components<T>() where T : Component
        {
            List<T> found = new List<T>();
            foreach (GameObject go in s_objects)
            {
                foreach (Component c in go.m_components)
                {
                    if (c is T && !c.m_destroyed)
                    {
                        found.Add((T)c);
                    }
                }
            }
            return found;
        }

        internal static Coroutine StartCoroutine(MonoBehaviour owner, IEnumerator routine, string methodName)
        {
            Coroutine c = new Coroutine();
            c.m_routine = routine;
            c.m_owner = owner;
            c.m_methodName = methodName;
            s_coroutines.Add(c);
            Advance(c);
            return c;
        }

        internal static void StopCoroutines(MonoBehaviour owner, string methodName)
        {
            foreach (Coroutine c in s_coroutines)
            {
                if (c.m_owner == owner && (methodName == null || c.m_methodName == methodName))
                {
                    c.m_done = true;
                }
            }
        }

        /// <summary>Moves a coroutine on while what it waits for is over.</summary>
        private static void Advance(Coroutine c)
        {
            if (c.m_done)
            {
                return;
            }
            if (c.m_owner.m_destroyed)
            {
                c.m_done = true;
                return;
            }
            if (c.m_waitFor != null)
            {
                if (!c.m_waitFor.m_done)
                {
                    return;
                }
                c.m_waitFor = null;
            }
            else if (c.m_started && !Ready(c.m_routine.Current))
            {
                return;
            }
            c.m_started = true;
            try
            {
                if (!c.m_routine.MoveNext())
                {
                    c.m_done = true;
                    return;
                }
            }
            catch (Exception e)
            {
                Debug.LogException(e);
                c.m_done = true;
                return;
            }
            object next = c.m_routine.Current;
            if (next is WaitForSeconds)
            {
                ((WaitForSeconds)next).m_until = Time.time + ((WaitForSeconds)next).m_seconds;
            }
            else if (next is IEnumerator)
            {
                c.m_waitFor = StartCoroutine(c.m_owner, (IEnumerator)next, null);
            }
        }

        private static bool Ready(object current)
        {
            if (current is WaitForSeconds)
            {
                return Time.time >= ((WaitForSeconds)current).m_until;
            }
            if (current is Coroutine)
            {
                return ((Coroutine)current).m_done;
            }
            if (current is WWW)
            {
                return ((WWW)current).isDone;
            }
            // Any other yielded value, such as WaitForEndOfFrame or WaitForFixedUpdate, counts as
            // ready at the next frame's coroutine pass, not at the point in the frame where Unity
            // would resume it.
            return true;
        }
    }
}
