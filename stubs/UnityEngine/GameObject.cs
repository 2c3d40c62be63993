// Stand-in of the Unity engine (not Unity): GameObject keeps its components, active state and tag.
using System;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
    public sealed class GameObject : Object
    {
        internal readonly List<Component> _components = new List<Component>();
        internal bool _inScene;
        internal bool _keepOnLoad;
        bool _activeSelf = true;
        Transform _transform;

        /// <summary>
        /// Any string is accepted as a tag here, where Unity throws when the tag is not defined in
        /// its tag list.
        /// </summary>
        public string tag = "Untagged";

        public GameObject(string name) : this(name, true) { }
        public GameObject(string name, params Type[] components) : this(name, true)
        {
            foreach (Type type in components) AddComponent(type);
        }

        internal GameObject(string name, bool inScene)
        {
            this.name = name;
            _inScene = inScene;
            if (inScene) EngineLoop.Register(this);
            _transform = new Transform();
            _transform._gameObject = this;
            _components.Add(_transform);
        }

        public Transform transform { get { return _transform; } }
        public GameObject gameObject { get { return this; } }
        public bool activeSelf { get { return _activeSelf; } }
        public bool activeInHierarchy { get { return _activeSelf && (_transform.parent == null || _transform.parent.gameObject.activeInHierarchy); } }
        public bool active { get { return activeInHierarchy; } set { SetActive(value); } }

        public void SetActive(bool value)
        {
            if (_activeSelf == value) return;
            bool wasActive = activeInHierarchy;
            _activeSelf = value;
            if (wasActive != activeInHierarchy) EngineLoop.ActiveChanged(this, !wasActive);
        }

        public void SetActiveRecursively(bool state)
        {
            SetActive(state);
            foreach (Transform child in _transform._children.ToArray()) child.gameObject.SetActiveRecursively(state);
        }

        public static GameObject[] FindGameObjectsWithTag(string tag)
        {
            List<GameObject> found = new List<GameObject>();
            // A tag that is not defined simply matches nothing here, unlike Unity, which throws.
            foreach (GameObject go in EngineLoop.SceneObjects) if (go.tag == tag && go.activeInHierarchy) found.Add(go);
            return found.ToArray();
        }

        public static GameObject Find(string name)
        {
            // Only an exact name matches here; Unity also takes a path such as "Parent/Child" and
            // walks down to that child.
            foreach (GameObject go in EngineLoop.SceneObjects) if (go.name == name && go.activeInHierarchy) return go;
            return null;
        }

        public T AddComponent<T>() where T : Component { return (T)AddComponent(typeof(T)); }

        public Component AddComponent(Type type)
        {
            foreach (RequireComponent required in type.GetCustomAttributes(typeof(RequireComponent), true))
                if (GetComponent(required.RequiredType) == null) AddComponent(required.RequiredType);
            Component component = (Component)Activator.CreateInstance(type, true);
            component._gameObject = this;
            if (component is Transform newTransform)
            {
                newTransform.TakeOver(_transform);
                _components[_components.IndexOf(_transform)] = newTransform;
                _transform = newTransform;
                return newTransform;
            }
            _components.Add(component);
            if (_inScene) EngineLoop.Added(component);
            return component;
        }

        public Component GetComponent(Type type)
        {
            foreach (Component c in _components) if (type.IsInstanceOfType(c) && !c._destroyed) return c;
            return null;
        }

        public T GetComponent<T>()
        {
            foreach (Component c in _components) if (c is T found && !c._destroyed) return found;
            return default(T);
        }

        public T[] GetComponents<T>()
        {
            List<T> found = new List<T>();
            foreach (Component c in _components) if (c is T t && !c._destroyed) found.Add(t);
            return found.ToArray();
        }

        public T GetComponentInChildren<T>()
        {
            T[] all = GetComponentsInChildren<T>();
            return all.Length > 0 ? all[0] : default(T);
        }

        public T[] GetComponentsInChildren<T>() { return GetComponentsInChildren<T>(false); }

        public T[] GetComponentsInChildren<T>(bool includeInactive)
        {
            List<T> found = new List<T>();
            Collect(found, includeInactive);
            return found.ToArray();
        }

        void Collect<T>(List<T> found, bool includeInactive)
        {
            if (!includeInactive && !activeInHierarchy) return;
            found.AddRange(GetComponents<T>());
            foreach (Transform child in _transform._children) child.gameObject.Collect(found, includeInactive);
        }

        public void SendMessage(string methodName) { SendMessage(methodName, null); }

        /// <summary>Calls the named method on every component of an active object that has it.</summary>
        public void SendMessage(string methodName, object value)
        {
            if (!activeInHierarchy) return;
            bool received = false;
            foreach (Component c in _components.ToArray())
            {
                if (c._destroyed) continue;
                MethodInfo method = EngineLoop.FindMethod(c.GetType(), methodName, value == null ? -1 : 1);
                if (method == null) continue;
                received = true;
                EngineLoop.Invoke(c, method, value);
            }
            if (!received) Debug.LogError("SendMessage " + methodName + " has no receiver!");
        }
    }
}
