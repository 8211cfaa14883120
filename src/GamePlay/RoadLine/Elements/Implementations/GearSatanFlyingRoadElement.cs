/*
 * Sets up a flying enemy when it is resurrected. It places, rotates and scales itself from its
 * data, gives its linear mover the stored horizontal speed, sets the reach of the horizontal range
 * trigger, and picks which collision event the player gets on contact.
 */
using GALDETRO.GamePlay.GameLogicHelper;
using GALDETRO.GamePlay.Movement;
using UnityEngine;

namespace GALDETRO.GamePlay.RoadLine.Elements.Implementations
{
    public class GearSatanFlyingRoadElement : RoadElement
    {
        [SerializeField] private LinearMover linearMover;
        [SerializeField] private HorizontalRangeTrigger horizontalRangeTrigger;
        [SerializeField] private InteractiveItem interactiveItem;

        protected override void OnResurrect(RoadElementData data, Vector2 roadSegmentPosition)
        {
            var flyingGearSatanData = data as GearSatanFlyingRoadElementData;

            ApplyTransformData(data, roadSegmentPosition, true, true, true);
            // Speed arrives negated from the design, so an inspector speed of 3 reaches
            // SetOriginalX as -3.
            linearMover.Velocity.SetOriginalX(flyingGearSatanData.Speed);
            horizontalRangeTrigger.TriggerDistance = flyingGearSatanData.HorizontalRangeTriggerDistance;

            // Deadly selects the deadly obstacle event; otherwise contact counts as a semi-deadly
            // obstacle.
            if (flyingGearSatanData.Deadly)
            {
                interactiveItem.PlayerCollisionEvent = Player.PlayerCollisionEvent.HitDeadlyObstacle;
            }
            else
            {
                interactiveItem.PlayerCollisionEvent = Player.PlayerCollisionEvent.HitSemiDeadlyObstacle;
            }
        }
    }
}
