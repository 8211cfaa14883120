// Stand-in for the Unity engine API: what Unity's serializer does for Instantiate and new components.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;
using System.Runtime.CompilerServices;

namespace UnityEngine
{
    internal static class Serializer
    {
        private const int MaxDepth = 10;
        private static readonly Dictionary<Type, FieldInfo[]> s_fields = new Dictionary<Type, FieldInfo[]>();

        internal static object New(Type type) =>
            type.GetConstructor(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, Type.EmptyTypes, null) != null
                ? Activator.CreateInstance(type, true)
                : RuntimeHelpers.GetUninitializedObject(type);

        // A copy of a GameObject's hierarchy (from the object or one of its components), or of an asset.
        internal static Object Instantiate(Object original)
        {
            var map = new Dictionary<Object, Object>();
            GameObject source = original as GameObject ?? (original as Component)?.gameObject;
            if (source is null)
            {
                Object asset = (Object)New(original.GetType());
                map[original] = asset;
                CopyFields(original, asset, map, 0);
                asset.name = original.name + "(Clone)";
                if (asset is ScriptableObject)
                {
                    EngineHost.Send(asset, "Awake");
                    EngineHost.Send(asset, "OnEnable");
                }
                return asset;
            }
            GameObject copy = CopyTree(source, null, map);
            copy.name = source.name + "(Clone)";
            copy.transform.localPosition = source.transform.position;
            copy.transform.localRotation = source.transform.rotation;
            foreach (KeyValuePair<Object, Object> pair in map)
            {
                if (pair.Key is Component && !(pair.Key is Transform))
                {
                    CopyFields(pair.Key, pair.Value, map, 0);
                }
            }
            EngineHost.Refresh(copy);
            return map[original];
        }

        // The objects and components, not yet awake; fields are copied once all exist.
        private static GameObject CopyTree(GameObject source, Transform parent, Dictionary<Object, Object> map)
        {
            var copy = new GameObject(source.name) { tag = source.tag, m_activeSelf = source.activeSelf };
            map[source] = copy;
            map[source.transform] = copy.transform;
            if (parent != null)
            {
                copy.transform.SetParent(parent, false);
            }
            copy.transform.localPosition = source.transform.localPosition;
            copy.transform.localRotation = source.transform.localRotation;
            copy.transform.localScale = source.transform.localScale;
            foreach (Component component in source.m_components)
            {
                if (!(component is Transform))
                {
                    var copied = (Component)New(component.GetType());
                    EngineHost.Attach(copy, copied);
                    map[component] = copied;
                }
            }
            foreach (Transform child in source.transform.m_children)
            {
                CopyTree(child.gameObject, copy.transform, map);
            }
            return copy;
        }

