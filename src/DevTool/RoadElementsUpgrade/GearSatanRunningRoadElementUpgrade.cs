/*
 * Builds a running enemy's road element design. It copies this object's transform, then stores the
 * horizontal speed and the trigger distance read from the referenced mover and range trigger.
 */
using UnityEngine;

namespace GALDETRO.DevTool.RoadElementsUpgrade
{
	using GALDETRO.GamePlay.Movement;
	using GALDETRO.GamePlay.GameLogicHelper;
	using GALDETRO.GamePlay.Player;
	using GALDETRO.GamePlay.RoadLine.Elements.Implementations;

	public class GearSatanRunningRoadElementUpgrade : RoadElementUpgradeAssitant 
	{
		#region Upgrade parameters

		[SerializeField] private LinearMover linearMover;
		[SerializeField] private HorizontalRangeTrigger horizontalRangeTrigger;

		#endregion

		#region RoadElementUpgradeAssitant Implementation

		protected override void ProcessRoadElementDesign(GALDETRO.GamePlay.RoadLine.Elements.RoadElementDesign roadElementDesign)
		{
            ApplyTransform(roadElementDesign);
            
            var gearSatanRunningProto = roadElementDesign as GearSatanRunningRoadElementDesign;
			// The sign is dropped, so a leftward velocity x of -4 is stored as a speed of 4.
			gearSatanRunningProto.speed = Mathf.Abs(this.linearMover.Velocity.OriginalVector.x);
			gearSatanRunningProto.triggerDistance = horizontalRangeTrigger.TriggerDistance;
		}	

		#endregion
	}
}
