/*
 * Builds a design for an element that moves vertically between two points. The transform is
 * copied, then the travel distance, the travel duration and the trigger distance are read from the
 * scene setup.
 */
using UnityEngine;

namespace GALDETRO.DevTool.RoadElementsUpgrade
{
	using GALDETRO.GamePlay.Movement;
	using GALDETRO.GamePlay.GameLogicHelper;
	using GALDETRO.GamePlay.Player;
	using GALDETRO.GamePlay.RoadLine.Elements.Implementations;

	public class HellBoyRoadElementUpgrade : RoadElementUpgradeAssitant
	{	
		#region Upgrade parameters

		[SerializeField] private MoveBetween moveBetween;
		[SerializeField] private Transform startTransform;
		[SerializeField] private Transform endTransform;
		[SerializeField] private HorizontalRangeTrigger horizontalRangeTrigger;

		#endregion

		#region RoadElementUpgradeAssitant Implementation

		protected override void ProcessRoadElementDesign (GALDETRO.GamePlay.RoadLine.Elements.RoadElementDesign roadElementDesign)
		{
            ApplyTransform(roadElementDesign);
            
			var hellBoyProto = roadElementDesign as HellBoyRoadElementDesign;
			// Uses world y positions only; for example, a start at y 3 and an end at y -1 give a
			// distance of 4, whichever end is higher.
			hellBoyProto.movingDistance = Mathf.Abs (this.startTransform.position.y - this.endTransform.position.y);
			hellBoyProto.movingDuration = this.moveBetween.Duration;
			hellBoyProto.triggerDistance = this.horizontalRangeTrigger.TriggerDistance;
		}

		#endregion
	}
}
