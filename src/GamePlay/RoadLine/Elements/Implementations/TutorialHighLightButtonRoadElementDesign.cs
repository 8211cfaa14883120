/*
 * Design-side tutorial highlight element that supplies its inspector-edited data to the road.
 */
using UnityEngine;
using GALDETRO.GamePlay.RoadLine.Elements.Implementations;

namespace GALDETRO.GamePlay.RoadLine.Elements.Implementations
{
    public class TutorialHighLightButtonRoadElementDesign:RoadElementDesign 
    {

        [SerializeField]
        TutorialHighLightButtonRoadElementData data;

        public TutorialHighLightButtonRoadElementData Data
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
