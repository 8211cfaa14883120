/*
 * Fills a TutorialHighLightButtonRoadElementDesign from the assigned highlight item:
 * ApplyTransform runs with all three flags set, then the item's button and message text are copied
 * into the design's Data.
 */
using UnityEngine;
using GALDETRO.GamePlay.Tutorial;
using GALDETRO.GamePlay.RoadLine.Elements.Implementations;
using GALDETRO.GamePlay.RoadLine.Elements;

namespace GALDETRO.DevTool.RoadElementsUpgrade{
public class TutorialHighLightButtonRoadElementUpgrade : RoadElementUpgradeAssitant {
    [SerializeField] private TutorialButtonsHighlightRoadLineItem tutorialButtonsHighlightItem;

    protected override void ProcessRoadElementDesign(GamePlay.RoadLine.Elements.RoadElementDesign roadElementDesign){
        ApplyTransform(roadElementDesign, true, true, true);

        // The cast throws InvalidCastException when the design is of another type.
        var tutorialHighLightButtonRoadElementData = ((TutorialHighLightButtonRoadElementDesign)roadElementDesign).Data;

        tutorialHighLightButtonRoadElementData.ButtonToHighLight = tutorialButtonsHighlightItem.Button;
        tutorialHighLightButtonRoadElementData.MessageText = tutorialButtonsHighlightItem.MessageText;
    }
}}
