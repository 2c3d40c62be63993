// Stand-in of the Unity engine (not Unity): the frame driver that does the engine's part.
// Hosts and tests call Step(deltaTime) for each frame and Reset() to start again from nothing.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
    public static partial class EngineLoop
    {
        internal static readonly List<GameObject> SceneObjects = new List<GameObject>();
        static readonly List<Component> _components = new List<Component>();
        static readonly List<Coroutine> _coroutines = new List<Coroutine>();
        static readonly List<Timer> _invokes = new List<Timer>();
        static readonly List<KeyValuePair<Object, double>> _destroys = new List<KeyValuePair<Object, double>>();
        static readonly Dictionary<string, MethodInfo> _methods = new Dictionary<string, MethodInfo>();
        static string _pendingLevel;
        static int _levelIndex;
        internal static double _clock;

        class Timer { public MonoBehaviour Owner; public string Method; public double Next; public float Rate; }

        /// <summary>Destroys everything and clears the clock, input, prefs and records for a fresh start.</summary>
        public static void Reset()
        {
            // Objects dropped by Reset get neither OnDisable nor OnDestroy, since MarkDestroyed
            // only flags them and takes them off the lists; Unity calls both when it unloads a
            // scene.
            foreach (GameObject go in SceneObjects.ToArray()) MarkDestroyed(go);
            SceneObjects.Clear(); _components.Clear(); _coroutines.Clear(); _invokes.Clear(); _destroys.Clear();
            _pendingLevel = null; _levelIndex = 0; _clock = 0;
            Time.time = 0; Time.deltaTime = 0; Time.frameCount = 0;
            Input.Reset(); PlayerPrefs.DeleteAll(); GUI.Reset(); Debug.Lines.Clear(); Application.Reset();
            Screen.width = 1024; Screen.height = 768;
            QualitySettings.SetQualityLevel(0); AudioListener.volume = 1f; Analytics.Analytics.Events.Clear();
            Application.internetReachability = NetworkReachability.ReachableViaLocalAreaNetwork;
        }

        /// <summary>Runs one frame: Start, FixedUpdate, Update, coroutines, invokes, OnGUI, destroys, level load.</summary>
        public static void Step(float deltaTime)
        {
            _clock += deltaTime;
            Time.time = (float)_clock; Time.deltaTime = deltaTime; Time.frameCount++;
            for (bool again = true; again;)
            {
                again = false;
                foreach (Component c in _components.ToArray())
                    if (!c._started && Runs(c)) { c._started = true; again = true; Call(c, "Start"); }
            }
            // FixedUpdate runs exactly once per Step whatever deltaTime is, where Unity runs it on
            // its own fixed timestep, zero or more times in a frame.
            foreach (Component c in _components.ToArray()) if (c._started && Runs(c)) Call(c, "FixedUpdate");
            foreach (Component c in _components.ToArray()) if (c._started && Runs(c)) Call(c, "Update");
            foreach (Coroutine co in _coroutines.ToArray()) if (co._frame != Time.frameCount) Advance(co);
            _coroutines.RemoveAll(co => co._done);
            foreach (Timer t in _invokes.ToArray())
            {
                if (t.Owner._destroyed) { _invokes.Remove(t); continue; }
                if (_clock + 1e-4 < t.Next || !t.Owner.gameObject.activeInHierarchy) continue;
                if (t.Rate < 0) _invokes.Remove(t); else t.Next += t.Rate;
                Invoke(t.Owner, FindMethod(t.Owner.GetType(), t.Method, 0), null);
            }
            foreach (Component c in _components.ToArray()) if (c._started && Runs(c)) Call(c, "LateUpdate");
            GUI.Drawn.Clear();
            // OnGUI gets one call per frame, with a Repaint event, whereas Unity calls it once per
            // event, Layout and input events included, so Drawn holds only this single pass.
            Event.current = new Event { type = EventType.Repaint };
            foreach (Component c in _components.ToArray()) if (c._started && Runs(c)) Call(c, "OnGUI");
            foreach (KeyValuePair<Object, double> d in _destroys.ToArray())
                if (d.Value <= _clock + 1e-4) { _destroys.Remove(d); DestroyNow(d.Key); }
            Input.EndFrame();
            if (_pendingLevel != null) LoadLevelNow();
        }

        static bool Runs(Component c)
        {
            return !c._destroyed && c is MonoBehaviour b && b.enabled && c.gameObject.activeInHierarchy;
        }

        internal static void Register(GameObject go) { SceneObjects.Add(go); }

        internal static IEnumerable<T> FindAll<T>() where T : Object
        {
            foreach (GameObject go in SceneObjects.ToArray())
            {
                if (go._destroyed || !go.activeInHierarchy) continue;
                if (go is T g) yield return g;
                foreach (Component c in go._components.ToArray()) if (c is T t && !c._destroyed) yield return t;
            }
        }

        // Messages --------------------------------------------------------------------------------

        internal static MethodInfo FindMethod(Type type, string name, int parameters)
        {
            string key = type.FullName + ":" + name + ":" + parameters;
            if (_methods.TryGetValue(key, out MethodInfo found)) return found;
            for (Type t = type; t != null && t != typeof(MonoBehaviour) && found == null; t = t.BaseType)
                foreach (MethodInfo m in t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                    if (m.Name == name && (parameters < 0 ? m.GetParameters().Length <= 1 : m.GetParameters().Length == parameters)
                        && (found == null || m.GetParameters().Length > found.GetParameters().Length)) found = m;
            if (found == null && parameters == 1) found = FindMethod(type, name, 0);
            return _methods[key] = found;
        }

        internal static void Call(Component c, string message, object argument = null)
        {
            MethodInfo method = FindMethod(c.GetType(), message, -1);
            if (method != null) Invoke(c, method, argument);
        }

        /// <summary>Calls a message the way the engine does: an exception is logged and the frame goes on.</summary>
        internal static object Invoke(Component c, MethodInfo method, object argument)
        {
            try
            {
                return method.Invoke(c, method.GetParameters().Length == 0 ? null : new[] { argument });
            }
            catch (TargetInvocationException e)
            {
                Debug.LogException(e.InnerException);
                return null;
            }
        }

        // Life cycle ------------------------------------------------------------------------------

        internal static void Added(Component c)
        {
            _components.Add(c);
            if (c.gameObject.activeInHierarchy) Wake(c);
        }

        static void Wake(Component c)
        {
            if (!c._awoken) { c._awoken = true; Call(c, "Awake"); }
            if (!c._destroyed && !c._enabledCalled && c is Behaviour b && b.enabled && c.gameObject.activeInHierarchy)
            {
                c._enabledCalled = true;
                Call(c, "OnEnable");
            }
        }

        internal static void ActiveChanged(GameObject go, bool nowActive)
        {
            if (!go._inScene) return;
            foreach (Component c in go.GetComponentsInChildren<Component>(true))
            {
                if (c._destroyed || c.gameObject.activeInHierarchy != nowActive) continue;
                if (nowActive) Wake(c);
                else Disable(c);
            }
        }

        internal static void EnabledChanged(Behaviour b, bool enabled)
        {
            if (enabled) Wake(b); else Disable(b);
        }

        static void Disable(Component c)
        {
            if (!c._enabledCalled) return;
            c._enabledCalled = false;
            Call(c, "OnDisable");
            if (!c.gameObject.activeInHierarchy) StopCoroutines(c as MonoBehaviour, null);
        }

        internal static void ScheduleDestroy(Object obj, float delay) { _destroys.Add(new KeyValuePair<Object, double>(obj, _clock + delay)); }

        internal static void DestroyNow(Object obj)
        {
            if (obj._destroyed) return;
            GameObject go = obj as GameObject;
            if (go == null && obj is Component c)
            {
                Disable(c);
                if (c._awoken) Call(c, "OnDestroy");
                c._destroyed = true;
                c.gameObject._components.Remove(c);
                _components.Remove(c);
                StopCoroutines(c as MonoBehaviour, null);
                return;
            }
            if (go == null) { obj._destroyed = true; return; }
            foreach (Component comp in go.GetComponentsInChildren<Component>(true)) Disable(comp);
            foreach (Component comp in go.GetComponentsInChildren<Component>(true)) if (comp._awoken) Call(comp, "OnDestroy");
            if (go.transform.parent != null) go.transform.parent._children.Remove(go.transform);
            MarkDestroyed(go);
        }

        static void MarkDestroyed(GameObject go)
        {
            foreach (Transform child in go.transform._children.ToArray()) MarkDestroyed(child.gameObject);
            go._destroyed = true;
            SceneObjects.Remove(go);
            foreach (Component c in go._components)
            {
                c._destroyed = true;
                _components.Remove(c);
                StopCoroutines(c as MonoBehaviour, null);
            }
        }

        // Levels ----------------------------------------------------------------------------------

        internal static void LoadLevel(string name) { _pendingLevel = name; }

        static void LoadLevelNow()
        {
            string level = _pendingLevel;
            _pendingLevel = null;
            foreach (GameObject go in SceneObjects.ToArray())
                if (!go._destroyed && go.transform.parent == null && !go._keepOnLoad) DestroyNow(go);
            // OnLevelWasLoaded receives a running count of loads since Reset, 1 for the first, not
            // the build index of the level that Unity passes.
            _levelIndex++;
            Application.loadedLevelName = level;
            Application.LoadedLevels.Add(level);
            foreach (Component c in _components.ToArray())
                if (!c._destroyed && c is MonoBehaviour && c.gameObject.activeInHierarchy) Call(c, "OnLevelWasLoaded", _levelIndex);
        }

        internal static void SendToAll(string message, object argument)
        {
            foreach (Component c in _components.ToArray())
                if (!c._destroyed && c is MonoBehaviour && c.gameObject.activeInHierarchy) Call(c, message, argument);
        }

        // Coroutines and invokes ------------------------------------------------------------------

        internal static Coroutine StartCoroutine(MonoBehaviour owner, IEnumerator routine)
        {
            Coroutine co = new Coroutine { _owner = owner };
            co._stack.Push(routine);
            _coroutines.Add(co);
            Advance(co, true);
            return co;
        }

        static void Advance(Coroutine co, bool first = false)
        {
            if (co._done) return;
            if (co._owner._destroyed) { co._done = true; return; }
            co._frame = Time.frameCount;
            while (co._stack.Count > 0)
            {
                IEnumerator top = co._stack.Peek();
                if (!first && !Ready(top.Current)) return;
                first = false;
                bool more;
                try { more = top.MoveNext(); }
                catch (Exception e) { Debug.LogException(e); co._done = true; return; }
                if (co._done) return;
                if (!more) { co._stack.Pop(); continue; }
                object current = top.Current;
                if (current is WaitForSeconds wait) wait._until = _clock + wait._seconds;
                if (current is IEnumerator nested) { co._stack.Push(nested); first = true; continue; }
                return;
            }
            co._done = true;
        }

        static bool Ready(object current)
        {
            if (current is WaitForSeconds wait) return _clock + 1e-4 >= wait._until;
            if (current is WWW www) return www.isDone;
            if (current is Coroutine other) return other._done;
            return true;
        }

        internal static void StopCoroutines(MonoBehaviour owner, Coroutine only)
        {
            foreach (Coroutine co in _coroutines) if (co._owner == (object)owner && (only == null || co == only)) co._done = true;
        }

        internal static void AddInvoke(MonoBehaviour owner, string method, float time, float rate)
        {
            _invokes.Add(new Timer { Owner = owner, Method = method, Next = _clock + time, Rate = rate });
        }

        internal static void CancelInvoke(MonoBehaviour owner, string method)
        {
            _invokes.RemoveAll(t => t.Owner == (object)owner && (method == null || t.Method == method));
        }

        internal static bool IsInvoking(MonoBehaviour owner, string method)
        {
            return _invokes.Exists(t => t.Owner == (object)owner && t.Method == method);
        }
    }
}
