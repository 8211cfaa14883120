/*
 * Moves a subject toward its target along a curved path and stops once it arrives. A drift vector,
 * chosen once per enable at a random angle and fixed magnitude, is added each frame before a
 * straight step of Speed toward the target. This bends the path, and the straight step wins out as
 * the target gets near. On arrival a UnityEvent fires and the component disables itself, so
 * enabling it again starts a new run with a new drift.
 */
using UnityEngine;
using UnityEngine.Events;

namespace GALDETRO.GamePlay.Movement {
    public class ObjectFollowerCurvyPath : ObjectFollower {
        [SerializeField] [Header("Curvy path")] private float angleMin = 10f;
        [SerializeField] private float angleMax = 10f;
        [SerializeField] private float magnitude = 15f;

        [SerializeField] [Header("Events")] private UnityEvent reachedTargetEvent = new UnityEvent();

        private Vector3 disturbVector;

        /// <summary>
        /// Hides the base OnEnable and calls it first, so any offset setup runs before the drift
        /// vector is drawn.
        /// </summary>
        public void OnEnable() {
            base.OnEnable();

            disturbVector = GetDisturbVector();
        }

        private void Update() {
            var myPosition = transform.position;
            var effectiveTargetPosition = GetEffectiveTargetPosition();

            // Drift is added before the straight step, so the step can pull the subject back from
            // it in the same frame.
            myPosition += disturbVector * Time.deltaTime;
            myPosition = Vector3.MoveTowards(myPosition, effectiveTargetPosition, Speed * Time.deltaTime);
            transform.position = myPosition;

            // The arrival check uses the default tolerance of 0.01 on the followed axes only.
            if (IsAtTarget()) {
                FinishFollowing();
            }
        }

        private void FinishFollowing() {
            reachedTargetEvent.Invoke();
            enabled = false;
        }

        private Vector3 GetDisturbVector() {
            // The angle is in degrees between angleMin and angleMax. With both at 10 and magnitude
            // 15 the drift is about (14.77, 2.60, 0) units per second.
            var randomAngleInRadians = Random.Range(angleMin, angleMax) * Mathf.Deg2Rad;


            var vector = new Vector3(magnitude * Mathf.Cos(randomAngleInRadians),
                magnitude * Mathf.Sin(randomAngleInRadians), 0);

            // Axes that are not followed get no drift, so the subject does not wander along them.
            if (!FollowPositonX) {
                vector.x = 0f;
            }

            if (!FollowPositonY) {
                vector.y = 0f;
            }

            if (!FollowPositonZ) {
                vector.z = 0f;
            }

            return vector;
        }
    }
}