        // Serialized fields: public or [SerializeField], not static, readonly or [NonSerialized], of a type Unity saves.
        private static FieldInfo[] SerializedFields(Type type)
        {
            if (!s_fields.TryGetValue(type, out FieldInfo[] fields))
            {
                var list = new List<FieldInfo>();
                for (Type t = type; t != null && t != typeof(object); t = t.BaseType)
                {
                    foreach (FieldInfo field in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                    {
                        if (!field.IsInitOnly && !field.IsDefined(typeof(NonSerializedAttribute), false)
                            && (field.IsPublic || field.IsDefined(typeof(SerializeField), false))
                            && IsSerializable(field.FieldType))
                        {
                            list.Add(field);
                        }
                    }
                }
                fields = list.ToArray();
                s_fields[type] = fields;
            }
            return fields;
        }

        /// <summary>
        /// Counts every struct and every delegate type as saved, and allows nested containers such
        /// as List&lt;int[]&gt;; Unity's serializer needs [Serializable] on user structs and skips
        /// delegates and nested containers.
        /// </summary>
        private static bool IsSerializable(Type type) =>
            type.IsValueType || type == typeof(string) || typeof(Object).IsAssignableFrom(type)
            || typeof(Delegate).IsAssignableFrom(type) || IsContainer(type) && IsSerializable(ElementType(type))
            || IsSerializableClass(type);

        // A user class marked [Serializable] (not the framework's own collections and the like).
        private static bool IsSerializableClass(Type type) =>
            type.IsClass && !type.IsAbstract && type.IsDefined(typeof(SerializableAttribute), false)
            && type != typeof(string) && !type.IsArray && !typeof(Object).IsAssignableFrom(type)
            && !typeof(Delegate).IsAssignableFrom(type)
            && (type.Namespace == null || !type.Namespace.StartsWith("System", StringComparison.Ordinal));

        private static bool IsContainer(Type type) =>
            type.IsArray && type.GetArrayRank() == 1 || type.IsGenericType && type.GetGenericTypeDefinition() == typeof(List<>);

        private static Type ElementType(Type type) => type.IsArray ? type.GetElementType() : type.GetGenericArguments()[0];

        private static void CopyFields(object source, object target, Dictionary<Object, Object> map, int depth)
        {
            foreach (FieldInfo field in SerializedFields(source.GetType()))
            {
                object value = Copy(field.GetValue(source), map, depth);
                field.SetValue(target, value ?? NewDefault(field.FieldType, depth));
            }
        }

        private static object Copy(object value, Dictionary<Object, Object> map, int depth)
        {
            switch (value)
            {
                case null:
                    return null;
                case Object reference:
                    // A reference into the copied hierarchy points to its copy; one outside stays.
                    return map.TryGetValue(reference, out Object copied) ? copied : reference;
                case Delegate callback:
                    return CopyDelegate(callback, map);
                case string _:
                    return value;
            }
            Type type = value.GetType();
            // A struct comes back as the same boxed value, so class instances held in its fields
            // stay shared with the source; Unity copies a serialized struct's fields one by one.
            if (type.IsValueType)
            {
                return value;
            }
            if (type.IsArray)
            {
                var source = (Array)value;
                Array array = Array.CreateInstance(type.GetElementType(), source.Length);
                for (int i = 0; i < source.Length; i++)
                {
                    array.SetValue(Copy(source.GetValue(i), map, depth), i);
                }
                return array;
            }
            if (IsContainer(type))
            {
                var list = (IList)Activator.CreateInstance(type);
                foreach (object item in (IList)value)
                {
                    list.Add(Copy(item, map, depth));
                }
                return list;
            }
            if (depth >= MaxDepth)
            {
                return null;
            }
            // Built from the value's runtime type, so a derived instance stays derived; Unity's
            // serializer, without [SerializeReference], keeps only the field's declared type.
            object copy = New(type);
            CopyFields(value, copy, map, depth + 1);
            return copy;
        }

        // Each call whose target is in the copied hierarchy now calls the copy.
        private static Delegate CopyDelegate(Delegate callback, Dictionary<Object, Object> map)
        {
            Delegate result = null;
            foreach (Delegate call in callback.GetInvocationList())
            {
                Delegate copied = call.Target is Object target && map.TryGetValue(target, out Object mapped)
                    ? Delegate.CreateDelegate(call.GetType(), mapped, call.Method)
                    : call;
                result = Delegate.Combine(result, copied);
            }
            return result;
        }

        // Fields of a [Serializable] class, array or List type that are null get a new empty value.
        internal static void FillDefaults(object target, int depth)
        {
            foreach (FieldInfo field in SerializedFields(target.GetType()))
            {
                object value = field.GetValue(target);
                if (value == null)
                {
                    field.SetValue(target, NewDefault(field.FieldType, depth));
                }
                else if (IsSerializableClass(value.GetType()) && depth < MaxDepth)
                {
                    FillDefaults(value, depth + 1);
                }
            }
        }

        private static object NewDefault(Type type, int depth)
        {
            if (type.IsArray)
            {
                return Array.CreateInstance(type.GetElementType(), 0);
            }
            if (IsContainer(type))
            {
                return Activator.CreateInstance(type);
            }
            if (IsSerializableClass(type) && depth < MaxDepth)
            {
                object value = New(type);
                FillDefaults(value, depth + 1);
                return value;
            }
            return null;
        }
    }
}
