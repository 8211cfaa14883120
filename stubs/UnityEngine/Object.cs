// Stand-in for the Unity engine API: Object, the base of everything the engine owns.
using UnityEngine.SceneManagement;

namespace UnityEngine
{
    public class Object
    {
        private static int s_lastId;

        internal readonly int m_id = ++s_lastId;
        internal bool m_destroyed;
        private string m_name = "";

        public string name
        {
            get => GetName();
            set => SetName(value);
        }

        internal virtual string GetName() => m_name;

        internal virtual void SetName(string value) => m_name = value;

        // A destroyed object compares equal to null, as in Unity.
        private static bool IsNull(Object o) => (object)o == null || o.m_destroyed;

        public static bool operator ==(Object a, Object b)
        {
            bool aNull = IsNull(a), bNull = IsNull(b);
            if (aNull || bNull)
            {
                return aNull && bNull;
            }
            return ReferenceEquals(a, b);
        }

        public static bool operator !=(Object a, Object b) => !(a == b);

        public static implicit operator bool(Object o) => !IsNull(o);

        public override bool Equals(object other) => other == null ? m_destroyed : ReferenceEquals(this, other);

        public override int GetHashCode() => m_id;

        public override string ToString() => m_destroyed ? "null" : name + " (" + GetType().FullName + ")";

        // Takes effect at the end of the frame.
        public static void Destroy(Object obj) => EngineHost.ScheduleDestroy(obj);

        public static void DestroyImmediate(Object obj) => EngineHost.DestroyNow(obj);

        public static void DontDestroyOnLoad(Object target)
        {
            GameObject gameObject = target as GameObject ?? ((Component)target).gameObject;
            // As in Unity, only root objects can be kept.
            if (gameObject.transform.parent == null)
            {
                gameObject.m_scene = SceneManager.s_dontDestroyOnLoad;
            }
            else
            {
                Debug.LogWarning("DontDestroyOnLoad only works for root GameObjects or components on root GameObjects.");
            }
        }

        public static T Instantiate<T>(T original) where T : Object => (T)Serializer.Instantiate(original);
    }
}
