/*
 * Builds a spear element design. It copies this object's transform, then stores the trigger
 * distance, the horizontal speed and two countdown times. It also replaces the base x correction
 * with one measured from an indicator child, so the placement offset follows where the indicator
 * sits.
 */
using UnityEngine;

namespace GALDETRO.DevTool.RoadElementsUpgrade
{
	using GALDETRO.GamePlay.Movement;
	using GALDETRO.GamePlay.GameLogicHelper;
	using GALDETRO.GamePlay.Player;
    using GALDETRO.GamePlay.RoadLine.Elements.Implementations;

    public class SpearRoadElementUpgrade : RoadElementUpgradeAssitant
	{
		#region Upgrade paramaters

		[SerializeField] private LinearMover linearMover;
		[SerializeField] private HorizontalRangeTrigger horizontalRangeTrigger;
		[SerializeField] private TimeTrigger toActionTimeTrigger;
		[SerializeField] private TimeTrigger toCriticalTimeTrigger;
		[SerializeField] private Transform indicatorTransform;
		[SerializeField, Range (0.0f, 1.0f)] private float indicatorTransformXCorrection;

		#endregion

		#region RoadElementUpgradeAssitant Implementation

		protected override void ProcessRoadElementDesign(GALDETRO.GamePlay.RoadLine.Elements.RoadElementDesign roadElementDesign)
		{
            ApplyTransform(roadElementDesign);
            
			var spearRoadElementProto = roadElementDesign as SpearRoadElementDesign;
			spearRoadElementProto.triggerDistance = horizontalRangeTrigger.TriggerDistance;
			spearRoadElementProto.speed = Mathf.Abs(linearMover.Velocity.OriginalVector.x);
			// The critical-phase trigger supplies the time from appearance to critical, and the
			// action trigger supplies the time from critical to action.
			spearRoadElementProto.timeFromAppearToCritical = toCriticalTimeTrigger.CountDownTime;
			spearRoadElementProto.timeFromCriticalToAction = toActionTimeTrigger.CountDownTime;
		}

		/// <summary>
		/// For example, an indicator at local x -1.5 plus an extra correction of 0.2 gives 1.7; the
		/// base class then scales this by the local x scale.
		/// </summary>
		protected override float GetXCorrection ()
		{
			return Mathf.Abs (indicatorTransform.localPosition.x) + indicatorTransformXCorrection;
		}
		#endregion
	}
}
