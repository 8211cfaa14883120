/*
 * Raises an event again and again while enabled, waiting a random time between the minimum and the
 * maximum before each one.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.Events;

namespace GALDETRO.GamePlay.GameLogicHelper {
    public class TimeRandomTrigger : MonoBehaviour {
        [SerializeField]
        private UnityEvent triggeredEvent = new UnityEvent();
        [SerializeField]
        private float minInterval = 0.2f;
        [SerializeField]
        private float maxInterval = 5f;


        /// <summary>
        /// Each enable starts a new loop, and each disable stops it.
        /// </summary>
        public void OnEnable() {
            StartCoroutine(UpdateTrigger());
        }

        public void OnDisable() {
            StopAllCoroutines();
        }

        private IEnumerator UpdateTrigger() {
            float nextInterval = 0;

            while (true) {
                // Float Random.Range includes both ends, so with the defaults each wait lasts from
                // 0.2 to 5 seconds of scaled time.
                nextInterval = Random.Range(minInterval, maxInterval);
                yield return new WaitForSeconds(nextInterval);
                triggeredEvent.Invoke();
            }
        }
    }
}
