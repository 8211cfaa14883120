/*
 * Shrinks the road line's safe distance when the player hits a semi-deadly obstacle, holds it
 * there for a while, then grows it back to normal. A state machine drives this: Burn moves the
 * distance toward a target at burningSpeed, and StayAtBurningLevel waits a fixed time in a
 * coroutine. Restore then moves the distance back at restoreSpeed until it reaches normalDistance.
 * A hit while the state is anything other than Normal uses the deeper second level.
 */
using GALDETRO.GamePlay.RoadLine;
using System.Collections;
using UnityEngine;

namespace GALDETRO.GamePlay.GameLogicHelper {
    [RequireComponent(typeof(RoadLineController))]
    public class RoadLineBurner : MonoBehaviour {

        private enum State {
            Normal,
            Burn,
            StayAtBurningLevel,
            Restore
        }


        private State CurrentState { get; set; }

        [SerializeField]
        private float normalDistance = 7;
        [SerializeField]
        private float burningLevel1 = 2;
        [SerializeField]
        private float burningLevel2 = -1.5f;

        [SerializeField]
        private float burningSpeed = 5;
        [SerializeField]
        private float restoreSpeed = 2;
        [SerializeField]
        private float stayAtBuringLevelTime = 3;

        private float targetDistance;
        private RoadLineController roadLineController;


        void Awake() {
            CacheComponents();
            // Starts the line at its normal distance, so the burn and restore thresholds are
            // measured from a known value.
            roadLineController.SafeDistance = normalDistance;
            CurrentState = State.Normal;
        }

        private void CacheComponents() {
            roadLineController = GetComponent<RoadLineController>();
        }



        public void OnPlayerHitSemiDeadlyObstacle() {
            // Example with the defaults: a first hit targets 2, and a hit during burn, hold or
            // restore targets -1.5.
            if (CurrentState == State.Normal) {
                targetDistance = burningLevel1;
            } else {
                targetDistance = burningLevel2;
            }

            CurrentState = State.Burn;
        }

        void Update() {
            switch (CurrentState) {
                case State.Normal:
                    break;
                case State.Burn:
                    ReachToTarget();
                    // The coroutine sets StayAtBurningLevel before its first yield, so Update
                    // leaves Burn in the same frame and starts the coroutine only once.
                    if (roadLineController.SafeDistance <= targetDistance) {
                        StartCoroutine(StayAtBurningLevel());
                    }
                    break;
                case State.StayAtBurningLevel:
                    break;
                case State.Restore:
                    Restore();
                    // At the default 2 per second, growing from 2 back to 7 takes 2.5 seconds.
                    if (roadLineController.SafeDistance >= normalDistance) {
                        CurrentState = State.Normal;
                    }
                    break;
                default:
                    break;
            }
        }

        void ReachToTarget() {
            // MoveTowards never overshoots, so the distance lands exactly on the target and the
            // Burn check becomes true; at 5 per second, going from 7 to 2 takes one second.
            roadLineController.SafeDistance = Mathf.MoveTowards(roadLineController.SafeDistance, targetDistance, burningSpeed * Time.deltaTime);
        }

        void Restore() {
            roadLineController.SafeDistance = Mathf.MoveTowards(roadLineController.SafeDistance, normalDistance, restoreSpeed * Time.deltaTime);
        }

        void SwitchToBurn(float targetDistance) {
            CurrentState = State.Burn;
            this.targetDistance = targetDistance;
        }

        IEnumerator StayAtBurningLevel() {
            CurrentState = State.StayAtBurningLevel;
            // The wait uses scaled time, so the hold does not count down while the time scale is
            // 0.
            yield return new WaitForSeconds(stayAtBuringLevelTime);
            CurrentState = State.Restore;
            yield return null;
        }
    }
}
