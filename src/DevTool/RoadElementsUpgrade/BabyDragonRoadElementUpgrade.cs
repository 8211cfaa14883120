/*
 * Converts one story-mode element into a road element design at edit time. After the base class
 * copies this object's transform onto the new design, it reads the countdown time, the horizontal
 * trigger distance and the collision outcome from gameplay components set in the Inspector, and
 * stores them as plain fields on the design.
 */
using UnityEngine;

namespace GALDETRO.DevTool.RoadElementsUpgrade
{
    using GALDETRO.GamePlay;
    using GALDETRO.GamePlay.GameLogicHelper;
    using GALDETRO.GamePlay.Player;
    using GALDETRO.GamePlay.Movement;
    using GALDETRO.GamePlay.RoadLine.Elements;
    using GALDETRO.GamePlay.RoadLine.Elements.Implementations;

    public class BabyDragonRoadElementUpgrade : RoadElementUpgradeAssitant
    {
        #region Upgrade parameters

        [SerializeField] private TimeTrigger timeTrigger;
        [SerializeField] private HorizontalRangeTrigger horizontalRangeTrigger;
        [SerializeField] private InteractiveItem interactiveItem;

        #endregion

        #region RoadElementUpgradeAssitant Implementation

        protected override void ProcessRoadElementDesign(RoadElementDesign roadElementDesign)
        {
            ApplyTransform(roadElementDesign);
            
            // The prototype must be a BabyDragonRoadElementDesign; any other type makes the
            // as-cast return null, and the next assignment then throws.
            var babyDragonProto = roadElementDesign as BabyDragonRoadElementDesign;
            babyDragonProto.timeToAttack = timeTrigger.CountDownTime;
            babyDragonProto.triggerDistance = horizontalRangeTrigger.TriggerDistance;
            // Only the HitDeadlyObstacle collision event counts as deadly; every other event
            // stores false.
            babyDragonProto.deadly = interactiveItem.PlayerCollisionEvent == PlayerCollisionEvent.HitDeadlyObstacle;
        }

        #endregion
    }
}
