/*
 * Sets up a running enemy from its data on resurrection: position and scale come from the data
 * while rotation is not set, then the mover's signed horizontal speed and the range trigger
 * distance are applied.
 */
using GALDETRO.GamePlay.GameLogicHelper;
using GALDETRO.GamePlay.Movement;
using UnityEngine;

namespace GALDETRO.GamePlay.RoadLine.Elements.Implementations
{
    public class GearSatanRunningRoadElement : RoadElement
    {
        [SerializeField] private LinearMover linearMover;
        [SerializeField] private HorizontalRangeTrigger horizontalRangeTrigger;

        protected override void OnResurrect(RoadElementData data, Vector2 roadSegmentPosition)
        {
            var gearSatanRunningData = data as GearSatanRunningRoadElementData;

            ApplyTransformData (data, roadSegmentPosition, true, false, true);
            linearMover.Velocity.SetOriginalX(gearSatanRunningData.Speed);
            horizontalRangeTrigger.TriggerDistance = gearSatanRunningData.HorizontalRangeTriggerDistance;
        }
    }
}
