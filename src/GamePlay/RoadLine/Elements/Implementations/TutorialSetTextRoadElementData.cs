/*
 * Holds the text a tutorial text element displays.
 */
using System;
using UnityEngine;
using GALDETRO.GamePlay.RoadLine.Elements.Implementations;

namespace GALDETRO.GamePlay.RoadLine.Elements.Implementations
{
    [Serializable]
    public class TutorialSetTextRoadElementData:RoadElementData
    {
        [SerializeField]
        string tutorialText="[Enter tutorial text here]";

        public string TutorialText
        {
            get
            {
                return tutorialText;
            }
            set
            {
                tutorialText = value;
            }

        }
    }
}
