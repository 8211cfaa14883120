/*
 * Design for the vertically moving enemy: it packs move distance, duration and trigger distance
 * into data, and in the scene view keeps a hidden end marker at the chosen distance below a start
 * marker, drawing a white line between them.
 */
using UnityEngine;

namespace GALDETRO.GamePlay.RoadLine.Elements.Implementations
{
    public class HellBoyRoadElementDesign : RoadElementDesign
    {
        [Range (0, 20)] [SerializeField] public float triggerDistance = 0;

        [Header ("Moving distance")]
        [SerializeField] [HideInNormalInspector] private Transform startPosition;
        [SerializeField] [HideInNormalInspector] private Transform endPosition;

        [Header ("HellBoy")]
        [SerializeField] [Range (1, 10)] public float movingDistance = 2;
        [SerializeField] [Range (0, 10)] public float movingDuration = 1;

        public override RoadElementData GetRoadElementData ( )
        {
            HellBoyRoadElementData data = CreateRoadElementData<HellBoyRoadElementData>();

            data.MovingDistance = movingDistance;
            data.MovingDuration = movingDuration;
            data.HorizontalTriggerDistance = triggerDistance; 

            return data;
        }

        public override void OnDrawGizmos ( )
        {
            base.OnDrawGizmos ();
            // The end marker is moved before the line is drawn so the line follows the current
            // movingDistance.
            SetEndPosition ();
            DrawMovingLine ();
        }

        private void DrawMovingLine ( )
        {
            Gizmos.color = Color.white;
            Gizmos.DrawLine (startPosition.position, endPosition.position);
        }

        private void SetEndPosition ( )
        {
            // Only y changes: with the start at y 3 and movingDistance 2 the end goes to y 1,
            // keeping its own x and z.
            var end = endPosition.position;
            end.y = startPosition.position.y - movingDistance;
            endPosition.position = end;
        }
    }
}
