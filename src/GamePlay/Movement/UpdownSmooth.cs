using UnityEngine;

namespace GALDETRO.GamePlay.Movement
{
    /// <summary>
    /// move up and down smoothly at a constant frequency
    /// </summary>
    public class UpdownSmooth : MonoBehaviour
    {
        [SerializeField]
        private float amplitude = 0.5f;

        [SerializeField]
        private float frequency;

        /// <summary>
        /// Current angle of this sine function.
        /// </summary>
        private float currentAngle;

        /// <summary>
        /// Angular speed. In radians per second.
        /// </summary>
        private float angularSpeed;

        // Use this for initialization
        void Start()
        {
            // Frequency is in cycles per second; 0 leaves the object still at full amplitude.
            angularSpeed = frequency * Mathf.PI * 2;

            UpdatePosition();
        }

        // Update is called once per frame
        void FixedUpdate()
        {
            // Wrapped into 0 to 2π so the angle stays small over long play.
            currentAngle = Mathf.Repeat(currentAngle + angularSpeed * Time.deltaTime, Mathf.PI*2);
            UpdatePosition();
        }

        private void UpdatePosition()
        {
            Vector3 currentLocalPosition = this.transform.localPosition;

            // Offset around local y zero, overwriting any other y motion.
            currentLocalPosition.y = Mathf.Cos(currentAngle) * amplitude;

            this.transform.localPosition = currentLocalPosition;
        }
    }
}
