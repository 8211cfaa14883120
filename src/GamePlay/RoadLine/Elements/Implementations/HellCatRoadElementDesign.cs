/*
 * Design for the bobbing enemy: it copies its inspector values into HellCatRoadElementData,
 * negating the horizontal speed, and in the scene view draws blue lines from a chosen transform to
 * its minY and maxY offsets with a cube at the initial position.
 */
using UnityEngine;

namespace GALDETRO.GamePlay.RoadLine.Elements.Implementations
{
    public class HellCatRoadElementDesign : RoadElementDesign
    {
        /// <summary>
        /// Used only by the gizmo, not when building data, but it must be set for drawing to work.
        /// </summary>
        [SerializeField] [Header ("For dev")] private Transform mainTransform;

        [Header ("HellCat")]
        [Range (-5, 0)] [SerializeField] public float minY = -1;
        [Range (0, 5)] [SerializeField] public float maxY = 1;
        [Range (0, 10)] [SerializeField] public float periodDuration = 0.8f;
        [Range (0, 1)] [SerializeField] public float initialPosition = 1f;
        [SerializeField] public bool initialDirection = true;
        [Range (0, 10)] [SerializeField] [Space] public float horizontalSpeed = 1f;

        [Space] [SerializeField] [Range (1, 20)] public float triggerDistance = 7;

        public override RoadElementData GetRoadElementData ( )
        {
            HellCatRoadElementData data = CreateRoadElementData<HellCatRoadElementData> ();

            data.MinY = minY;
            data.MaxY = maxY;
            data.PeriodDuration = periodDuration;
            data.InitialPosition = initialPosition;
            data.InitialDirection = initialDirection;
            data.HorizontalSpeed = -horizontalSpeed;
            data.HorizontalTriggerDistance = triggerDistance;

            return data;
        }

        public override void OnDrawGizmos ( )
        {
            base.OnDrawGizmos ();
            DrawUpDownMoving ();
        }

        private void DrawUpDownMoving ( )
        {
            Gizmos.color = Color.blue;

            // Both points are vertical offsets from mainTransform: with minY -1 and maxY 1 they
            // lie one unit below and above it.
            var up = mainTransform.position + Vector3.up * minY;
            var down = mainTransform.position + Vector3.up * maxY;

            Gizmos.DrawLine (mainTransform.position, up);
            Gizmos.DrawLine (mainTransform.position, down);

            // With the default initialPosition 1 the cube sits at the maxY point; 0.5 puts it on
            // mainTransform itself when the bounds are symmetric.
            Vector3 pos = Vector3.Lerp(up, down, initialPosition);
            Gizmos.DrawCube (pos, Vector3.one * 0.2f); 
        }
    }
}
