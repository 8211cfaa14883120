/*
 * Design-side speed-up element that supplies its inspector-edited data to the road.
 */
using UnityEngine;
using GALDETRO.GamePlay.RoadLine.Elements.Implementations;
using GALDETRO.GamePlay.Movement;
using GALDETRO.GamePlay.Player;


namespace GALDETRO.GamePlay.RoadLine.Elements.Implementations
{
    public class PlayerSpeedUpRoadElementDesign:RoadElementDesign
    {
        [SerializeField]
        PlayerSpeedUpRoadElementData playerSpeedUpData;

        public PlayerSpeedUpRoadElementData PlayerSpeedUpData
        {
            get
            {
                return playerSpeedUpData;
            }
            set
            {
                playerSpeedUpData = value;
            }
        }

        public override RoadElementData GetRoadElementData ()
        {
            // Fills the basic fields on the serialized instance and returns that same object, so
            // every call shares one data instance.
            FillBasicRoadElementData (PlayerSpeedUpData);

            return PlayerSpeedUpData;

        }
    }
}
