// Part of the UnityEngine stand-in (the engine is not available here): stands in for the references that the
// editor wires into a scene's or prefab's scripts. Each null public or [SerializeField] instance field whose type
// is a script that the scene or prefab places points at that script (the one on an object named after the field,
// else the only one that is not another field's); a GameObject field points at an object the scene places under the script, named after the
// field; each other one of type
// GameObject, Transform or a concrete component gets a blank child object named after the field, carrying that
// component, filled the same way to depth 3; fields the editor can't wire ([HideInInspector], [NonSerialized],
// static) stay null, and a field the scene gives a value (null too) keeps it; null lists and arrays become empty,
// and a null field of a [Serializable] plain class gets a new instance.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
    internal static class SerializedFields
    {
        const int MaxDepth = 3;
        const BindingFlags Flags = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly;

        // Fields the engine serializes: public or [SerializeField], not [NonSerialized], static, readonly or const.
        internal static bool IsSerialized(FieldInfo f)
        {
            if (f.IsStatic || f.IsInitOnly || f.IsLiteral || f.IsDefined(typeof(NonSerializedAttribute), false)) return false;
            return f.IsPublic || f.IsDefined(typeof(SerializeField), true);
        }

        internal static bool IsEngineType(Type t)
        {
            return t.Namespace != null && t.Namespace.StartsWith("UnityEngine", StringComparison.Ordinal);
        }

        static Component Placed(List<Component> placed, Component c, FieldInfo f)
        {
            if (placed != null && f.FieldType == typeof(GameObject)) return placed.Find(p => p is Transform && p.name == f.Name && Below(p.transform, c.transform));
            if (placed == null || !typeof(Component).IsAssignableFrom(f.FieldType)) return null;
            List<Component> all = placed.FindAll(p => p != c && p.GetType() != typeof(Transform) && f.FieldType.IsInstanceOfType(p) && !Reserved(p, f));
            Component named = all.Find(p => p.gameObject.name == f.Name);
            return named != null ? named : all.Count == 1 ? all[0] : null;
        }

        // One on an object named after another field of a script on its parent is that field's.
        static bool Reserved(Component p, FieldInfo f)
        {
            Transform parent = p.transform.parent;
            if (parent == null || p.gameObject.name == f.Name) return false;
            foreach (MonoBehaviour s in parent.GetComponents<MonoBehaviour>())
            {
                if (s.GetType().GetField(p.gameObject.name, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic) != null) return true;
            }
            return false;
        }

        static bool Below(Transform t, Transform root)
        {
            for (; t != null; t = t.parent)
            {
                if (t == root) return true;
            }
            return false;
        }

        internal static void Fill(Component c, int depth, List<Component> placed = null, ICollection<string> given = null)
        {
            if (depth > MaxDepth || c == null) return;
            for (Type t = c.GetType(); t != null && !IsEngineType(t); t = t.BaseType)
            {
                foreach (FieldInfo f in t.GetFields(Flags))
                {
                    if (!IsSerialized(f) || f.IsDefined(typeof(HideInInspector), true) || (given != null && given.Contains(f.Name))) continue;
                    Type ft = f.FieldType;
                    object value = f.GetValue(c);
                    if (ft.IsArray)
                    {
                        if (value == null) f.SetValue(c, Array.CreateInstance(ft.GetElementType(), 0));
                    }
                    else if (typeof(IList).IsAssignableFrom(ft) && ft.IsGenericType && !ft.IsAbstract)
                    {
                        if (value == null) f.SetValue(c, Activator.CreateInstance(ft));
                    }
                    else if (value == null && ft.IsClass && ft.IsSerializable && !ft.IsAbstract && !typeof(Object).IsAssignableFrom(ft) && !typeof(Delegate).IsAssignableFrom(ft)
                        && (ft.Namespace == null || !ft.Namespace.StartsWith("System", StringComparison.Ordinal)) && ft.GetConstructor(Type.EmptyTypes) != null)
                    {
                        f.SetValue(c, Activator.CreateInstance(ft));
                    }
                    else if (value == null && Placed(placed, c, f) != null)
                    {
                        Component p = Placed(placed, c, f);
                        f.SetValue(c, ft == typeof(GameObject) ? (object)p.gameObject : p);
                    }
                    else if ((ft == typeof(GameObject) || typeof(Component).IsAssignableFrom(ft)) && !ft.IsAbstract && value == null)
                    {
                        GameObject child = Engine.NewObject(f.Name, c.transform);
                        if (ft == typeof(GameObject))
                        {
                            f.SetValue(c, child);
                        }
                        else if (ft == typeof(Transform))
                        {
                            f.SetValue(c, child.transform);
                        }
                        else
                        {
                            Component added = child.AddComponent(ft);
                            f.SetValue(c, added);
                            Fill(added, depth + 1, placed);
                        }
                    }
                }
            }
        }
    }
}
