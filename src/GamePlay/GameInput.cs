/*
 * Turns taps into UnityEvents for down, up and powerup, each of which can be switched off on its
 * own. A shared flag lets only the first accepted tap of a frame fire: whichever trigger runs
 * first sets it, and LateUpdate clears it, so a second tap in the same frame is dropped whatever
 * its kind. A switched-off kind returns before touching the flag, so it never blocks the others.
 * The latest instance to wake is exposed as Current and clears itself on destroy.
 */
using UnityEngine;
using UnityEngine.Events;

namespace GALDETRO.GamePlay {
    [DisallowMultipleComponent]
    public class GameInput : MonoBehaviour {

        /// <summary>
        /// True once a tap event has fired in the current frame.
        /// </summary>
        private bool triggeredFlag;
        private static GameInput current = null;

        [Header("Input events")]
        [SerializeField]
        private UnityEvent tapDownEvent = new UnityEvent();

        [SerializeField]
        private UnityEvent tapUpEvent = new UnityEvent();

        [SerializeField]
        private UnityEvent tapPowerUp = new UnityEvent();


        [Header("Activation")]
        [SerializeField]
        private bool activeTapDown = true;
        [SerializeField]
        private bool activeTapUp = true;
        [SerializeField]
        private bool activeTapPowerup = true;




        public static GameInput Current {
            get {
                return current;
            }
            private set {
                current = value;
            }
        }

        public bool TriggeredFlag {
            get {
                return triggeredFlag;
            }
            private set {
                triggeredFlag = value;
            }
        }

        /// <summary>
        /// Overwritten together with the other two switches by ControlActivation.Apply.
        /// </summary>
        public bool ActiveTapDown {
            get {
                return activeTapDown;
            }
            set {
                activeTapDown = value;
            }
        }

        public bool ActiveTapUp {
            get {
                return activeTapUp;
            }
            set {
                activeTapUp = value;
            }
        }

        public bool ActiveTapPowerup {
            get {
                return activeTapPowerup;
            }
            set {
                activeTapPowerup = value;
            }
        }



        public void TriggerTapDownEvent() {
            if (!ActiveTapDown) {
                return;
            }

            // Example: if down and then powerup arrive in one frame, down fires and sets the flag,
            // and powerup is ignored until LateUpdate clears it.
            if (TriggeredFlag == false) {
                TriggeredFlag = true;
                tapDownEvent.Invoke();
            }
        }

        public void TriggerTapUpEvent() {
            if (!ActiveTapUp) {
                return;
            }

            if (TriggeredFlag == false) {
                TriggeredFlag = true;
                tapUpEvent.Invoke();
            }
        }

        public void TriggerTapPowerupEvent() {
            if (!ActiveTapPowerup) {
                return;
            }

            if (TriggeredFlag == false) {
                TriggeredFlag = true;
                tapPowerUp.Invoke();
            }
        }









        private void Awake() {
            Current = this;
        }

        public void OnDestroy() {
            if (Current == this) {
                Current = null;
            }
        }

        public void LateUpdate() {
            // Clearing here, after the frame's updates, lets the next frame accept a new tap.
            TriggeredFlag = false;
        }

    }

}
