// Stand-in for the Unity engine API; EngineHost itself is stand-in only: frames, life cycle, destroys, 2D triggers, reset.
using System;
using System.Collections.Generic;
using System.Reflection;
using System.Runtime.ExceptionServices;
using UnityEngine.SceneManagement;

namespace UnityEngine
{
    public static class EngineHost
    {
        internal static readonly List<GameObject> s_gameObjects = new List<GameObject>();
        internal static readonly List<Component> s_components = new List<Component>();
        internal static readonly List<Coroutine> s_coroutines = new List<Coroutine>();
        private static readonly List<Object> s_pendingDestroys = new List<Object>();
        private static readonly Dictionary<(Type, string, int), MethodInfo> s_messages = new Dictionary<(Type, string, int), MethodInfo>();
        private static HashSet<long> s_overlaps = new HashSet<long>();
        private static double s_fixedAccumulator;

        // Raised at the end of each frame (one-frame input is cleared there).
        public static event Action FrameEnded;

        // Raised by Reset, once the engine is empty.
        public static event Action Resetting;

        // One frame of the given real seconds.
        public static void Tick(float seconds)
        {
            Time.frameCount++;
            Time.s_unscaledDeltaTime = seconds;
            // deltaTime is not capped here, so one long Tick also runs every fixed step it owes,
            // whereas Unity limits the frame time with Time.maximumDeltaTime.
            Time.s_deltaTime = seconds * Time.timeScale;
            Time.s_time += Time.s_deltaTime;
            Time.s_unscaledTime += seconds;

            RunStarts();
            s_fixedAccumulator += Time.s_deltaTime;
            while (s_fixedAccumulator + 1e-6 >= Time.fixedDeltaTime)
            {
                s_fixedAccumulator -= Time.fixedDeltaTime;
                Time.s_fixedTime += Time.fixedDeltaTime;
                Time.s_inFixedStep = true;
                try
                {
                    RunMessage("FixedUpdate");
                }
                finally
                {
                    Time.s_inFixedStep = false;
                }
                RunStarts();
            }
            RunMessage("Update");
            RunCoroutines();
            RunMessage("LateUpdate");
            // Triggers are checked once per frame after LateUpdate here, whereas Unity sends
            // trigger messages from its physics step right after FixedUpdate.
            RunTriggers();
            SceneManager.AdvanceLoading();
            ProcessDestroys();
            FrameEnded?.Invoke();
        }

        // Frames of step seconds until that much time has passed.
        public static void Run(float seconds, float step = 0.02f)
        {
            for (double passed = 0; passed + 1e-6 < seconds; passed += step)
            {
                Tick(step);
            }
        }

        // Destroys every object at once, back to one empty scene "Main" and a fresh clock.
        public static void Reset()
        {
            Exception first = null;
            foreach (GameObject gameObject in s_gameObjects.ToArray())
            {
                if (!gameObject.m_destroyed && gameObject.transform.parent is null)
                {
                    try
                    {
                        DestroyNow(gameObject);
                    }
                    catch (Exception e)
                    {
                        first = first ?? e;
                    }
                }
            }
            s_gameObjects.Clear();
            s_components.Clear();
            s_coroutines.Clear();
            s_pendingDestroys.Clear();
            s_overlaps.Clear();
            s_fixedAccumulator = 0;
            SceneManager.Reset();
            Time.Reset();
            Resetting?.Invoke();
            if (first != null)
            {
                ExceptionDispatchInfo.Capture(first).Throw();
            }
        }

        public static void SendApplicationFocus(bool focus)
        {
            foreach (Component component in s_components.ToArray())
            {
                if (component.m_live)
                {
                    Send(component, "OnApplicationFocus", focus);
                }
            }
        }

        internal static void Attach(GameObject gameObject, Component component)
        {
            component.m_gameObject = gameObject;
            gameObject.m_components.Add(component);
            s_components.Add(component);
        }

