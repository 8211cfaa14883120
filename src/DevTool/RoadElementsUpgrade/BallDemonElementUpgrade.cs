/*
 * Builds a road element design from a bouncing element. It copies this object's transform, then
 * transfers the bounce gravity, the horizontal trigger distance and whether a player collision is
 * deadly from the referenced gameplay components.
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

    public class BallDemonElementUpgrade : RoadElementUpgradeAssitant
    {
        #region Upgrade parameters

        [SerializeField] private HorizontalRangeTrigger horizontalRangeTrigger;
        [SerializeField] private VerticalBouncing verticalBouncing;
        [SerializeField] private InteractiveItem interactiveItem;

        #endregion

        #region RoadElementUpgradeAssitant Implementation

        protected override void ProcessRoadElementDesign(RoadElementDesign roadElementDesign)
        {
            ApplyTransform(roadElementDesign);
            
            // The prototype must be a BallDemonRoadElementDesign, or the as-cast gives null and
            // the next assignment throws.
            var ballDemonProto = roadElementDesign as BallDemonRoadElementDesign;
            // Gravity is stored as a magnitude, so a configured -9.8 is written as 9.8.
            ballDemonProto.gravity = Mathf.Abs(this.verticalBouncing.Gravity);
            ballDemonProto.triggerDistance = horizontalRangeTrigger.TriggerDistance;
            ballDemonProto.deadly = interactiveItem.PlayerCollisionEvent == PlayerCollisionEvent.HitDeadlyObstacle;
        }

        #endregion
    }
}
