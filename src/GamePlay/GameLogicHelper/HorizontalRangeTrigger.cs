/*
 * Fires an event once, when the horizontal gap between this object and a target shrinks to the
 * trigger distance or less; height and depth are ignored.
 */
using UnityEngine;
using UnityEngine.Events;

namespace GALDETRO.GamePlay.GameLogicHelper {
    public class HorizontalRangeTrigger : MonoBehaviour {
        [Header("Parameters")]
        [SerializeField]
        private Transform targetTransform;
        [SerializeField]
        private float triggerDistance = 2f;


        public float TriggerDistance {
            get {
                return triggerDistance;
            }
            set {
                triggerDistance = value;
            }
        }

        [Header("Events")]
        [SerializeField]
        private UnityEvent objectInRangeEvent = new UnityEvent();


        private void Update() {
            // Example: at x 10 with the target at 8.5 and a distance of 2, the gap is 1.5, so the
            // event fires.
            float distance = Mathf.Abs(transform.position.x - targetTransform.position.x);
            if (distance <= TriggerDistance) {
                objectInRangeEvent.Invoke();
                // Disabling stops further Update calls, so the event fires once; enabling the
                // component arms it again.
                enabled = false;
            }
        }



        public void OnDrawGizmos() {
            // Keeps the value non-negative, since an absolute gap can never be at or below a
            // negative distance.
            TriggerDistance = Mathf.Abs(TriggerDistance);
        }

        public void OnDrawGizmosSelected() {
            Gizmos.color = Color.blue;
            // The box spans the trigger distance on both sides of this object along x.
            Gizmos.DrawWireCube(transform.position, new Vector3(TriggerDistance * 2, 1.0f, 0.01f));
        }
    }
}
