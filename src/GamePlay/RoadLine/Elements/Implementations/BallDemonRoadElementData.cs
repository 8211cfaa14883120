/*
 * Carries a ball demon's bounce gravity, horizontal trigger distance and deadly flag from its
 * design component to the spawned road element.
 */
using System;

namespace GALDETRO.GamePlay.RoadLine.Elements.Implementations
{
    [Serializable]
    public class BallDemonRoadElementData:RoadElementData
    {
        float gravity;
        float horizontalRangeTriggerDistance;
        bool deadly;
        public bool Deadly
        {
            get
            {
                return deadly;
            }
            set
            {
                deadly = value;
            }
        }
        /// <summary>
        /// Holds gravity with the sign the design gives it, which is negative whenever the
        /// inspector value is positive.
        /// </summary>
        public float Gravity
        {
            get
            {
                return gravity;
            }
            set
            {
                gravity = value;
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
