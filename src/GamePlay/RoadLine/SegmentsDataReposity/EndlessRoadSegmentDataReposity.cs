/*
 * Serves road segment data for endless mode from story repositories. Initialize picks one random
 * repository from each run of consecutive entries in allStoryRoadSegmentsData that share a level
 * in the parallel levels list. Those picks are served in order. After the last pick it keeps
 * drawing a random repository from loopRoadSegmentsData, re-initializing it so it replays from its
 * first segment. Each call forwards to the current repository and moves on when that repository
 * reports no more data.
 */
using System.Collections.Generic;
using UnityEngine;

namespace GALDETRO.GamePlay.RoadLine.SegmentsDataReposity
{
    [CreateAssetMenu(menuName = "RoadSegmentData reposity/Endless reposity")]
    public class EndlessRoadSegmentDataReposity : RoadSegmentDataReposity
    {
        /// <summary>
        /// The repositories picked for this run, each played once in list order.
        /// </summary>
        private List<StoryRoadSegmentDataReposity> oneTimeRoadSegmentsData;
        private int currentOneTimeRoadSegmentsDataIndex;
        private StoryRoadSegmentDataReposity currentStoryRoadSegmentDataReposity;

        [SerializeField]
        private List<StoryRoadSegmentDataReposity> allStoryRoadSegmentsData = new List<StoryRoadSegmentDataReposity>();

        /// <summary>
        /// Parallel to allStoryRoadSegmentsData: entry i is the level of set i, and
        /// CheckCountMismatch requires equal counts.
        /// </summary>
        [SerializeField]
        private List<int> levels = new List<int>();

        [SerializeField]
        private List<StoryRoadSegmentDataReposity> loopRoadSegmentsData = new List<StoryRoadSegmentDataReposity>();

        public override void Initialize()
        {
            CheckCountMismatch();
            PickOneTimeRoadSegmentsData();
            InitializeStoryRoadSegmentDataReposities();
            currentOneTimeRoadSegmentsDataIndex = 0;
            // Starts at the first pick; Initialize needs at least one entry in
            // allStoryRoadSegmentsData, since PickOneTimeRoadSegmentsData builds no list
            // otherwise.
            currentStoryRoadSegmentDataReposity = oneTimeRoadSegmentsData[0];
        }

        private void CheckCountMismatch()
        {
            if (allStoryRoadSegmentsData.Count != levels.Count)
            {
                throw new System.Exception("EndlessRoadSegmentDataReposity.Initialize: allStoryRoadSegmentsData.Count != levels.Count");
            }
        }

        /// <summary>
        /// Picks one random set from each run of entries that share a level, in list order.
        /// </summary>
        private void PickOneTimeRoadSegmentsData()
        {
            if (allStoryRoadSegmentsData.Count == 0)
            {
                return;
            }
            int level = levels[0];
            int index = 0;
            oneTimeRoadSegmentsData = new List<StoryRoadSegmentDataReposity>();
            for (int itemIndex = 0; itemIndex < allStoryRoadSegmentsData.Count; itemIndex++)
            {
                // Only adjacent equal levels form a run; levels 1, 2, 1 give three separate picks.
                if (level != levels[itemIndex])
                {
                    // Random.Range with ints excludes its upper bound, so this picks from the run
                    // that just ended. Example: levels 1, 1, 2, 3, 3 pick one of entries 0–1 at
                    // item 2, entry 2 at item 3, and one of entries 3–4 at the last item, giving
                    // three picks.
                    int sampleIndex = Random.Range(index, itemIndex);
                    oneTimeRoadSegmentsData.Add(allStoryRoadSegmentsData[sampleIndex]);
                    index = itemIndex;
                    level = levels[itemIndex];
                }
                if (itemIndex == allStoryRoadSegmentsData.Count - 1)
                {
                    // The last run has no later level change to close it, so it is closed here,
                    // with itemIndex + 1 as the exclusive bound.
                    int sampleIndex = Random.Range(index, itemIndex + 1);
                    oneTimeRoadSegmentsData.Add(allStoryRoadSegmentsData[sampleIndex]);
                }
            }
        }

        private void InitializeStoryRoadSegmentDataReposities()
        {
            for (int i = 0; i < oneTimeRoadSegmentsData.Count; i++)
            {
                // Every picked and loop repository is loaded up front; loop repositories are
                // initialized again each time they are drawn.
                oneTimeRoadSegmentsData[i].Initialize();
            }
            for (int i = 0; i < loopRoadSegmentsData.Count; i++)
            {
                loopRoadSegmentsData[i].Initialize();
            }
        }

        protected override RoadSegmentData OnNextRoadSegmentData()
        {
            // Switches only when the current repository is exhausted; if the next one is empty
            // too, its own NextRoadSegmentData returns an empty segment.
            if (!currentStoryRoadSegmentDataReposity.NextRoadSegmentsDataAvailable)
            {
                GetNextStoryRoadSegmentDataReposity();
            }

            return currentStoryRoadSegmentDataReposity.NextRoadSegmentData();
        }

        private void GetNextStoryRoadSegmentDataReposity()
        {
            currentOneTimeRoadSegmentsDataIndex++;
            if (currentOneTimeRoadSegmentsDataIndex < oneTimeRoadSegmentsData.Count)
            {
                currentStoryRoadSegmentDataReposity = oneTimeRoadSegmentsData[currentOneTimeRoadSegmentsDataIndex];
                return;
            }
            // Drawn with replacement, so the same loop repository can follow itself;
            // re-initializing rewinds its index to replay it.
            int loopSegmentIndex = Random.Range(0, loopRoadSegmentsData.Count);
            currentStoryRoadSegmentDataReposity = loopRoadSegmentsData[loopSegmentIndex];
            currentStoryRoadSegmentDataReposity.Initialize();
        }
    }
}
