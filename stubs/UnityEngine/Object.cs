// Stand-in for UnityEngine.Object (the engine is not available here): base of every engine object; name, instance
// id, a destroyed object compares equal to null; Instantiate copies a GameObject tree, Destroy acts at frame end.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    /// <summary>
    /// Only two flags exist in this stub; Unity's HideFlags has many more, such as DontSave and
    /// HideInInspector.
    /// </summary>
    [Flags]
    public enum HideFlags
    {
        None = 0,
        HideInHierarchy = 1
    }

    public class Object
    {
        static int _nextInstanceId;

        [NonSerialized] int _instanceId;
        [NonSerialized] internal bool _destroyed;
        [NonSerialized] string _name;

        public virtual string name
        {
            get { return _name ?? string.Empty; }
            set { _name = value; }
        }

        // Kept as set; there is no editor hierarchy to hide objects from.
        public HideFlags hideFlags { get; set; }

        public int GetInstanceID()
        {
            if (_instanceId == 0) _instanceId = --_nextInstanceId;
            return _instanceId;
        }

        static bool CompareBaseObjects(Object lhs, Object rhs)
        {
            bool lhsNull = ReferenceEquals(lhs, null) || lhs._destroyed;
            bool rhsNull = ReferenceEquals(rhs, null) || rhs._destroyed;
            if (lhsNull || rhsNull) return lhsNull && rhsNull;
            return ReferenceEquals(lhs, rhs);
        }

        public static bool operator ==(Object x, Object y) { return CompareBaseObjects(x, y); }
        public static bool operator !=(Object x, Object y) { return !CompareBaseObjects(x, y); }
        public static implicit operator bool(Object exists) { return !CompareBaseObjects(exists, null); }

        public override bool Equals(object other)
        {
            Object o = other as Object;
            if (o == null && other != null && !(other is Object)) return false;
            return CompareBaseObjects(this, o);
        }

        public override int GetHashCode() { return GetInstanceID(); }

        public override string ToString() { return name + " (" + GetType().FullName + ")"; }

        // Copy of a non-scene object (material, scriptable object, ...): its fields as they stand.
        internal Object CloneAsset()
        {
            Object copy = (Object)MemberwiseClone();
            copy._instanceId = 0;
            copy._destroyed = false;
            copy._name = name + "(Clone)";
            return copy;
        }

        public static T Instantiate<T>(T original) where T : Object
        {
            return (T)Cloner.Instantiate(original, null, false, null);
        }

        public static T Instantiate<T>(T original, Transform parent) where T : Object
        {
            return (T)Cloner.Instantiate(original, parent, false, null);
        }

        public static T Instantiate<T>(T original, Transform parent, bool worldPositionStays) where T : Object
        {
            return (T)Cloner.Instantiate(original, parent, worldPositionStays, null);
        }

        public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation) where T : Object
        {
            return (T)Cloner.Instantiate(original, null, true, new SpawnPose(position, rotation));
        }

        public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation, Transform parent) where T : Object
        {
            return (T)Cloner.Instantiate(original, parent, true, new SpawnPose(position, rotation));
        }

        public static void Destroy(Object obj)
        {
            Destroy(obj, 0f);
        }

        public static void Destroy(Object obj, float t)
        {
            if (ReferenceEquals(obj, null) || obj._destroyed) return;
            Engine.ScheduleDestroy(obj, t);
        }

        public static void DontDestroyOnLoad(Object target)
        {
            GameObject go = target as GameObject;
            Component c = target as Component;
            if (c != null) go = c.gameObject;
            // This stub flags the root of the object's hierarchy, so calling it on a child keeps
            // the child's whole tree; Unity acts only on root GameObjects and warns for any other.
            if (go != null) go.transform.root.gameObject._dontDestroyOnLoad = true;
        }

        public static T FindObjectOfType<T>() where T : Object
        {
            return (T)FindObjectOfType(typeof(T));
        }

        public static Object FindObjectOfType(Type type)
        {
            foreach (Object o in Engine.FindObjects(type))
            {
                return o;
            }
            return null;
        }

        public static T[] FindObjectsOfType<T>() where T : Object
        {
            List<T> list = new List<T>();
            foreach (Object o in Engine.FindObjects(typeof(T))) list.Add((T)o);
            return list.ToArray();
        }
    }

    // Position and rotation handed to Instantiate.
    internal struct SpawnPose
    {
        public Vector3 position;
        public Quaternion rotation;

        public SpawnPose(Vector3 position, Quaternion rotation)
        {
            this.position = position;
            this.rotation = rotation;
        }
    }
}
