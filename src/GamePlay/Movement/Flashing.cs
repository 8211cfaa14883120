/*
 * Makes an object blink by toggling its Renderer at a fixed interval until told to stop, then puts
 * back the visibility it had when flashing began. StartFlashing saves the renderer state and
 * starts the coroutine. StopFlashing only lowers a flag, so the blinking ends at the next check,
 * after the current wait.
 */
using System.Collections;
using UnityEngine;

namespace GALDETRO.GamePlay.Movement {
    public class Flashing : MonoBehaviour {
        [SerializeField] private float timeInterval = 0.3f;

        private bool savedRendererState;
        private new Renderer renderer;
        private bool flashingFlag;
        private Coroutine flashCoroutine;

        private void CacheComponents() {
            if (renderer == null) {
                renderer = GetComponent<Renderer>();
            }
        }

        public void StartFlashing() {
            CacheComponents();

            // A flash still running ends here first and puts back the visibility it saved.
            if (flashCoroutine != null) {
                // StopAllCoroutines also stops any other coroutine started by this component.
                StopAllCoroutines();
                renderer.enabled = savedRendererState;
            }

            // Saved after any restore above, so a restart records the real visibility, not a
            // mid-blink one.
            savedRendererState = renderer.enabled;

            flashingFlag = true;
            flashCoroutine = StartCoroutine(Flash());
        }

        public void StopFlashing() {
            flashingFlag = false;
        }

        private IEnumerator Flash() {
            while (flashingFlag) {
                renderer.enabled = !renderer.enabled;
                yield return new WaitForSeconds(timeInterval);
            }

            // Restoring here happens only when the loop ends through StopFlashing, not when the
            // coroutine is stopped some other way.
            renderer.enabled = savedRendererState;
            flashCoroutine = null;
            yield return null;
        }
    }
}