        // Brings the object's hierarchy in line with its active state: Awake, OnEnable, OnDisable.
        internal static void Refresh(GameObject gameObject)
        {
            foreach (Component component in gameObject.m_components.ToArray())
            {
                Refresh(component);
            }
            foreach (Transform child in gameObject.transform.m_children.ToArray())
            {
                Refresh(child.gameObject);
            }
        }

        internal static void Refresh(Component component)
        {
            GameObject gameObject = component.m_gameObject;
            bool active = gameObject.activeInHierarchy && !component.m_destroying;
            if (active && !component.m_awoken)
            {
                component.m_awoken = true;
                Send(component, "Awake");
                active = gameObject.activeInHierarchy && !component.m_destroying;
            }
            bool live = active && component.IsEnabled;
            if (live != component.m_live)
            {
                component.m_live = live;
                Send(component, live ? "OnEnable" : "OnDisable");
            }
            if (!active && component is MonoBehaviour behaviour)
            {
                StopCoroutines(behaviour);
            }
        }

        internal static void StopCoroutines(MonoBehaviour owner)
        {
            foreach (Coroutine coroutine in s_coroutines)
            {
                if (coroutine.m_owner == (object)owner)
                {
                    coroutine.m_done = true;
                }
            }
        }

        internal static void ScheduleDestroy(Object obj)
        {
            if (obj != null && !s_pendingDestroys.Contains(obj))
            {
                s_pendingDestroys.Add(obj);
            }
        }

        internal static void DestroyNow(Object obj)
        {
            if (obj == null)
            {
                return;
            }
            switch (obj)
            {
                case Transform _:
                    Debug.LogError("Destroying the transform component is not permitted. Destroy the GameObject instead.");
                    return;
                case GameObject gameObject:
                    DestroyGameObject(gameObject);
                    break;
                case Component component:
                    component.m_destroying = true;
                    Refresh(component);
                    if (component.m_awoken)
                    {
                        Send(component, "OnDestroy");
                    }
                    component.m_gameObject.m_components.Remove(component);
                    component.m_destroyed = true;
                    break;
                default:
                    if (obj is ScriptableObject)
                    {
                        Send(obj, "OnDisable");
                        Send(obj, "OnDestroy");
                    }
                    obj.m_destroyed = true;
                    break;
            }
            s_gameObjects.RemoveAll(g => g.m_destroyed);
            s_components.RemoveAll(c => c.m_destroyed);
        }

        // OnDisable through the hierarchy, then OnDestroy; children and components go too.
        private static void DestroyGameObject(GameObject root)
        {
            var all = new List<GameObject>();
            Collect(root, all);
            foreach (GameObject gameObject in all)
            {
                gameObject.m_destroying = true;
            }
            Refresh(root);
            foreach (GameObject gameObject in all)
            {
                foreach (Component component in gameObject.m_components.ToArray())
                {
                    if (component.m_awoken)
                    {
                        Send(component, "OnDestroy");
                    }
                }
            }
            root.transform.parent?.m_children.Remove(root.transform);
            foreach (GameObject gameObject in all)
            {
                gameObject.m_destroyed = true;
                foreach (Component component in gameObject.m_components)
                {
                    component.m_destroyed = true;
                }
            }
        }

        private static void Collect(GameObject gameObject, List<GameObject> all)
        {
            all.Add(gameObject);
            foreach (Transform child in gameObject.transform.m_children)
            {
                Collect(child.gameObject, all);
            }
        }

        private static void ProcessDestroys()
        {
            while (s_pendingDestroys.Count > 0)
            {
                Object[] batch = s_pendingDestroys.ToArray();
                s_pendingDestroys.Clear();
                foreach (Object obj in batch)
                {
                    DestroyNow(obj);
                }
            }
        }

