// Stand-in for the Unity engine: what Instantiate does. A GameObject is copied with its whole
// hierarchy and components; fields are copied as Unity's serializer would (public or
// [SerializeField] fields of serializable types; all the state of the engine's own components),
// and references to objects inside the copied hierarchy point at their copies.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
    internal static class Cloner
    {
        const BindingFlags Fields = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly;
        /// <summary>
        /// Nested serializable classes are copied only to a depth of 7 here, while Unity's
        /// serializer goes to a depth of 10 before it stops.
        /// </summary>
        const int MaxDepth = 7;

        internal static Object Clone(Object original, Transform parent)
        {
            if ((object)original == null || original.m_Destroyed)
                throw new ArgumentException("The Object you want to instantiate is null.");
            GameObject src = original as GameObject ?? (original as Component)?.gameObject;
            if (src == null)
            {
                Object asset = original.CloneShallow();
                asset.m_Name = original.m_Name + "(Clone)";
                return asset;
            }
            var map = new Dictionary<Object, Object>(ReferenceEqualityComparer.Instance);
            GameObject copy = CopyTree(src, map);
            foreach (var kv in map)
                if (kv.Key is Component c && !(c is Transform)) CopyFields(c, (Component)kv.Value, map);
            copy.m_Name = src.m_Name + "(Clone)";

            // Without a parent the copy takes the original's place in the world; under a parent it
            // keeps the original's local place.
            Transform t = copy.transform;
            if (parent == null)
            {
                t.localPosition = src.transform.position;
                t.localRotation = src.transform.rotation;
                copy.m_InScene = true;
                EngineLoop.Roots.Add(copy);
            }
            else
            {
                t.m_Parent = parent;
                parent.m_Children.Add(t);
            }
            EngineLoop.ActiveChanged(copy, false);
            return map[original];
        }

        static GameObject CopyTree(GameObject src, Dictionary<Object, Object> map)
        {
            var go = new GameObject(src.m_Name, false);
            go.m_ActiveSelf = src.m_ActiveSelf;
            go.tag = src.tag;
            go.layer = src.layer;
            map[src] = go;
            map[src.transform] = go.transform;
            go.transform.localPosition = src.transform.localPosition;
            go.transform.localRotation = src.transform.localRotation;
            go.transform.localScale = src.transform.localScale;
            foreach (Component c in src.m_Components)
            {
                if (c is Transform) continue;
                var dst = (Component)Activator.CreateInstance(c.GetType(), true);
                dst.m_GameObject = go;
                go.m_Components.Add(dst);
                map[c] = dst;
            }
            foreach (Transform child in src.transform.m_Children)
            {
                Transform ct = CopyTree(child.gameObject, map).transform;
                ct.m_Parent = go.transform;
                go.transform.m_Children.Add(ct);
            }
            return go;
        }

        static bool IsEngineType(Type t) { return t.Assembly == typeof(Object).Assembly; }

        // The engine's bookkeeping is not copied; the engine's own components keep all their state,
        // the game's and plug-ins' scripts their serialized fields.
        static void CopyFields(Component src, Component dst, Dictionary<Object, Object> map)
        {
            if (src is Behaviour b) ((Behaviour)dst).m_Enabled = b.m_Enabled;
            for (Type t = src.GetType(); t != typeof(MonoBehaviour) && t != typeof(Behaviour) && t != typeof(Component); t = t.BaseType)
                foreach (FieldInfo f in t.GetFields(Fields))
                {
                    if (f.IsLiteral || f.IsInitOnly) continue;
                    if (IsEngineType(t)) f.SetValue(dst, CopyValue(f.GetValue(src), map, 0, false));
                    else if (Serialization.IsSerialized(f)) f.SetValue(dst, CopyValue(f.GetValue(src), f.FieldType, map, 0));
                }
        }

        static object CopyValue(object v, Type type, Dictionary<Object, Object> map, int depth)
        {
            if (v == null) return Serialization.BlankValue(type, depth);
            return CopyValue(v, map, depth, true);
        }

        static object CopyValue(object v, Dictionary<Object, Object> map, int depth, bool serialized)
        {
            switch (v)
            {
                case null: return null;
                case Object o: return map.TryGetValue(o, out Object m) ? m : o;
                case string _: return v;
                case Array a when a.Rank == 1:
                    {
                        Array r = Array.CreateInstance(a.GetType().GetElementType(), a.Length);
                        for (int i = 0; i < a.Length; i++) r.SetValue(CopyValue(a.GetValue(i), map, depth, serialized), i);
                        return r;
                    }
                case IList l when v.GetType().IsGenericType && v.GetType().GetGenericTypeDefinition() == typeof(List<>):
                    {
                        var r = (IList)Activator.CreateInstance(v.GetType());
                        foreach (object e in l) r.Add(CopyValue(e, map, depth, serialized));
                        return r;
                    }
            }
            Type t = v.GetType();
            if (!serialized || t.IsValueType || depth >= MaxDepth || !Serialization.IsSerializableClass(t)) return v;
            object copy = Activator.CreateInstance(t, true);
            for (Type s = t; s != null && s != typeof(object); s = s.BaseType)
                foreach (FieldInfo f in s.GetFields(Fields))
                    if (!f.IsInitOnly && !f.IsLiteral && Serialization.IsSerialized(f))
                        f.SetValue(copy, f.GetValue(v) == null ? Serialization.BlankValue(f.FieldType, depth + 1) : CopyValue(f.GetValue(v), map, depth + 1, true));
            return copy;
        }
    }

    // Which fields Unity's serializer keeps, and the value it gives a serialized field left null.
    internal static class Serialization
    {
        internal static bool IsSerialized(FieldInfo f)
        {
            if (f.IsStatic || f.IsNotSerialized || f.IsInitOnly) return false;
            if (!f.IsPublic && !f.IsDefined(typeof(SerializeField), true)) return false;
            return IsSerializableType(f.FieldType);
        }

        static bool IsSerializableType(Type t)
        {
            // Arrays and lists may hold arrays or lists to any depth here, but Unity's serializer
            // does not keep a field whose array or list holds arrays or lists.
            if (t.IsArray) return t.GetArrayRank() == 1 && IsSerializableType(t.GetElementType());
            if (t.IsGenericType && t.GetGenericTypeDefinition() == typeof(List<>)) return IsSerializableType(t.GetGenericArguments()[0]);
            // Any struct counts as serializable here, but Unity keeps only its own structs and
            // structs marked Serializable.
            return t.IsPrimitive || t.IsEnum || t == typeof(string) || t.IsValueType
                || typeof(Object).IsAssignableFrom(t) || IsSerializableClass(t);
        }

        internal static bool IsSerializableClass(Type t)
        {
            return t.IsClass && t.IsSerializable && !t.IsAbstract && !t.IsGenericTypeDefinition
                && !typeof(Delegate).IsAssignableFrom(t) && t.Assembly != typeof(object).Assembly
                && !typeof(Object).IsAssignableFrom(t) && t.GetConstructor(Type.EmptyTypes) != null;
        }

        internal static object BlankValue(Type t, int depth)
        {
            if (t == typeof(string)) return "";
            if (t.IsArray) return Array.CreateInstance(t.GetElementType(), 0);
            if (t.IsGenericType && t.GetGenericTypeDefinition() == typeof(List<>)) return Activator.CreateInstance(t);
            if (depth < 7 && IsSerializableClass(t)) return Activator.CreateInstance(t);
            return null;
        }
    }
}
