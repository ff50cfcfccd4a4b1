// Stand-in for UnityEngine.GameObject (the engine is not available here): components, active state with
// OnEnable/OnDisable down the hierarchy, tag, layer, Find and SendMessage.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public sealed class GameObject : Object
    {
        [NonSerialized] internal readonly List<Component> _components = new List<Component>();
        [NonSerialized] internal Transform _transform;
        [NonSerialized] internal bool _activeSelf = true;
        [NonSerialized] internal bool _isAsset;
        [NonSerialized] internal bool _dontDestroyOnLoad;
        string _tag = "Untagged";
        int _layer;

        public GameObject() : this("New Game Object")
        {
        }

        public GameObject(string name)
        {
            this.name = name;
            _isAsset = Engine.BuildingAsset;
            AttachTransform(new Transform());
            Engine.Register(this);
        }

        public GameObject(string name, params Type[] components) : this(name)
        {
            foreach (Type t in components) AddComponent(t);
        }

        internal void AttachTransform(Transform t)
        {
            t._gameObject = this;
            if (_transform != null) _components.Remove(_transform);
            _transform = t;
            _components.Insert(0, t);
        }

        public Transform transform { get { return _transform; } }
        public GameObject gameObject { get { return this; } }

        public string tag
        {
            get { return _tag; }
            set { _tag = value; }
        }

        public int layer
        {
            get { return _layer; }
            set { _layer = value; }
        }

        public bool CompareTag(string tag) { return _tag == tag; }

        public bool activeSelf { get { return _activeSelf; } }

        public bool activeInHierarchy
        {
            get
            {
                if (!_activeSelf) return false;
                Transform p = _transform._parent;
                return p == null || p.gameObject.activeInHierarchy;
            }
        }

        public void SetActive(bool value)
        {
            if (_activeSelf == value) return;
            bool wasActive = activeInHierarchy;
            _activeSelf = value;
            Engine.ActiveChanged(this, wasActive);
        }

        // The old form: sets this object and every child.
        public void SetActiveRecursively(bool state)
        {
            foreach (Transform child in new List<Transform>(_transform._children))
            {
                child.gameObject.SetActiveRecursively(state);
            }
            SetActive(state);
        }

        // ---- components ----

        public T AddComponent<T>() where T : Component
        {
            return (T)AddComponent(typeof(T));
        }

        public Component AddComponent(Type componentType)
        {
            if (componentType == typeof(Transform)) return _transform;
            foreach (object attr in componentType.GetCustomAttributes(typeof(RequireComponent), true))
            {
                RequireComponent req = (RequireComponent)attr;
                foreach (Type t in new[] { req.m_Type0, req.m_Type1, req.m_Type2 })
                {
                    if (t != null && t != componentType && GetComponent(t) == null) AddComponent(t);
                }
            }
            if (componentType == typeof(RectTransform))
            {
                RectTransform existing = _transform as RectTransform;
                if (existing != null) return existing;
                RectTransform rt = new RectTransform();
                _transform.MoveInto(rt);
                AttachTransform(rt);
                return rt;
            }
            Component c = (Component)Activator.CreateInstance(componentType, true);
            c._gameObject = this;
            _components.Add(c);
            Engine.ComponentAdded(c);
            return c;
        }

        public T GetComponent<T>()
        {
            foreach (Component c in _components)
            {
                if (c is T && !c._destroyed) return (T)(object)c;
            }
            return default(T);
        }

        public Component GetComponent(Type type)
        {
            foreach (Component c in _components)
            {
                if (type.IsInstanceOfType(c) && !c._destroyed) return c;
            }
            return null;
        }

        public T[] GetComponents<T>()
        {
            List<T> list = new List<T>();
            foreach (Component c in _components)
            {
                if (c is T && !c._destroyed) list.Add((T)(object)c);
            }
            return list.ToArray();
        }

        public Component[] GetComponents(Type type)
        {
            List<Component> list = new List<Component>();
            foreach (Component c in _components)
            {
                if (type.IsInstanceOfType(c) && !c._destroyed) list.Add(c);
            }
            return list.ToArray();
        }

        public T GetComponentInChildren<T>()
        {
            Component c = GetComponentInChildren(typeof(T), false);
            return c == null ? default(T) : (T)(object)c;
        }

        public Component GetComponentInChildren(Type type, bool includeInactive)
        {
            if (!includeInactive && !activeInHierarchy) return null;
            Component own = GetComponent(type);
            if (own != null) return own;
            foreach (Transform child in _transform._children)
            {
                Component c = child.gameObject.GetComponentInChildren(type, includeInactive);
                if (c != null) return c;
            }
            return null;
        }

        public T[] GetComponentsInChildren<T>()
        {
            return GetComponentsInChildren<T>(false);
        }

        public T[] GetComponentsInChildren<T>(bool includeInactive)
        {
            List<T> list = new List<T>();
            foreach (Component c in GetComponentsInChildren(typeof(T), includeInactive)) list.Add((T)(object)c);
            return list.ToArray();
        }

        public Component[] GetComponentsInChildren(Type type, bool includeInactive)
        {
            List<Component> list = new List<Component>();
            CollectInChildren(type, includeInactive, list);
            return list.ToArray();
        }

        void CollectInChildren(Type type, bool includeInactive, List<Component> list)
        {
            if (!includeInactive && !activeInHierarchy) return;
            list.AddRange(GetComponents(type));
            foreach (Transform child in _transform._children)
            {
                child.gameObject.CollectInChildren(type, includeInactive, list);
            }
        }

        // ---- messages ----

        public void SendMessage(string methodName, object value)
        {
            if (_destroyed || !activeInHierarchy) return;
            bool received = false;
            foreach (Component c in new List<Component>(_components))
            {
                MonoBehaviour mb = c as MonoBehaviour;
                if (mb == null || mb._destroyed) continue;
                if (Messages.Send(mb, methodName, value)) received = true;
            }
            if (!received)
            {
                Debug.LogError("SendMessage " + methodName + " has no receiver!");
            }
        }

        // ---- finding ----

        // Active objects only; a name with '/' is a path (a leading '/' anchors it at a root).
        public static GameObject Find(string name)
        {
            if (string.IsNullOrEmpty(name)) return null;
            bool anchored = name.StartsWith("/");
            string[] parts = name.Trim('/').Split('/');
            foreach (GameObject go in Engine.LiveObjects())
            {
                if (!go.activeInHierarchy || go.name != parts[parts.Length - 1]) continue;
                Transform t = go._transform;
                bool match = true;
                for (int i = parts.Length - 2; i >= 0; i--)
                {
                    t = t._parent;
                    if (t == null || t.gameObject.name != parts[i])
                    {
                        match = false;
                        break;
                    }
                }
                if (match && anchored && t._parent != null) match = false;
                if (match) return go;
            }
            return null;
        }
    }
}
