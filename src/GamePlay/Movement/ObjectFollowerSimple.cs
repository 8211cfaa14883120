/*
 * Puts its subject at the target position plus offset on the followed axes every frame, with no
 * delay. CorrectNow does the same snap at once for callers that cannot wait for the next Update.
 */
using UnityEngine;

namespace GALDETRO.GamePlay.Movement {
    public class ObjectFollowerSimple : ObjectFollower {
        /// <summary>
        /// Without a target the component disables itself and throws, so Update never runs with a
        /// null target.
        /// </summary>
        private void Awake() {
            if (TargetTransform == null) {
                enabled = false;
                throw new GaldetroException();
            }
        }

        private void Update() {
            CorrectNow();
        }

        public void CorrectNow() {
            transform.position = GetEffectiveTargetPosition();
        }
    }
}
