/*
 * Rebuilds a bouncing ball-demon obstacle from its data. It places the obstacle relative to the
 * road segment, sets the bounce gravity and horizontal trigger distance, and chooses a deadly or
 * semi-deadly collision event.
 */
using UnityEngine;
using GALDETRO.GamePlay.RoadLine.Elements.Implementations;
using GALDETRO.GamePlay.Player;
using GALDETRO.GamePlay.Movement;
using GALDETRO.GamePlay.GameLogicHelper;

namespace GALDETRO.GamePlay.RoadLine.Elements.Implementations
{
    public class BallDemonRoadElement:RoadElement 
    {
        [SerializeField]
        VerticalBouncing verticalBouncing;
        [SerializeField]
        HorizontalRangeTrigger horizontalRangeTrigger;
        [SerializeField]
        InteractiveItem interactiveItem;

        protected override void OnResurrect (RoadElementData data,Vector2 roadSegmentPosition)
        {
            // The as-cast yields null for any other data type, so this element must be given
            // BallDemonRoadElementData.
            BallDemonRoadElementData realData = data as BallDemonRoadElementData;
            ApplyTransformData (data,roadSegmentPosition, true, false, true);
            // Gravity arrives already negated by the design. For example, the inspector default of
            // 20 reaches VerticalBouncing as -20.
            verticalBouncing.Gravity = realData.Gravity;
            horizontalRangeTrigger.TriggerDistance = realData.HorizontalRangeTriggerDistance;

            if (realData.Deadly) {
                interactiveItem.PlayerCollisionEvent = PlayerCollisionEvent.HitDeadlyObstacle;
            } 
            else 
            {
                interactiveItem.PlayerCollisionEvent = PlayerCollisionEvent.HitSemiDeadlyObstacle;
            }
          
        }
    }
}
