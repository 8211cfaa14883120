// Stand-in for the Unity engine API: Component, Behaviour and MonoBehaviour.
using System.Collections;

namespace UnityEngine
{
    public class Component : Object
    {
        internal GameObject m_gameObject;
        internal bool m_awoken;
        internal bool m_started;
        // OnEnable has been sent and OnDisable not yet: the component gets Update and the like.
        internal bool m_live;
        internal bool m_destroying;

        public GameObject gameObject => m_gameObject;

        public Transform transform => m_gameObject.transform;

        public string tag
        {
            get => m_gameObject.tag;
            set => m_gameObject.tag = value;
        }

        internal override string GetName() => m_gameObject.name;

        internal override void SetName(string value) => m_gameObject.name = value;

        internal virtual bool IsEnabled => true;

        public T GetComponent<T>() => m_gameObject.GetComponent<T>();

        public T[] GetComponents<T>() => m_gameObject.GetComponents<T>();

        public T GetComponentInChildren<T>(bool includeInactive = false) => m_gameObject.GetComponentInChildren<T>(includeInactive);

        public T[] GetComponentsInChildren<T>(bool includeInactive = false) => m_gameObject.GetComponentsInChildren<T>(includeInactive);

        public T GetComponentInParent<T>() => m_gameObject.GetComponentInParent<T>();

        public T[] GetComponentsInParent<T>(bool includeInactive = false) => m_gameObject.GetComponentsInParent<T>(includeInactive);
    }

    public class Behaviour : Component
    {
        [SerializeField] private bool m_Enabled = true;

        // Sends OnEnable or OnDisable when the object is active in the hierarchy.
        public bool enabled
        {
            get => m_Enabled;
            set
            {
                if (m_Enabled == value)
                {
                    return;
                }
                m_Enabled = value;
                EngineHost.Refresh(this);
            }
        }

        internal override bool IsEnabled => m_Enabled;
    }

    public class MonoBehaviour : Behaviour
    {
        // Runs the routine to its first yield at once; it ends when the object is deactivated or destroyed.
        public Coroutine StartCoroutine(IEnumerator routine)
        {
            if (!gameObject.activeInHierarchy)
            {
                Debug.LogError("Coroutine couldn't be started because the game object '" + name + "' is inactive!");
                return null;
            }
            var coroutine = new Coroutine(this, routine);
            EngineHost.s_coroutines.Add(coroutine);
            coroutine.Step();
            return coroutine;
        }

        public void StopAllCoroutines() => EngineHost.StopCoroutines(this);
    }
}
