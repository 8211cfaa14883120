/*
 * Converts an element by copying only its position and scale. The rotation stays as the
 * instantiated prototype has it, and no other data is transferred.
 */
using UnityEngine;

namespace GALDETRO.DevTool.RoadElementsUpgrade 
{
	using GALDETRO.GamePlay.Movement;
	using GALDETRO.GamePlay.GameLogicHelper;
	using GALDETRO.GamePlay.Player;
	using GALDETRO.GamePlay.RoadLine.Elements.Implementations;

	public class IceHellRoadElementUpgrade : RoadElementUpgradeAssitant
	{
		#region RoadElementUpgradeAssitant Implementation

		protected override void ProcessRoadElementDesign(GALDETRO.GamePlay.RoadLine.Elements.RoadElementDesign roadElementDesign)
		{
            ApplyTransform(roadElementDesign, true, false, true);
		}

		#endregion
	}
}
