/*
 * Makes an object fall under constant gravity and bounce off a ground transform's height, losing a
 * little speed at each bounce. Velocity is reset to zero whenever the component is enabled.
 */
using UnityEngine;

namespace GALDETRO.GamePlay.Movement
{
    public class VerticalBouncing : MonoBehaviour
    {
        /// <summary>
        /// Taken off after each bounce so the upward speed shrinks and the bounces settle.
        /// </summary>
        private const float burnedOutVelocity = 0.1f;

        [SerializeField]
        private float gravity = -10f;
        [SerializeField]
        private Transform ground;

        private float currentVelocity;

        public float Gravity
        {
            get
            {
                return gravity;
            }

            set
            {
                gravity = value;
            }
        }

        public void OnEnable()
        {
            currentVelocity = 0;
        }

        void Update()
        {
            // Velocity is updated before position within the frame.
            currentVelocity += Time.deltaTime * Gravity;
            Vector3 currentPosition = this.transform.position;
            currentPosition.y += currentVelocity * Time.deltaTime;

            // Landing snaps the object to ground height and reverses its speed, so a hit at -5
            // leaves at 4.9 upward. Update needs ground assigned.
            if (currentPosition.y <= ground.position.y)
            {
              
                currentPosition.y = ground.position.y;
                currentVelocity *= -1;
                currentVelocity -= burnedOutVelocity;

            }

            this.transform.position = currentPosition;
        }

    }
}
