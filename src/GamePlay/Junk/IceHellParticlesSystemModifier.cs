/*
 * Gives a particle system a start speed of fixed size whose sign follows the object's world
 * vertical scale, so a road element that is flipped upside down emits in the mirrored direction.
 * The speed is set again on enable, when selected in the editor, on component reset and when the
 * road element optimizer runs.
 */
using GALDETRO.DevTool.LevelDesign.RoadSegmentManipulation.Optimazation;
using UnityEngine;

namespace GALDETRO.GamePlay.Junk {
    [RequireComponent(typeof(ParticleSystem))]
    public class IceHellParticlesSystemModifier : MonoBehaviour, IRoadElementOptimizer {
        [HideInNormalInspector] [SerializeField]
        private ParticleSystem particleSystem;

        [SerializeField] private float absoluteSpeed = 8f;

        public void OnEnable() {
            if (particleSystem == null) {
                particleSystem = GetComponent<ParticleSystem>();
            }

            CorrectStartSpeed();
        }

        /// <summary>
        /// Mathf.Sign returns 1 for zero or positive values. With absoluteSpeed 8 and lossyScale.y
        /// -1 the start speed becomes -8; with scale 2 it is 8, because only the sign of the scale
        /// is used.
        /// </summary>
        private void CorrectStartSpeed() {
            if (particleSystem == null) {
                particleSystem = GetComponent<ParticleSystem>();
            }

            var currentSpeedSign = Mathf.Sign(transform.lossyScale.y);
            particleSystem.startSpeed = Mathf.Abs(absoluteSpeed) * currentSpeedSign;
        }

        public void OnDrawGizmosSelected() {
            CorrectStartSpeed();
        }

        private void Reset() {
            CorrectStartSpeed();
        }


        /// <summary>
        /// Part of the road element optimizer interface: it bakes the corrected speed into the
        /// element and logs that it ran.
        /// </summary>
        public void Optimize() {
            CorrectStartSpeed();
            Debug.Log("Optimized IceHellParticlesSystemModifier");
        }
    }
}
