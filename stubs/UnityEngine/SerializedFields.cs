// Part of the UnityEngine stand-in (the engine is not available here): stands in for the references that the
// editor wires into a scene's or prefab's scripts. Each null public or [SerializeField] instance field whose type
// is a script that the scene or prefab places points at that script (the one on an object named after the field,
// else the only one); each other one of type
// GameObject, Transform or a concrete component gets a blank child object named after the field, carrying that
// component, filled the same way to depth 3; fields the editor can't wire ([HideInInspector], [NonSerialized],
// static) stay null; null lists and arrays become empty.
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
            if (placed == null || !typeof(Component).IsAssignableFrom(f.FieldType)) return null;
            List<Component> all = placed.FindAll(p => p != c && f.FieldType.IsInstanceOfType(p));
            Component named = all.Find(p => p.gameObject.name == f.Name);
            return named != null ? named : all.Count == 1 ? all[0] : null;
        }

        internal static void Fill(Component c, int depth, List<Component> placed = null)
        {
            if (depth > MaxDepth || c == null) return;
            for (Type t = c.GetType(); t != null && !IsEngineType(t); t = t.BaseType)
            {
                foreach (FieldInfo f in t.GetFields(Flags))
                {
                    if (!IsSerialized(f) || f.IsDefined(typeof(HideInInspector), true)) continue;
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
                    else if (value == null && Placed(placed, c, f) != null)
                    {
                        f.SetValue(c, Placed(placed, c, f));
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
