/*
 * Places a tutorial element and passes it the button to highlight and the message to show.
 */
using UnityEngine;
using GALDETRO.GamePlay.Tutorial;

namespace GALDETRO.GamePlay.RoadLine.Elements.Implementations
{
    public class TutorialHighLightButtonRoadElement:RoadElement
    {
        [SerializeField]
        TutorialButtonsHighlightRoadLineItem tutorialButtonsHighlightRoadLineItem;
        protected override void OnResurrect (RoadElementData data,Vector2 roadSegmentPosition)
        {
            TutorialHighLightButtonRoadElementData realData = data as TutorialHighLightButtonRoadElementData;
            ApplyTransformData (data,roadSegmentPosition);
            // Passed on as a raw int index; the range is enforced only by the inspector.
            tutorialButtonsHighlightRoadLineItem.Button=realData.ButtonToHighLight;
            tutorialButtonsHighlightRoadLineItem.MessageText = realData.MessageText;
        }

    }
}
