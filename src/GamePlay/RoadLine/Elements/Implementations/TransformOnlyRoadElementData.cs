/*
 * Carries only the inherited id and transform values.
 */
using UnityEngine;

namespace GALDETRO.GamePlay.RoadLine.Elements.Implementations
{
    [System.Serializable]
    public class TransformOnlyRoadElementData : RoadElementData
    {
    }
}
