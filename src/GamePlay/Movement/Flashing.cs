using System.Collections;
using UnityEngine;

namespace GALDETRO.GamePlay.Movement {
    public class Flashing : MonoBehaviour {
        [SerializeField] private float timeInterval = 0.3f;

        private bool savedRendererState;
        private new Renderer renderer;
        private bool flashingFlag;

        private void CacheComponents() {
            if (renderer == null) {
                renderer = GetComponent<Renderer>();
            }
        }

        public void StartFlashing() {
            CacheComponents();

            // Captured before toggling so StopFlashing restores the original visibility.
            savedRendererState = renderer.enabled;

            flashingFlag = true;
            // Calling Start twice runs two coroutines that cancel each other's toggles; the second
            // also saves the mid-flash state.
            StartCoroutine(Flash());
        }

        public void StopFlashing() {
            flashingFlag = false;
        }

        private IEnumerator Flash() {
            while (flashingFlag) {
                renderer.enabled = !renderer.enabled;
                yield return new WaitForSeconds(timeInterval);
            }

            renderer.enabled = savedRendererState;
            yield return null;
        }
    }
}
