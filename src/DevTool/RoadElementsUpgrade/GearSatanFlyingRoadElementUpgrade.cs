/*
 * Builds a flying enemy's road element design. It copies this object's transform, then takes the
 * horizontal speed from the linear mover's velocity, the trigger distance from the range trigger,
 * and the deadly flag from the collision event.
 */
using UnityEngine;

namespace GALDETRO.DevTool.RoadElementsUpgrade 
{	
	using GALDETRO.GamePlay;
	using GALDETRO.GamePlay.Movement;
	using GALDETRO.GamePlay.GameLogicHelper;
	using GALDETRO.GamePlay.Player;
	using GALDETRO.GamePlay.RoadLine.Elements.Implementations;

	public class GearSatanFlyingRoadElementUpgrade : RoadElementUpgradeAssitant
	{	
		#region Upgrade parameters

		[SerializeField] private LinearMover linearMover;
		[SerializeField] private HorizontalRangeTrigger horizontalRangeTrigger;
		[SerializeField] private InteractiveItem interactiveItem;

		#endregion

		#region RoadElementUpgradeAssitant Implementation

		protected override void ProcessRoadElementDesign (GALDETRO.GamePlay.RoadLine.Elements.RoadElementDesign roadElementDesign)
		{
            ApplyTransform(roadElementDesign);
            
			var gearSatanFlyingProto = roadElementDesign as GearSatanFlyingRoadElementDesign;
			// Only the x component of the velocity is used, stored without its sign: a velocity of
			// (-3, 0) gives a speed of 3.
			gearSatanFlyingProto.speed = Mathf.Abs(this.linearMover.Velocity.OriginalVector.x);
			gearSatanFlyingProto.triggerDistance = horizontalRangeTrigger.TriggerDistance;
            gearSatanFlyingProto.deadly = interactiveItem.PlayerCollisionEvent == PlayerCollisionEvent.HitDeadlyObstacle;
		}

		#endregion
	}
}
