/*
 * Passes its inspector-edited coin data to the road after filling in the basic element fields.
 */
using UnityEngine;
using GALDETRO.GamePlay.Player;
using GALDETRO.GamePlay.RoadLine.Elements;
using GALDETRO.GamePlay.RoadLine.Elements.Implementations;
namespace GALDETRO.GamePlay.RoadLine.Elements.Implementations
{
    public class CoinRoadElementDesign:RoadElementDesign
    {

        [SerializeField]
        public CoinRoadElementData data;

        public override RoadElementData GetRoadElementData ()
        {
            // Fills and returns the same serialized instance on every call, not a copy.
            FillBasicRoadElementData (data);
            return data;
        }
    }
}
