// Stand-in for the Unity engine API: Renderer, SpriteRenderer and LineRenderer (nothing is drawn).
namespace UnityEngine
{
    public class Renderer : Component
    {
        [SerializeField] private bool m_Enabled = true;

        public bool enabled
        {
            get => m_Enabled;
            set => m_Enabled = value;
        }
    }

    public class SpriteRenderer : Renderer
    {
        [SerializeField] private Color m_Color = Color.white;

        public Color color
        {
            get => m_Color;
            set => m_Color = value;
        }
    }

    public class LineRenderer : Renderer
    {
        [SerializeField] private bool m_UseWorldSpace = true;
        /// <summary>
        /// Always two zero positions; Unity starts at (0,0,0) and (0,0,1), resizable through
        /// positionCount.
        /// </summary>
        [SerializeField] private Vector3[] m_Positions = new Vector3[2];

        public bool useWorldSpace
        {
            get => m_UseWorldSpace;
            set => m_UseWorldSpace = value;
        }

        public void SetPosition(int index, Vector3 position) => m_Positions[index] = position;

        public Vector3 GetPosition(int index) => m_Positions[index];
    }
}
