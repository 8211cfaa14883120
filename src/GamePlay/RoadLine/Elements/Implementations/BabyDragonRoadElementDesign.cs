/*
 * Design-side description of a baby dragon that turns its inspector values into road element data.
 */
using System;
using UnityEngine;
using GALDETRO.GamePlay.Player;
using GALDETRO.GamePlay.GameLogicHelper;

namespace GALDETRO.GamePlay.RoadLine.Elements.Implementations
{
    public class BabyDragonRoadElementDesign:RoadElementDesign 
    {
        [SerializeField]
        public bool deadly=false;
        [SerializeField]
        [Header("BabyDragon")]
        [Range(0.5f,10)]
        public float timeToAttack=2f;
        [SerializeField]
        [Range(0.5f,30)]
        public float triggerDistance=7;
        /// <summary>
        /// Fills the object from CreateRoadElementData with the inspector values. With the defaults
        /// that gives a 2s countdown, a trigger distance of 7 and a not-deadly hit.
        /// </summary>
        public override RoadElementData GetRoadElementData ()
        {
            BabyDragonRoadElementData data = CreateRoadElementData<BabyDragonRoadElementData> ();

            data.TimeToAttack = timeToAttack;
            data.HorizontalTriggerDistance = triggerDistance;
            data.Deadly = deadly;
            return data;
        }


    }
}
