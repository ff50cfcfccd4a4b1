// Part of the UnityEngine stand-in (the engine is not available here): Instantiate. A GameObject (or a
// component's GameObject) is copied with its whole tree; each component is a new instance of the same type whose
// serialized fields are copied, references into the copied tree pointing at the copies. The copy's scripts then
// get Awake/OnEnable if it is active.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;
using System.Runtime.CompilerServices;

namespace UnityEngine
{
    internal static class Cloner
    {
        const BindingFlags Flags = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly;
        const int MaxNesting = 10;

        sealed class RefComparer : IEqualityComparer<object>
        {
            public new bool Equals(object x, object y) { return ReferenceEquals(x, y); }
            public int GetHashCode(object obj) { return RuntimeHelpers.GetHashCode(obj); }
        }

        internal static Object Instantiate(Object original, Transform parent, bool worldPositionStays, SpawnPose? pose)
        {
            if (ReferenceEquals(original, null) || original._destroyed)
            {
                throw new ArgumentException("The Object you want to instantiate is null.");
            }
            GameObject source = original as GameObject;
            if (source == null && original is Component) source = ((Component)original)._gameObject;
            if (source == null) return original.CloneAsset();

            Dictionary<object, object> map = new Dictionary<object, object>(new RefComparer());
            List<KeyValuePair<Component, Component>> pairs = new List<KeyValuePair<Component, Component>>();
            GameObject copy;
            Engine.SuspendLifecycle();
            try
            {
                copy = CopyTree(source, map, pairs);
                foreach (KeyValuePair<Component, Component> pair in pairs) CopyFields(pair.Key, pair.Value, map, 0);
                copy.name = source.name + "(Clone)";
                Transform t = copy.transform;
                if (pose.HasValue)
                {
                    if (parent != null) t.SetParent(parent, false);
                    t.position = pose.Value.position;
                    t.rotation = pose.Value.rotation;
                }
                else if (parent != null)
                {
                    t.SetParent(parent, worldPositionStays);
                }
            }
            finally
            {
                Engine.ResumeLifecycle();
            }
            Engine.ActivateTree(copy);
            return (Object)map[original];
        }

        static GameObject CopyTree(GameObject source, Dictionary<object, object> map, List<KeyValuePair<Component, Component>> pairs)
        {
            GameObject go = new GameObject(source.name);
            go._activeSelf = source._activeSelf;
            go.tag = source.tag;
            go.layer = source.layer;
            map[source] = go;
            if (source._transform is RectTransform) go.AddComponent(typeof(RectTransform));
            map[source._transform] = go._transform;
            pairs.Add(new KeyValuePair<Component, Component>(source._transform, go._transform));
            foreach (Component c in source._components)
            {
                if (c is Transform || c._destroyed) continue;
                Component n = (Component)Activator.CreateInstance(c.GetType(), true);
                n._gameObject = go;
                go._components.Add(n);
                Engine.ComponentAdded(n);
                map[c] = n;
                pairs.Add(new KeyValuePair<Component, Component>(c, n));
            }
            foreach (Transform child in source._transform._children)
            {
                GameObject childCopy = CopyTree(child.gameObject, map, pairs);
                childCopy._transform._parent = go._transform;
                go._transform._children.Add(childCopy._transform);
            }
            return go;
        }

        // The engine's own state (stand-in types) is copied whole; a script's fields as the engine serializes them.
        static void CopyFields(object from, object to, Dictionary<object, object> map, int nesting)
        {
            for (Type t = from.GetType(); t != null && t != typeof(Component) && t != typeof(Object) && t != typeof(object); t = t.BaseType)
            {
                bool engine = SerializedFields.IsEngineType(t);
                foreach (FieldInfo f in t.GetFields(Flags))
                {
                    if (f.IsStatic || f.IsLiteral || f.IsDefined(typeof(NonSerializedAttribute), false)) continue;
                    if (!engine && !SerializedFields.IsSerialized(f)) continue;
                    object value;
                    if (CopyValue(f.GetValue(from), engine, map, nesting, out value)) f.SetValue(to, value);
                }
            }
        }

        // False when the value is not carried over (the copy keeps what its constructor gave it).
        static bool CopyValue(object value, bool engine, Dictionary<object, object> map, int nesting, out object result)
        {
            result = value;
            // A null field stays null, even one whose type is a serializable class; Unity's
            // Instantiate gives such a script field a new default instance.
            if (value == null || value is string || value.GetType().IsPrimitive || value.GetType().IsEnum) return true;
            object mapped;
            if (map.TryGetValue(value, out mapped))
            {
                result = mapped;
                return true;
            }
            if (value is Object) return true;
            Type type = value.GetType();
            // Structs are copied as values.
            if (type.IsValueType) return true;
            if (value is Delegate) return engine;
            if (nesting >= MaxNesting) return false;
            if (type.IsArray)
            {
                Array src = (Array)value;
                Array dst = Array.CreateInstance(type.GetElementType(), src.Length);
                map[value] = dst;
                for (int i = 0; i < src.Length; i++)
                {
                    object v;
                    if (CopyValue(src.GetValue(i), engine, map, nesting + 1, out v)) dst.SetValue(v, i);
                }
                result = dst;
                return true;
            }
            if (type.IsGenericType && type.GetGenericTypeDefinition() == typeof(List<>))
            {
                IList dst = (IList)Activator.CreateInstance(type);
                map[value] = dst;
                foreach (object item in (IList)value)
                {
                    object v;
                    dst.Add(CopyValue(item, engine, map, nesting + 1, out v) ? v : null);
                }
                result = dst;
                return true;
            }
            if (value is IDictionary)
            {
                if (!engine) return false;
                IDictionary dst = (IDictionary)Activator.CreateInstance(type);
                map[value] = dst;
                foreach (DictionaryEntry e in (IDictionary)value) dst[e.Key] = e.Value;
                result = dst;
                return true;
            }
            string ns = type.Namespace ?? string.Empty;
            if (SerializedFields.IsEngineType(type) || (type.IsDefined(typeof(SerializableAttribute), false) && ns != "System" && !ns.StartsWith("System.", StringComparison.Ordinal)))
            {
                object dst = type.GetConstructor(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, Type.EmptyTypes, null) != null
                    ? Activator.CreateInstance(type, true)
                    : RuntimeHelpers.GetUninitializedObject(type);
                // Registering the copy before its fields are copied keeps an object shared by
                // several fields shared in the copy, and stops a cycle from recursing; Unity's
                // serializer, without SerializeReference, gives each field its own copy.
                map[value] = dst;
                CopyFields(value, dst, map, nesting + 1);
                result = dst;
                return true;
            }
            return engine;
        }
    }
}
