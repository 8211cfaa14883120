/*
 * Builds data holding only the id and the transform captured from this design.
 */
using UnityEngine;

namespace GALDETRO.GamePlay.RoadLine.Elements.Implementations
{
    public class StoneItemRoadElementDesign : RoadElementDesign
    {

        public override RoadElementData GetRoadElementData()
        {
            return CreateRoadElementData<StoneItemRoadElementData>();
        }
    }
}
