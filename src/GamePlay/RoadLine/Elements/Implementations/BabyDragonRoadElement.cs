/*
 * Rebuilds a baby-dragon obstacle from its data. It places the obstacle relative to the road
 * segment, copies the attack countdown and horizontal trigger distance into its triggers, and sets
 * whether touching it counts as a deadly or semi-deadly hit.
 */
using UnityEngine;
using GALDETRO.GamePlay.RoadLine.Elements.Implementations;
using GALDETRO.GamePlay.Player;
using GALDETRO.GamePlay.GameLogicHelper;
using GALDETRO.GamePlay.Movement;

namespace GALDETRO.GamePlay.RoadLine.Elements.Implementations
{
    public class BabyDragonRoadElement:RoadElement 
    {
        [SerializeField]
        TimeTrigger timeTrigger;
        [SerializeField]
        HorizontalRangeTrigger horizontalRangeTrigger;
        [SerializeField]
        InteractiveItem interactiveItem;

        protected override void OnResurrect (RoadElementData data,Vector2 roadSegmentPosition)
        {
            // The as-cast yields null for any other data type, so this element must be given
            // BabyDragonRoadElementData.
            BabyDragonRoadElementData realData = data as BabyDragonRoadElementData;
            ApplyTransformData (data,roadSegmentPosition,true,false,true);
            timeTrigger.CountDownTime = realData.TimeToAttack;
            horizontalRangeTrigger.TriggerDistance = realData.HorizontalTriggerDistance;
            if (realData.Deadly) {
                interactiveItem.PlayerCollisionEvent = PlayerCollisionEvent.HitDeadlyObstacle;
            } else {
                interactiveItem.PlayerCollisionEvent = PlayerCollisionEvent.HitSemiDeadlyObstacle;
            }
        }
    }
}
