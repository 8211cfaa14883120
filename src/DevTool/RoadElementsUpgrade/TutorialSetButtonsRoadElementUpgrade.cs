/*
 * Fills a TutorialSetButtonsRoadElementDesign from the assigned activation item, after calling
 * ApplyTransform with all three flags set.
 */
using UnityEngine;
using GALDETRO.GamePlay.RoadLine.Elements.Implementations;
using GALDETRO.GamePlay.Tutorial;

namespace GALDETRO.DevTool.RoadElementsUpgrade{
public class TutorialSetButtonsRoadElementUpgrade : RoadElementUpgradeAssitant {
    [SerializeField] private TutorialButtonsActivationRoadLineItem tutorialButtonsActivationItem;

    protected override void ProcessRoadElementDesign(GamePlay.RoadLine.Elements.RoadElementDesign roadElementDesign){
        ApplyTransform(roadElementDesign, true, true, true);

        // The cast throws InvalidCastException for any other design type.
        var tutorialSetButtonsRoadElementData = ((TutorialSetButtonsRoadElementDesign)roadElementDesign).Data;

        // The ability, down and up button settings and the ability lock are copied one for one
        // from the item.
        tutorialSetButtonsRoadElementData.AbilityButton = tutorialButtonsActivationItem.AbilityButton;
        tutorialSetButtonsRoadElementData.DownButton = tutorialButtonsActivationItem.DownButton;
        tutorialSetButtonsRoadElementData.UpButton = tutorialButtonsActivationItem.UpButton;

        tutorialSetButtonsRoadElementData.AbilityLock = tutorialButtonsActivationItem.AbilityLock;
    }
}}
