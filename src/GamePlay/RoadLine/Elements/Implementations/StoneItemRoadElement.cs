/*
 * Element that sets only its position from data on resurrection; rotation and scale are untouched
 * because both flags passed are false.
 */
using UnityEngine;

namespace GALDETRO.GamePlay.RoadLine.Elements.Implementations
{
    public class StoneItemRoadElement : RoadElement
    {
        protected override void OnResurrect(RoadElementData data, Vector2 roadSegmentPosition)
        {
            ApplyTransformData
            (
                data,
                roadSegmentPosition,
                true,
                false,
                false
            );
        }
    }
}
