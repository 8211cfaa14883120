/*
 * Builds data holding just the id and transform captured from this design object.
 */
using UnityEngine;

namespace GALDETRO.GamePlay.RoadLine.Elements.Implementations
{
    public class IceHellRoadElementDesign : RoadElementDesign
    {

        public override RoadElementData GetRoadElementData()
        {
            return CreateRoadElementData<IceHellRoadElementData>();
        }
    }
}
