/*
 * Moves an orthographic camera and changes its size over a set duration to zoom in, and reverses
 * the same change to zoom out. A coroutine applies per-second rates computed from the inspector
 * deltas. A zoom that is still running blocks new requests, and the state field allows only
 * zooming in from the zoomed-out state and zooming out from the zoomed-in state.
 */
using System.Collections;
using UnityEngine;

namespace GALDETRO.GamePlay.Movement {
    public class CameraZoom : MonoBehaviour {
        [SerializeField] private Camera targetCamera;
        [SerializeField] private float deltaZoomInOrthographicSize;
        [SerializeField] private Vector3 deltaZoomInPosition;
        [SerializeField] private float duration;

        private bool zoomingFlag;
        private Vector3 deltaPositionPerSecond;
        private float deltaOrthographicSizePerSecond;

        private int state; // 0: zoomedOut 1: zoomedIn

        public void StartZoomingIn() {
            if (zoomingFlag) {
                return;
            }

            if (state != 0) {
                return;
            }

            // Rates are per second. A size delta of -1 over 0.5 seconds gives -2 per second, so
            // about -1 in total once the loop has covered the duration.
            deltaPositionPerSecond = deltaZoomInPosition / duration;
            deltaOrthographicSizePerSecond = deltaZoomInOrthographicSize / duration;

            // The state moves to its target at once, so a second request for the same direction is
            // refused even before the zoom finishes.
            state++;
            StartCoroutine(Zoom());
        }

        public void StartZoomingOut() {
            if (zoomingFlag) {
                return;
            }

            if (state != 1) {
                return;
            }

            deltaPositionPerSecond = -deltaZoomInPosition / duration;
            deltaOrthographicSizePerSecond = -deltaZoomInOrthographicSize / duration;

            state--;

            StartCoroutine(Zoom());
        }

        /// <summary>
        /// Each frame applies rate times frame time, then adds that frame time to the counter. The
        /// total change therefore comes out close to the configured delta, not exact, because frame
        /// lengths differ.
        /// </summary>
        private IEnumerator Zoom() {
            zoomingFlag = true;
            var timeCounter = 0f;

            while (timeCounter < duration) {
                UpdatePosition();
                UpdateOrthographicSize();

                timeCounter += Time.deltaTime;
                yield return null;
            }

            zoomingFlag = false;
            yield return null;
        }

        private void UpdatePosition() {
            // Transform.Translate moves along the camera's own axes by default, so the position
            // delta is in camera space.
            targetCamera.transform.Translate(deltaPositionPerSecond * Time.deltaTime);
        }

        private void UpdateOrthographicSize() {
            targetCamera.orthographicSize += deltaOrthographicSizePerSecond * Time.deltaTime;
        }
    }
}
