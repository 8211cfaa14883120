/*
 * Serializable spear settings passed from design to element: a signed speed, a trigger distance,
 * and two phase timings that become countdowns on the spear's time triggers.
 */
using UnityEngine;

namespace GALDETRO.GamePlay.RoadLine.Elements.Implementations
{
    [System.Serializable]
    public class SpearRoadElementData : RoadElementData
    {
        private float speed;
        private float horizontalRangeTriggerDistance;
        private float timeFromAppearToCritical;
        private float timeFromCriticalToAction;

        /// <summary>
        /// Signed; the design writes the negated inspector value, so the default 30 arrives as -30.
        /// </summary>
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

        /// <summary>
        /// Countdown for the first time trigger; the design's inspector keeps it between 1 and 5.
        /// </summary>
        public float TimeFromAppearToCritical
        {
            get
            {
                return timeFromAppearToCritical;
            }
            set
            {
                timeFromAppearToCritical = value;
            }
        }

        /// <summary>
        /// Countdown for the second time trigger, kept between 0.5 and 2 by the design's inspector
        /// range.
        /// </summary>
        public float TimeFromCriticalToAction
        {
            get
            {
                return timeFromCriticalToAction;
            }

            set
            {
                timeFromCriticalToAction = value;
            }
        }
    }
}
