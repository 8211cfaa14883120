/*
 * Carries a baby dragon's attack countdown, horizontal trigger distance and deadly flag from its
 * design component to the spawned road element.
 */
using System;
using UnityEngine;
using GALDETRO.GamePlay.RoadLine.Elements.Implementations;

namespace GALDETRO.GamePlay.RoadLine.Elements.Implementations
{
    [Serializable]
    public class BabyDragonRoadElementData:RoadElementData
    {
        float timeToAttack;
        float triggerDistance;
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
        public float TimeToAttack
        {
            get
            {
                return timeToAttack;
            }
            set
            {
                timeToAttack = value;
            }
        }
        /// <summary>
        /// Exposed under a longer name than its field. The design sets it, and the element copies
        /// it into its horizontal range trigger.
        /// </summary>
        public float HorizontalTriggerDistance
        {
            get
            {
                return triggerDistance;
            }
            set
            {
                triggerDistance = value;
            }
        }




    }
}
