/*
 * Holds the speed a speed-up pickup adds, 2 by default.
 */
using System;
using UnityEngine;
using GALDETRO.GamePlay.RoadLine.Elements.Implementations;

namespace GALDETRO.GamePlay.RoadLine.Elements.Implementations
{
    [Serializable]
    public class PlayerSpeedUpRoadElementData:RoadElementData
    {
        [SerializeField]
        [Range(0,10)]
        float speedToAdd = 2;

        public float SpeedToAdd
        {
            get
            {
                return speedToAdd;
            }
            set
            {
                speedToAdd = value;
            }
        }


    }
}
