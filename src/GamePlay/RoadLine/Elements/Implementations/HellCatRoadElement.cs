/*
 * Configures a bobbing enemy on resurrection. After placing and scaling itself from data, without
 * setting rotation, it passes the vertical bounds, period, starting phase and direction to the
 * up-down mover, the trigger distance to the range trigger, and the signed horizontal speed to the
 * linear mover.
 */
using GALDETRO.GamePlay.GameLogicHelper;
using GALDETRO.GamePlay.Movement;
using UnityEngine;

namespace GALDETRO.GamePlay.RoadLine.Elements.Implementations
{
    public class HellCatRoadElement : RoadElement
    {
        [SerializeField] private UpDown upDown;
        [SerializeField] private HorizontalRangeTrigger horizontalRangeTrigger;
        [SerializeField] private LinearMover linearMover;

        protected override void OnResurrect(RoadElementData data, Vector2 roadSegmentPosition)
        {
            HellCatRoadElementData hellCatData = data as HellCatRoadElementData;
            ApplyTransformData(data, roadSegmentPosition, true, false, true);

            upDown.MinY = hellCatData.MinY;
            upDown.MaxY = hellCatData.MaxY;
            upDown.PeriodDuration = hellCatData.PeriodDuration;
            upDown.InitialDirection = hellCatData.InitialDirection;
            upDown.InitialPosition = hellCatData.InitialPosition;
            horizontalRangeTrigger.TriggerDistance = hellCatData.HorizontalTriggerDistance;
            // HorizontalSpeed is stored negated by the design, so an inspector value of 1 arrives
            // as -1.
            linearMover.Velocity.SetOriginalX(hellCatData.HorizontalSpeed);
        }
    }
}
