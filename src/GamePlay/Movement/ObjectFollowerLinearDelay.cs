/*
 * Moves its subject toward the target at a constant Speed in units per second and never
 * overshoots, so it trails behind a target that moves faster. It disables itself and throws on
 * Awake when no target is assigned.
 */
using UnityEngine;

namespace GALDETRO.GamePlay.Movement {
    public class ObjectFollowerLinearDelay : ObjectFollower {
        private void Awake() {
            if (TargetTransform == null) {
                enabled = false;
                throw new GaldetroException();
            }
        }

        private void FollowPosition() {
            var myPosition = transform.position;

            var effectiveTargetPosition = GetEffectiveTargetPosition();

            transform.position = Vector3.MoveTowards(myPosition, effectiveTargetPosition, Speed * Time.deltaTime);
        }

        private void Update() {
            FollowPosition();
        }
    }
}
