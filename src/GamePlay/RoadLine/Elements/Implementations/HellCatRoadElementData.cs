/*
 * Serializable settings for the bobbing enemy, written once by its design and read by the element
 * on each resurrection; vertical values feed the up-down mover, horizontal ones the linear mover
 * and range trigger.
 */
using UnityEngine;

namespace GALDETRO.GamePlay.RoadLine.Elements.Implementations
{
    [System.Serializable]
    public class HellCatRoadElementData : RoadElementData
    {
        /// <summary>
        /// Lower and upper vertical bounds for the up-down mover; the design's inspector limits
        /// minY to -5..0 and maxY to 0..5.
        /// </summary>
        private float minY;
        private float maxY;
        /// <summary>
        /// Length of one up-down cycle, passed straight to the mover.
        /// </summary>
        private float periodDuration;
        /// <summary>
        /// Start point between the bounds, 0 to 1 in the design; its gizmo draws 0 at the minY end
        /// and 1 at the maxY end.
        /// </summary>
        private float initialPosition;
        private bool initialDirection;
        /// <summary>
        /// Signed; the design stores the negated inspector value.
        /// </summary>
        private float horizontalSpeed;
        private float horizontalTriggerDistance;

        public float MinY
        {
            get
            {
                return minY;
            }

            set
            {
                minY = value;
            }
        }

        public float MaxY
        {
            get
            {
                return maxY;
            }

            set
            {
                maxY = value;
            }
        }

        public float PeriodDuration
        {
            get
            {
                return periodDuration;
            }

            set
            {
                periodDuration = value;
            }
        }

        public float InitialPosition
        {
            get
            {
                return initialPosition;
            }

            set
            {
                initialPosition = value;
            }
        }

        public bool InitialDirection
        {
            get
            {
                return initialDirection;
            }

            set
            {
                initialDirection = value;
            }
        }

        public float HorizontalSpeed
        {
            get
            {
                return horizontalSpeed;
            }

            set
            {
                horizontalSpeed = value;
            }
        }

        public float HorizontalTriggerDistance
        {
            get { return horizontalTriggerDistance; }
            set { horizontalTriggerDistance = value; }
        }
    }
}
