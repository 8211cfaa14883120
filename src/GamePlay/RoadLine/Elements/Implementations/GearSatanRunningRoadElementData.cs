/*
 * Serializable settings for the running enemy, a signed horizontal speed and a trigger distance,
 * filled by its design and read by the element when it is resurrected.
 */
using UnityEngine;

namespace GALDETRO.GamePlay.RoadLine.Elements.Implementations
{
    [System.Serializable]
    public class GearSatanRunningRoadElementData : RoadElementData
    {
        private float speed;
        private float horizontalRangeTriggerDistance;

        public float Speed
        {
            get { return speed; }
            set { speed = value; }
        }

        public float HorizontalRangeTriggerDistance
        {
            get
            {
                return horizontalRangeTriggerDistance;
            }

            set
            {
                horizontalRangeTriggerDistance = value;
            }
        }
    }
}
