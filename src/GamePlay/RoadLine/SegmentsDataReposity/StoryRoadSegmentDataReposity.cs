/*
 * Serves road segment data from a list of text assets in list order, once each, and returns null
 * when the list is exhausted so that the base class substitutes an empty segment. Initialize loads
 * the list and rewinds to the first entry, which is how the endless repository replays a loop set.
 */
using System.Collections.Generic;
using UnityEngine;

namespace GALDETRO.GamePlay.RoadLine.SegmentsDataReposity
{
    [CreateAssetMenu(menuName = "RoadSegmentData reposity/Story reposity")]
    public class StoryRoadSegmentDataReposity : RoadSegmentDataReposity
    {
        [SerializeField]
        private List<TextAsset> roadSegmentsDataTextAsset;

        private List<RoadSegmentData> roadSegmentsData;
        private int currentIndex;

        public bool NextRoadSegmentsDataAvailable
        {
            get
            {
                // False once every entry has been handed out; the endless repository reads it to
                // move to its next set.
                return currentIndex < roadSegmentsData.Count;
            }
        }

        public override void Initialize()
        {
            currentIndex = 0;
            // Reloading goes through the per-asset cache, so a replay yields the same data
            // instances.
            GetRoadSegmentsData();
        }

        private void GetRoadSegmentsData()
        {
            roadSegmentsData = new List<RoadSegmentData>();
            for (int i = 0; i < roadSegmentsDataTextAsset.Count; i++)
            {
                roadSegmentsData.Add(RoadSegmentData.GetFromTextAsset(roadSegmentsDataTextAsset[i]));
            }
        }

        protected override RoadSegmentData OnNextRoadSegmentData()
        {
            if (currentIndex >= roadSegmentsData.Count)
            {
                return null;
            }
            RoadSegmentData data = roadSegmentsData[currentIndex];
            currentIndex++;
            return data;
        }
    }
}
