/*
 * Sets up a spear on resurrection: full transform from data, the signed horizontal speed for its
 * mover, the range trigger distance, and the countdowns of two time triggers for the
 * appear-to-critical and critical-to-action phases.
 */
using GALDETRO.GamePlay.GameLogicHelper;
using GALDETRO.GamePlay.Movement;
using UnityEngine;

namespace GALDETRO.GamePlay.RoadLine.Elements.Implementations
{
    public class SpearRoadElement : RoadElement
    {
        [SerializeField] private LinearMover linearMover;
        [SerializeField] private HorizontalRangeTrigger horizontalRangeTrigger;


        [Header("Timming")]
        [SerializeField] private TimeTrigger toCriticalTimeTrigger;
        [SerializeField] private TimeTrigger toActionTimeTrigger;

        protected override void OnResurrect(RoadElementData data, Vector2 roadSegmentPosition)
        {
            var spearData = data as SpearRoadElementData;

            ApplyTransformData(data, roadSegmentPosition, true, true, true);
            linearMover.Velocity.SetOriginalX(spearData.Speed);
            horizontalRangeTrigger.TriggerDistance = spearData.HorizontalRangeTriggerDistance;
            // Each countdown is set from its own data value; with the design defaults these are
            // 2.6 and 1.0.
            toCriticalTimeTrigger.CountDownTime = spearData.TimeFromAppearToCritical;
            toActionTimeTrigger.CountDownTime = spearData.TimeFromCriticalToAction;
        }
    }
}