        private static void RunStarts()
        {
            foreach (Component component in s_components.ToArray())
            {
                if (component.m_live && !component.m_started)
                {
                    component.m_started = true;
                    Send(component, "Start");
                }
            }
        }

        private static void RunMessage(string message)
        {
            foreach (Component component in s_components.ToArray())
            {
                if (component.m_live && component.m_started)
                {
                    Send(component, message);
                }
            }
        }

        private static void RunCoroutines()
        {
            foreach (Coroutine coroutine in s_coroutines.ToArray())
            {
                if (coroutine.Ready)
                {
                    coroutine.Step();
                }
            }
            s_coroutines.RemoveAll(c => c.m_done);
        }

        // Enabled box colliders on active objects that start to overlap tell each other's MonoBehaviours.
        private static void RunTriggers()
        {
            var colliders = new List<BoxCollider2D>();
            foreach (Component component in s_components)
            {
                if (component is BoxCollider2D box && box.m_live)
                {
                    colliders.Add(box);
                }
            }
            var overlaps = new HashSet<long>();
            var entered = new List<(BoxCollider2D, BoxCollider2D)>();
            for (int i = 0; i < colliders.Count; i++)
            {
                for (int j = i + 1; j < colliders.Count; j++)
                {
                    BoxCollider2D a = colliders[i], b = colliders[j];
                    if (a.m_gameObject != b.m_gameObject && a.Overlaps(b))
                    {
                        long key = a.m_id < b.m_id ? ((long)a.m_id << 32) | (uint)b.m_id : ((long)b.m_id << 32) | (uint)a.m_id;
                        overlaps.Add(key);
                        if (!s_overlaps.Contains(key))
                        {
                            entered.Add((a, b));
                        }
                    }
                }
            }
            s_overlaps = overlaps;
            // Only OnTriggerEnter2D is sent here; pairs that stay or stop overlapping get no
            // OnTriggerStay2D or OnTriggerExit2D, both of which Unity sends.
            foreach ((BoxCollider2D a, BoxCollider2D b) in entered)
            {
                if (a.m_live && b.m_live)
                {
                    SendTrigger(a.m_gameObject, b);
                    SendTrigger(b.m_gameObject, a);
                }
            }
        }

        // Disabled MonoBehaviours get it too, as in Unity.
        private static void SendTrigger(GameObject gameObject, Collider2D other)
        {
            foreach (Component component in gameObject.m_components.ToArray())
            {
                if (component is MonoBehaviour)
                {
                    Send(component, "OnTriggerEnter2D", other);
                }
            }
        }

        internal static void Send(object target, string message) => Send(target, message, null, 0);

        internal static void Send(object target, string message, object argument) => Send(target, message, argument, 1);

        private static void Send(object target, string message, object argument, int maxParameters)
        {
            MethodInfo method = FindMessage(target.GetType(), message, maxParameters);
            if (method != null)
            {
                Invoke(target, method, argument);
            }
        }

        // The most derived method of that name, private or inherited, taking at most maxParameters.
        internal static MethodInfo FindMessage(Type type, string name, int maxParameters)
        {
            if (!s_messages.TryGetValue((type, name, maxParameters), out MethodInfo found))
            {
                for (Type t = type; found == null && t != null && t != typeof(Object); t = t.BaseType)
                {
                    foreach (MethodInfo method in t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                    {
                        if (method.Name == name && method.GetParameters().Length <= maxParameters)
                        {
                            found = method;
                            break;
                        }
                    }
                }
                s_messages[(type, name, maxParameters)] = found;
            }
            return found;
        }

        internal static void Invoke(object target, MethodInfo method, object argument)
        {
            object[] arguments = method.GetParameters().Length == 0 ? null : new[] { argument };
            // An exception thrown by a message leaves Tick at once and skips the rest of the
            // frame, whereas Unity logs it and goes on with the other scripts.
            method.Invoke(target, BindingFlags.DoNotWrapExceptions, null, arguments, null);
        }
    }
}
