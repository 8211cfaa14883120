/*
 * On resurrection it applies position, rotation and scale from its data and configures nothing
 * else.
 */
using UnityEngine;

namespace GALDETRO.GamePlay.RoadLine.Elements.Implementations
{
    public class TransformOnlyRoadElement : RoadElement
    {
        protected override void OnResurrect(RoadElementData data, Vector2 roadSegmentPosition)
        {
            ApplyTransformData
            (
                data,
                roadSegmentPosition,
                true,
                true,
                true
            );
        }
    }
}
