/*
 * Inspector values for the running enemy converted into data; speed goes in negated, so the
 * default 3 is stored as -3, while the trigger distance is copied unchanged.
 */
using UnityEngine;

namespace GALDETRO.GamePlay.RoadLine.Elements.Implementations
{
    public class GearSatanRunningRoadElementDesign : RoadElementDesign
    {
        [Header ("GearSatanRunning")]
        [SerializeField] [Range (0, 10)] public float speed = 3;
        [SerializeField] [Range (0, 20)] public float triggerDistance = 7;

        public override RoadElementData GetRoadElementData ( )
        {
            GearSatanRunningRoadElementData data = CreateRoadElementData <GearSatanRunningRoadElementData> ();

            data.Speed = -speed;
            data.HorizontalRangeTriggerDistance = triggerDistance;

            return data;
        }
    }
}
