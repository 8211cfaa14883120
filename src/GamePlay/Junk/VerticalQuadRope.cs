/*
 * Places and sizes a quad-like object so that it spans vertically between two transforms, like a
 * rope. Each frame, and while drawing gizmos in the editor, it moves to the midpoint y of the two
 * points and sets its local y scale to their height difference.
 */
using GALDETRO.DevTool.LevelDesign.RoadSegmentManipulation.Optimazation;
using UnityEngine;

namespace GALDETRO.GamePlay.Junk {
    public class VerticalQuadRope : MonoBehaviour {
        [SerializeField] private Transform higherPoint;
        [SerializeField] private Transform lowerPoint;

        private void Update() {
            UpdateTheRope();
        }

        private void UpdateTheRope() {
            // With the higher point at y 4 and the lower point at y 0, height is 4 and the object
            // is centred at y 2 with a y scale of 4. The x and z position are left as they are.
            var height = higherPoint.position.y - lowerPoint.position.y;
            var middlePoint = lowerPoint.position.y + height / 2;

            var position = transform.position;
            position.y = middlePoint;
            transform.position = position;

            var scale = transform.localScale;
            scale.y = height;
            transform.localScale = scale;
        }

        /// <summary>
        /// Gives a live preview in the scene view, but only once both points are assigned.
        /// </summary>
        public void OnDrawGizmos() {
            if (higherPoint != null && lowerPoint != null) {
                UpdateTheRope();
            }
        }
    }
}
