/*
 * Serializable settings for the vertically moving enemy: how far down it travels, how long the
 * move takes and how near the trigger reacts, copied from its design.
 */
using UnityEngine;

namespace GALDETRO.GamePlay.RoadLine.Elements.Implementations
{
    [System.Serializable]
    public class HellBoyRoadElementData : RoadElementData
    {
        private float movingDuration;
        private float movingDistance;
        private float horizontalTriggerDistance;

        public float HorizontalTriggerDistance
        {
            get { return horizontalTriggerDistance; }
            set { horizontalTriggerDistance = value; }
        }

        public float MovingDuration
        {
            get { return movingDuration; }
            set { movingDuration = value; }
        }

        /// <summary>
        /// World units below the start point; the element subtracts it along y.
        /// </summary>
        public float MovingDistance
        {
            get
            {
                return movingDistance;
            }

            set
            {
                movingDistance = value;
            }
        }
    }
}
