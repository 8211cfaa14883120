/*
 * Places a speed-up pickup and copies its added speed into the PlayerSpeedUp component.
 */
using UnityEngine;
using GALDETRO.GamePlay.RoadLine.Elements.Implementations;
using GALDETRO.GamePlay.GameLogicHelper;
using GALDETRO.GamePlay.Movement;
using GALDETRO.GamePlay.Player;

namespace GALDETRO.GamePlay.RoadLine.Elements.Implementations
{
    public class PlayerSpeedUpRoadElement:RoadElement
    {
        [SerializeField]
        PlayerSpeedUp playerSpeedUp;


        protected override void OnResurrect (RoadElementData data,Vector2 roadSegmentPosition)
        {
            PlayerSpeedUpRoadElementData realData = data as PlayerSpeedUpRoadElementData;
            ApplyTransformData (data,roadSegmentPosition);
            // SpeedToAdd, limited to 0..10 in the inspector, becomes the component's AddingSpeed.
            playerSpeedUp.AddingSpeed = realData.SpeedToAdd;
        }
    }
}
