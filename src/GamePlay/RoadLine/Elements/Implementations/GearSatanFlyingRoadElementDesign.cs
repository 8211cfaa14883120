/*
 * Inspector settings for the flying enemy, turned into its data when the road is built; speed is
 * saved negated, so the default 3 becomes -3.
 */
using UnityEngine;

namespace GALDETRO.GamePlay.RoadLine.Elements.Implementations
{
    public class GearSatanFlyingRoadElementDesign : RoadElementDesign
    {
        /// <summary>
        /// Sits outside the GearSatanFlying header; true makes contact a deadly hit instead of a
        /// semi-deadly one.
        /// </summary>
        [SerializeField] public bool deadly = false;

        [Header ("GearSatanFlying")]
        [SerializeField] [Range (0, 10)] public float speed = 3;
        [SerializeField] [Range (0, 20)] public float triggerDistance = 7;

        public override RoadElementData GetRoadElementData ( )
        {
            GearSatanFlyingRoadElementData data = CreateRoadElementData<GearSatanFlyingRoadElementData> ();
            data.Speed = -speed;
            data.HorizontalRangeTriggerDistance = triggerDistance;
            data.Deadly = deadly;
            return data;
        }
    }
}
