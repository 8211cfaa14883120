// Stand-in for the Unity engine API: ScriptableObject.
using System;

namespace UnityEngine
{
    public class ScriptableObject : Object
    {
        public static T CreateInstance<T>() where T : ScriptableObject => (T)CreateInstance(typeof(T));

        // Null serialized fields of [Serializable] class, array and List types get empty values; then Awake and OnEnable.
        public static ScriptableObject CreateInstance(Type type)
        {
            var instance = (ScriptableObject)Serializer.New(type);
            Serializer.FillDefaults(instance, 0);
            EngineHost.Send(instance, "Awake");
            EngineHost.Send(instance, "OnEnable");
            return instance;
        }
    }
}
