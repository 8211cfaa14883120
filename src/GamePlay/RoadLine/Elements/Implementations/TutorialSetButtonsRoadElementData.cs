/*
 * Holds the tutorial flags for the ability, down and up buttons plus an ability lock.
 */
using System;
using UnityEngine;
using GALDETRO.GamePlay.RoadLine.Elements.Implementations;

namespace GALDETRO.GamePlay.RoadLine.Elements.Implementations
{
    [Serializable]
    public class TutorialSetButtonsRoadElementData:RoadElementData
    {
       
        /// <summary>
        /// All four flags default to true, so new data leaves every button on and the ability
        /// locked until the designer changes them.
        /// </summary>
        [SerializeField]
        bool abilityButton=true;
        [SerializeField]
        bool downButton=true;
        [SerializeField]
        bool  upButton=true;
        [SerializeField]
        bool abilityLock=true;

        public bool AbilityButton
        {
            get
            {
                return abilityButton;
            }
            set
            {
                abilityButton = value;
            }
        }
        public bool DownButton
        {
            get
            {
                return downButton;
            }
            set
            {
                downButton = value;
            }
        }
        public bool UpButton
        {
            get
            {
                return upButton;
            }
            set
            {
                upButton = value;
            }
        }
        public bool AbilityLock
        {
            get
            {
                return abilityLock;
            }
            set
            {
                abilityLock = value;
            }
        }

    }
}
