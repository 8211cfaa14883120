/*
 * Converts an element by copying position, rotation and scale only, including the base x
 * correction, with no other data.
 */
using UnityEngine;

namespace GALDETRO.DevTool.RoadElementsUpgrade 
{
    using GALDETRO.GamePlay.Movement;
    using GALDETRO.GamePlay.GameLogicHelper;
    using GALDETRO.GamePlay.Player;
    using GALDETRO.GamePlay.RoadLine.Elements.Implementations;
	
    public class TransformOnlyRoadElementUpgrade : RoadElementUpgradeAssitant
    {
        #region RoadElementUpgradeAssitant Implementation

        protected override void ProcessRoadElementDesign(GALDETRO.GamePlay.RoadLine.Elements.RoadElementDesign roadElementDesign)
        {
            ApplyTransform(roadElementDesign);
        }

        #endregion
    }
}
