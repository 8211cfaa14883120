/*
 * Holds which tutorial button to highlight and the prompt message shown with it.
 */
using System;
using UnityEngine;
using GALDETRO.GamePlay.RoadLine.Elements.Implementations;

namespace GALDETRO.GamePlay.RoadLine.Elements.Implementations
{
    [Serializable]
    public class TutorialHighLightButtonRoadElementData:RoadElementData
    {
        /// <summary>
        /// Only the inspector enforces the 0..2 range; the setter accepts any int.
        /// </summary>
        [SerializeField]
        [Header("0 = ability, 1 = up, 2 = down")]
        [Range(0,2)]
        int buttonToHighLight;
        /// <summary>
        /// The placeholder text stays in effect until a designer replaces it.
        /// </summary>
        [SerializeField]
        string messageText="[prompt message here]";

        public int ButtonToHighLight
        {
            get
            {
                return buttonToHighLight;
            }
            set
            {
                buttonToHighLight = value;
            }
        }
        public string MessageText
        {
            get
            {
                return messageText;
            }
            set
            {
                messageText = value;
            }
        }
    }
}
