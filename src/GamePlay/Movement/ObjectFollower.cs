/*
 * Base for components that move a subject transform toward a target transform plus a fixed offset,
 * on selected axes only. Subclasses call GetEffectiveTargetPosition each frame and choose how to
 * approach it, and IsAtTarget tests arrival. The offset can be set by hand, or taken from the
 * current gap between subject and target, optionally when the component is enabled. The subject is
 * a chosen transform when one is assigned and the component's own transform otherwise.
 */
using UnityEngine;

namespace GALDETRO.GamePlay.Movement {
    public abstract class ObjectFollower : MonoBehaviour {
        [SerializeField] [Header("Subject")] private Transform subjectTransform;

        [SerializeField] [Header("Target")] private Transform targetTransform;

        [SerializeField] private bool calculatePositionCorrectionAtEnable;

        [SerializeField] [Space] private float speed;

        [SerializeField] [Header("Position Axes")] private bool followPositonX = true;
        [SerializeField] private bool followPositonY = true;
        [SerializeField] private bool followPositonZ = true;

        [SerializeField] [Header("Position Correction")]
        private Vector3 positionCorrection = Vector3.zero;


        /// <summary>
        /// Hides Component.transform, so inside this class and its subclasses transform means the
        /// subject, which may be a different object from the one holding this component.
        /// </summary>
        public Transform transform {
            get {
                if (subjectTransform != null) {
                    return subjectTransform;
                }

                return gameObject.transform;
            }
            set => subjectTransform = value;
        }

        public float Speed {
            get => speed;
            set => speed = value;
        }

        public Vector3 PositionCorrection {
            get => positionCorrection;
            set => positionCorrection = value;
        }

        public Transform TargetTransform {
            get => targetTransform;
            set => targetTransform = value;
        }

        public bool FollowPositonX {
            get => followPositonX;
            set => followPositonX = value;
        }

        public bool FollowPositonY {
            get => followPositonY;
            set => followPositonY = value;
        }

        public bool FollowPositonZ {
            get => followPositonZ;
            set => followPositonZ = value;
        }

        /// <summary>
        /// Axes not followed are copied from the target, so they never block arrival. With only x
        /// followed, subject x 4.995 and target x 5, the result is true within the default 0.01.
        /// </summary>
        public bool IsAtTarget(float toleration = 0.01f) {
            var myPosition = transform.position;
            var targetPosition = TargetTransform.position + PositionCorrection;
            if (!FollowPositonX) {
                myPosition.x = targetPosition.x;
            }

            if (!FollowPositonY) {
                myPosition.y = targetPosition.y;
            }

            if (!FollowPositonZ) {
                myPosition.z = targetPosition.z;
            }

            return MovementHelper.EqualVectors(myPosition, targetPosition, toleration);
        }

        /// <summary>
        /// Axes not followed take the subject's own value, so moving toward this point leaves those
        /// axes unchanged.
        /// </summary>
        protected Vector3 GetEffectiveTargetPosition() {
            var effectiveTargetPosition = TargetTransform.position + positionCorrection;
            var myPosition = transform.position;

            if (!FollowPositonX) {
                effectiveTargetPosition.x = myPosition.x;
            }

            if (!FollowPositonY) {
                effectiveTargetPosition.y = myPosition.y;
            }

            if (!FollowPositonZ) {
                effectiveTargetPosition.z = myPosition.z;
            }

            return effectiveTargetPosition;
        }

        /// <summary>
        /// The subject position minus the target position; storing it as the correction makes
        /// following keep the current gap.
        /// </summary>
        public Vector3 CalculateCurrentPositionCorrection() {
            return transform.position - targetTransform.position;
        }

        public void SetPositionCorrectionX(float x) {
            positionCorrection.x = x;
        }

        /// <summary>
        /// Throws when no target is assigned, since the offset cannot be worked out.
        /// </summary>
        protected void CalculatePositionCorrection() {
            if (targetTransform == null) {
                throw new System.Exception("Not specify TargetTransform yet");
            }

            positionCorrection = CalculateCurrentPositionCorrection();
        }
        
        /// <summary>
        /// Protected, so subclasses such as the curvy path follower can call it from their own
        /// OnEnable.
        /// </summary>
        protected void OnEnable() {
            if (calculatePositionCorrectionAtEnable) {
                CalculatePositionCorrection();
            }
        }
    }
}
