// Stand-in for the Unity engine API: the 2D colliders (axis-aligned boxes; EngineHost reports trigger enters).
namespace UnityEngine
{
    public class Collider2D : Behaviour
    {
        [SerializeField] private Vector2 m_Offset = Vector2.zero;

        public Vector2 offset
        {
            get => m_Offset;
            set => m_Offset = value;
        }
    }

    public class BoxCollider2D : Collider2D
    {
        [SerializeField] private Vector2 m_Size = Vector2.one;

        public Vector2 size
        {
            get => m_Size;
            set => m_Size = value;
        }

        // World rectangle: position plus offset, size, both times the lossy scale.
        internal bool Overlaps(BoxCollider2D other)
        {
            GetRect(out Vector2 center, out Vector2 half);
            other.GetRect(out Vector2 otherCenter, out Vector2 otherHalf);
            return System.Math.Abs(center.x - otherCenter.x) < half.x + otherHalf.x
                && System.Math.Abs(center.y - otherCenter.y) < half.y + otherHalf.y;
        }

        private void GetRect(out Vector2 center, out Vector2 half)
        {
            Vector2 scale = transform.lossyScale;
            center = (Vector2)transform.position + Vector2.Scale(offset, scale);
            half = new Vector2(System.Math.Abs(m_Size.x * scale.x), System.Math.Abs(m_Size.y * scale.y)) / 2f;
        }
    }
}
