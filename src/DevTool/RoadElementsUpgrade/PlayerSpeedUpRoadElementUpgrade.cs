/*
 * Fills a PlayerSpeedUpRoadElementDesign from the assigned PlayerSpeedUp: it calls ApplyTransform
 * with all flags set, then copies the adding speed. Other design types fail the cast.
 */
using UnityEngine;
using GALDETRO.GamePlay.RoadLine.Elements.Implementations;
using GALDETRO.GamePlay.GameLogicHelper;

namespace GALDETRO.DevTool.RoadElementsUpgrade{
public class PlayerSpeedUpRoadElementUpgrade : RoadElementUpgradeAssitant {
    [SerializeField] private PlayerSpeedUp playerSpeedUp;

    protected override void ProcessRoadElementDesign(GamePlay.RoadLine.Elements.RoadElementDesign roadElementDesign){
        ApplyTransform(roadElementDesign, true, true, true);

        ((PlayerSpeedUpRoadElementDesign)roadElementDesign).PlayerSpeedUpData.SpeedToAdd = playerSpeedUp.AddingSpeed;
    }
}}
