/*
 * On resurrection it applies position and scale from data; rotation is not taken from data.
 */
using UnityEngine;

namespace GALDETRO.GamePlay.RoadLine.Elements.Implementations
{
    public class IceHellRoadElement : RoadElement
    {
        protected override void OnResurrect(RoadElementData data, Vector2 roadSegmentPosition)
        {
            ApplyTransformData(data, roadSegmentPosition, true, false, true);
        }
    }
}
