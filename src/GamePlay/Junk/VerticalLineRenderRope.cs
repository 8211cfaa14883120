/*
 * Stretches a two-point LineRenderer between two transforms every frame, making a rope that
 * follows both ends. It uses the points' world positions when the renderer draws in world space
 * and their local positions otherwise, and can force both z values to a fixed depth.
 */
using GALDETRO.DevTool.LevelDesign.RoadSegmentManipulation.Optimazation;
using UnityEngine;

namespace GALDETRO.GamePlay.Junk {
    [RequireComponent(typeof(LineRenderer))]
    public class VerticalLineRenderRope : MonoBehaviour {
        [HideInNormalInspector] [SerializeField]
        private LineRenderer lineRenderer;

        [SerializeField] private Transform higherPoint;
        [SerializeField] private Transform lowerPoint;
        [SerializeField] [Space] private bool overrideZ;
        [SerializeField] private float overridenZ = 1f;


        private void Update() {
            UpdateTheRope();
        }

        /// <summary>
        /// The renderer is expected to have at least two positions, since index 0 and index 1 are
        /// both written.
        /// </summary>
        private void UpdateTheRope() {
            var higherPointPosition =
                lineRenderer.useWorldSpace ? higherPoint.position : higherPoint.localPosition;
            var lowerPointPosition =
                lineRenderer.useWorldSpace ? lowerPoint.position : lowerPoint.localPosition;

            // Replaces only z, leaving x and y as read, so both ends are drawn at one chosen
            // depth.
            if (overrideZ) {
                higherPointPosition.z = overridenZ;
                lowerPointPosition.z = overridenZ;
            }

            lineRenderer.SetPosition(0, higherPointPosition);
            lineRenderer.SetPosition(1, lowerPointPosition);
        }

        /// <summary>
        /// The renderer is cached only when the component is reset in the editor, and is saved with
        /// the object from then on.
        /// </summary>
        private void Reset() {
            lineRenderer = GetComponent<LineRenderer>();
        }
    }
}
