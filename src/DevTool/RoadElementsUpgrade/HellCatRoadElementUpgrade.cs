/*
 * Builds a design for an element that drifts horizontally while oscillating vertically. The
 * transform is copied, then the up-down component's range, period, start position and direction,
 * together with the trigger distance and horizontal speed, are transferred to the design.
 */
using UnityEngine;

namespace GALDETRO.DevTool.RoadElementsUpgrade
{
	using GALDETRO.GamePlay.Movement;
	using GALDETRO.GamePlay.GameLogicHelper;
	using GALDETRO.GamePlay.Player;
	using GALDETRO.GamePlay.RoadLine.Elements.Implementations;

	public class HellCatRoadElementUpgrade : RoadElementUpgradeAssitant
	{
		#region Upgrade parameters

		[SerializeField] private LinearMover linearMover;
		[SerializeField] private UpDown upDown;
		[SerializeField] private HorizontalRangeTrigger horizontalRangeTrigger;

		#endregion

		#region RoadElementUpgradeAssitant Implementation

		protected override void ProcessRoadElementDesign(GALDETRO.GamePlay.RoadLine.Elements.RoadElementDesign roadElementDesign)
		{
            ApplyTransform(roadElementDesign);
            
			var hellCatProto = roadElementDesign as HellCatRoadElementDesign;
			hellCatProto.minY = this.upDown.MinY;
			hellCatProto.maxY = this.upDown.MaxY;
			hellCatProto.periodDuration = this.upDown.PeriodDuration;
			hellCatProto.initialPosition = this.upDown.InitialPosition;
			hellCatProto.initialDirection = this.upDown.InitialDirection;
			hellCatProto.triggerDistance = this.horizontalRangeTrigger.TriggerDistance;
			// Only the magnitude of the x velocity is kept, so a velocity x of -2.5 becomes a
			// speed of 2.5.
			hellCatProto.horizontalSpeed = Mathf.Abs(this.linearMover.Velocity.OriginalVector.x);
		}	

		#endregion
	}
}
