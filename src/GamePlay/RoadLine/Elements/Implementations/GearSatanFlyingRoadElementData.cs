/*
 * Serializable settings for the flying enemy: signed horizontal speed, trigger distance and
 * whether contact is deadly, written by its design and read on each resurrection.
 */
using UnityEngine;

namespace GALDETRO.GamePlay.RoadLine.Elements.Implementations
{
    [System.Serializable]
    public class GearSatanFlyingRoadElementData : RoadElementData
    {
        private float speed;
        private float horizontalRangeTriggerDistance;
        private bool deadly;

        public bool Deadly
        {
            get { return deadly; }
            set { deadly = value; }
        }

        /// <summary>
        /// Signed; the design writes the negated inspector speed here.
        /// </summary>
        public float Speed
        {
            get
            {
                return speed;
            }

            set
            {
                speed = value;
            }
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
