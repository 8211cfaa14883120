/*
 * Element whose resurrection applies only position and scale from its data; rotation is not set
 * from data.
 */
using UnityEngine;

namespace GALDETRO.GamePlay.RoadLine.Elements.Implementations
{
    public class IceHellDynamicRoadElement : RoadElement
    {
        protected override void OnResurrect(RoadElementData data, Vector2 roadSegmentPosition)
        {
            ApplyTransformData(data, roadSegmentPosition, true, false, true);
        }
    }
}
