// Stand-in for the Unity engine API: Camera, orthographic projection only.
namespace UnityEngine
{
    public class Camera : Behaviour
    {
        [SerializeField] private float m_OrthographicSize = 5f;

        public float orthographicSize
        {
            get => m_OrthographicSize;
            set => m_OrthographicSize = value;
        }

        // Pixels to world units; z is the distance in front of the camera.
        public Vector3 ScreenToWorldPoint(Vector3 position)
        {
            float aspect = (float)Screen.width / Screen.height;
            var origin = transform.position;
            return new Vector3(
                origin.x + (position.x / Screen.width - 0.5f) * 2f * orthographicSize * aspect,
                origin.y + (position.y / Screen.height - 0.5f) * 2f * orthographicSize,
                origin.z + position.z);
        }
    }
}
