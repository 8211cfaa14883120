/*
 * Places a tutorial element and gives its text item the tutorial text from the data.
 */
using UnityEngine;
using GALDETRO.GamePlay.Tutorial;

namespace GALDETRO.GamePlay.RoadLine.Elements.Implementations
{
    public class TutorialSetTextRoadElement:RoadElement
    {
        [SerializeField]
        TutorialTextRoadLineItem tutorialTextRoadLineItem;
        protected override void OnResurrect (RoadElementData data,Vector2 roadSegmentPosition)
        {
            // The as-cast yields null for any other data type, so this element must be given
            // TutorialSetTextRoadElementData.
            TutorialSetTextRoadElementData realData = data as TutorialSetTextRoadElementData;
            ApplyTransformData (data,roadSegmentPosition);
            tutorialTextRoadLineItem.TutorialText=realData.TutorialText;
          


        }
    }
}
