/*
 * Places a tutorial element that sets which ability, up and down buttons are enabled and whether
 * the ability is locked.
 */
using UnityEngine;
using GALDETRO.GamePlay.Tutorial;

namespace GALDETRO.GamePlay.RoadLine.Elements.Implementations
{
    public class TutorialSetButtonsRoadElement:RoadElement
    {
        
        [SerializeField]
        TutorialButtonsActivationRoadLineItem tutorialButtonsActivationRoadLineItem;


        protected override void OnResurrect (RoadElementData data,Vector2 roadSegmentPosition)
        {
            TutorialSetButtonsRoadElementData realData = data as TutorialSetButtonsRoadElementData;
            ApplyTransformData (data,roadSegmentPosition);
            // Copies all four flags on every resurrection, so a reused element never keeps
            // settings from its previous data.
            tutorialButtonsActivationRoadLineItem.AbilityButton=realData.AbilityButton;
            tutorialButtonsActivationRoadLineItem.DownButton = realData.DownButton;
            tutorialButtonsActivationRoadLineItem.UpButton = realData.UpButton;
            tutorialButtonsActivationRoadLineItem.AbilityLock = realData.AbilityLock;
          

        }
    }
}
