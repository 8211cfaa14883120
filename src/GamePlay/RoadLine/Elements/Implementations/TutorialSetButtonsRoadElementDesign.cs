/*
 * Design-side tutorial button element that supplies its inspector-edited flags to the road.
 */
using UnityEngine;
using GALDETRO.GamePlay.RoadLine.Elements.Implementations;
using GALDETRO.GamePlay.Powerup;

namespace GALDETRO.GamePlay.RoadLine.Elements.Implementations
{
    public class TutorialSetButtonsRoadElementDesign:RoadElementDesign
    {
        [SerializeField]
        TutorialSetButtonsRoadElementData data;

   
        public TutorialSetButtonsRoadElementData Data
        {
            get
            {
                return data;
            }
            set
            {
                data = value;
            }
        }
        public override RoadElementData GetRoadElementData ()
        {
            // Fills and returns the same serialized instance on every call, not a copy.
            FillBasicRoadElementData (Data);
            return Data;
        }



    }
}
