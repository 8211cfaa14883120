/*
 * Configures a vertically moving enemy on resurrection: it places and scales itself from data
 * without setting rotation, then sets the move target below the start point, the move duration and
 * the trigger distance.
 */
using GALDETRO.GamePlay.GameLogicHelper;
using GALDETRO.GamePlay.Movement;
using UnityEngine;


namespace GALDETRO.GamePlay.RoadLine.Elements.Implementations
{
    public class HellBoyRoadElement : RoadElement
    {
        [SerializeField] private MoveBetween moveBetween;
        [SerializeField] private Transform startTransform;
        [SerializeField] private Transform endTransform;
        [SerializeField] private HorizontalRangeTrigger horizontalRangeTrigger;

        protected override void OnResurrect (RoadElementData data, Vector2 roadSegmentPosition)
        {
            HellBoyRoadElementData hellBoyData = data as HellBoyRoadElementData;
            ApplyTransformData(data, roadSegmentPosition, true, false, true);

            // The end point is recomputed from the start on every resurrection, so a
            // MovingDistance of 2 puts it two units straight below startTransform.
            moveBetween.EndTransform.position = startTransform.position + Vector3.down * hellBoyData.MovingDistance;
            moveBetween.Duration = hellBoyData.MovingDuration;
            horizontalRangeTrigger.TriggerDistance = hellBoyData.HorizontalTriggerDistance;
        }
    }
}
