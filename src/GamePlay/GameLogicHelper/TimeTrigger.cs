/*
 * Counts down a set time and then fires an event once. The countdown starts on load when
 * countingDownFlag is set in the inspector, or when StartCountingDown is called.
 */
using UnityEngine;
using UnityEngine.Events;

namespace GALDETRO.GamePlay.GameLogicHelper {
    [DisallowMultipleComponent]
    public class TimeTrigger : MonoBehaviour {

        [SerializeField]
        private bool countingDownFlag;
        [SerializeField]
        [Header("Parameters")]
        private float countDownTime = 3f;
        private float countDownTimer;


        public float CountDownTime {
            get {
                return countDownTime;
            }
            set {
                countDownTime = value;
            }
        }


        [SerializeField]
        [Header("Events")]
        private UnityEvent FinishCountingEvent = new UnityEvent();



        private void Awake() {
            // Without the flag the component starts disabled, so Update does not count down until
            // StartCountingDown runs.
            if (!countingDownFlag) {
                enabled = false;
            }
            countDownTimer = CountDownTime;
        }



        public void StartCountingDown() {
            countingDownFlag = true;

            // Each call restarts the timer from the full time, even while a countdown is running.
            countDownTimer = CountDownTime;
            enabled = true;
        }



        private void Update() {
            countDownTimer -= Time.deltaTime;
            // Example: with 3 seconds and frames of 0.5, the event fires on the sixth frame and
            // the component disables itself.
            if (countDownTimer <= 0) {
                enabled = false;
                FinishCountingEvent.Invoke();
            }
        }
    }
}
