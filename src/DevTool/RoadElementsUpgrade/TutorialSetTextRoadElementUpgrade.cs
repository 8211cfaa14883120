/*
 * Fills a TutorialSetTextRoadElementDesign's tutorial text from the assigned text item after
 * ApplyTransform runs with all three flags set; other design types make the cast throw.
 */
using UnityEngine;
using GALDETRO.GamePlay.Tutorial;
using GALDETRO.GamePlay.RoadLine.Elements.Implementations;
using GALDETRO.GamePlay.RoadLine.Elements;

namespace GALDETRO.DevTool.RoadElementsUpgrade{
public class TutorialSetTextRoadElementUpgrade : RoadElementUpgradeAssitant {
    [SerializeField] private TutorialTextRoadLineItem tutorialTextRoadLineItem;

    protected override void ProcessRoadElementDesign(RoadElementDesign roadElementDesign){
        ApplyTransform(roadElementDesign, true, true, true);

        ((TutorialSetTextRoadElementDesign)roadElementDesign).Data.TutorialText
           = tutorialTextRoadLineItem.TutorialText;
    }
}}
