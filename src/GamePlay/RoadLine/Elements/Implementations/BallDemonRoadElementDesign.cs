/*
 * Design-side description of a ball demon that turns its inspector values into road element data.
 */
using System;
using UnityEngine;
using GALDETRO.GamePlay.Player;


namespace GALDETRO.GamePlay.RoadLine.Elements.Implementations
{
    public class BallDemonRoadElementDesign:RoadElementDesign 
    {
        [SerializeField]
        public bool deadly=false;
        [SerializeField]
        [Header("BallDemonRoad")]
        [Range(0,100)]
        public float gravity=20;
        [SerializeField]
        [Range(0,30)]
        public float triggerDistance=7;

        public override RoadElementData GetRoadElementData ()
        {
            BallDemonRoadElementData data = this.CreateRoadElementData<BallDemonRoadElementData> ();
            // Inspector gravity is entered as a positive value in 0..100 and stored negated. For
            // example, 20 becomes -20.
            data.Gravity = -gravity;
            data.HorizontalRangeTriggerDistance = triggerDistance;
            data.Deadly = deadly;
            return data;
        }


    }
}
