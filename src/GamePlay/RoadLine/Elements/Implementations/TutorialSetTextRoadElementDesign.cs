/*
 * Design-side tutorial text element that supplies its inspector-edited text to the road.
 */
using UnityEngine;
using GALDETRO.GamePlay.RoadLine.Elements.Implementations;

namespace GALDETRO.GamePlay.RoadLine.Elements.Implementations
{
    public class TutorialSetTextRoadElementDesign:RoadElementDesign
    {
        [SerializeField]
        TutorialSetTextRoadElementData data;


        public TutorialSetTextRoadElementData Data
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
