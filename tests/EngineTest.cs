using System;
using System.IO;
using System.Reflection;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace GALDETRO.Tests
{
    /// <summary>
    /// Base of the tests: plays the host's part. Each test starts from an empty engine, its own
    /// PlayerPrefs folder and timeScale 1; objects are built the way a scene holds them (inactive
    /// while their serialized fields are set, then activated) and frames are ticked.
    /// </summary>
    public abstract class EngineTest : IDisposable
    {
        protected readonly string DataFolder;

        protected EngineTest()
        {
            EngineHost.Reset();
            DataFolder = Path.Combine(Path.GetTempPath(), "galdetro-tests", Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(DataFolder);
            Application.SetPersistentDataPath(DataFolder);
        }

        public virtual void Dispose()
        {
            EngineHost.Reset();
        }

        /// <summary>An inactive object, as a scene object is before the scene wakes it.</summary>
        protected static GameObject Inactive(string name, Transform parent = null)
        {
            var gameObject = new GameObject(name);
            gameObject.SetActive(false);
            if (parent != null)
            {
                gameObject.transform.SetParent(parent, false);
            }
            return gameObject;
        }

        /// <summary>
        /// The owner's component of that type (added when it has none), with the fields given as
        /// name and value pairs set.
        /// </summary>
        protected static T Add<T>(GameObject owner, params object[] fields) where T : Component
        {
            T component = owner.GetComponent<T>() ?? owner.AddComponent<T>();
            for (int i = 0; i < fields.Length; i += 2)
            {
                Set(component, (string)fields[i], fields[i + 1]);
            }
            return component;
        }

        /// <summary>Sets a field by name, private or inherited, as the inspector would.</summary>
        protected static T Set<T>(T target, string field, object value)
        {
            FindField(target.GetType(), field).SetValue(target, value);
            return target;
        }

        protected static object Get(object target, string field)
        {
            return FindField(target.GetType(), field).GetValue(target);
        }

        /// <summary>Calls a method by name, private or inherited (context menus, editor messages).</summary>
        protected static object Call(object target, string method, params object[] args)
        {
            for (Type type = target.GetType(); type != null; type = type.BaseType)
            {
                foreach (MethodInfo info in type.GetMethods(BindingFlags.Instance | BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                {
                    if (info.Name == method && info.GetParameters().Length == args.Length)
                    {
                        return info.Invoke(target, args);
                    }
                }
            }
            throw new MissingMethodException(target.GetType().Name, method);
        }

        protected static void Frames(int count, float seconds = 0.02f)
        {
            for (int i = 0; i < count; i++)
            {
                EngineHost.Tick(seconds);
            }
        }

        private static FieldInfo FindField(Type type, string field)
        {
            for (; type != null; type = type.BaseType)
            {
                FieldInfo info = type.GetField(field, BindingFlags.Instance | BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly);
                if (info != null)
                {
                    return info;
                }
            }
            throw new MissingFieldException(field);
        }
    }
}
