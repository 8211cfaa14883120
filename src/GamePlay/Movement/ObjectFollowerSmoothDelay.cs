/*
 * Eases its subject toward the target each frame by covering a share of the remaining gap, so it
 * moves fast when far away and slows down on approach. The share is frame time times smoothness:
 * with smoothness 5 and a 0.02 second frame it covers 10 percent of the gap. Vector3.Lerp clamps
 * the share at 1, so very long frames snap straight to the target.
 */
using UnityEngine;

namespace GALDETRO.GamePlay.Movement {
    public class ObjectFollowerSmoothDelay : ObjectFollower {
        [SerializeField] private float smoothness = 5f;

        /// <summary>
        /// With no target assigned it disables itself and throws.
        /// </summary>
        private void Awake() {
            if (TargetTransform == null) {
                enabled = false;
                throw new GaldetroException();
            }
        }


        private void FollowPosition() {
            var myPosition = transform.position;

            var effectiveTargetPosition = GetEffectiveTargetPosition();

            transform.position = Vector3.Lerp(myPosition, effectiveTargetPosition, Time.deltaTime * smoothness);
        }

        private void Update() {
            FollowPosition();
        }

        
    }
}
