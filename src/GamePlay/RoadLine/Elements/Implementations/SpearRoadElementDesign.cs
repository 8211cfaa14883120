/*
 * Inspector values for a spear, converted into SpearRoadElementData when the road is built; timing
 * values and trigger distance are copied unchanged and speed is negated.
 */
using UnityEngine;

namespace GALDETRO.GamePlay.RoadLine.Elements.Implementations
{
    public class SpearRoadElementDesign : RoadElementDesign
    {
        [Header ("Spear")]
        [SerializeField] [Range (0, 30)] public float speed = 30;
        [SerializeField] [Range (0, 20)] public float triggerDistance = 4;

        [Header ("Timing")]
        [SerializeField] [Range (1.0f, 5.0f)] public float timeFromAppearToCritical = 2.6f;
        [SerializeField] [Range (0.5f, 2.0f)] public float timeFromCriticalToAction = 1.0f;

        public override RoadElementData GetRoadElementData ( )
        {
            SpearRoadElementData data = CreateRoadElementData<SpearRoadElementData>();

            // Negation turns the default 30 into -30, the signed value the spear's mover receives.
            data.Speed = -speed;
            data.HorizontalRangeTriggerDistance = triggerDistance;
            data.TimeFromAppearToCritical = timeFromAppearToCritical;
            data.TimeFromCriticalToAction = timeFromCriticalToAction;

            return data;
        }
    }
}
