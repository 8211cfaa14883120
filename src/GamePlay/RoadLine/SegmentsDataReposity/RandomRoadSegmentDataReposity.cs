/*
 * Serves road segment data picked uniformly at random, with repeats, from a list of text assets
 * that Initialize loads through the cached RoadSegmentData.GetFromTextAsset. The same instance is
 * returned whenever its asset is picked again.
 */
using System.Collections.Generic;
using UnityEngine;

namespace GALDETRO.GamePlay.RoadLine.SegmentsDataReposity
{
    [CreateAssetMenu(menuName = "RoadSegmentData reposity/Random reposity")]
    public class RandomRoadSegmentDataReposity : RoadSegmentDataReposity
    {
        [SerializeField]
        private List<TextAsset> roadSegmentsDataTextAsset;

        private List<RoadSegmentData> roadSegmentsData;
        private int currentIndex;

        public override void Initialize()
        {
            currentIndex = 0;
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
            // The int overload excludes the upper bound, so every loaded entry can be chosen.
            int targetIndex = UnityEngine.Random.Range(0, roadSegmentsData.Count);
            return roadSegmentsData[targetIndex];
        }
    }
}
