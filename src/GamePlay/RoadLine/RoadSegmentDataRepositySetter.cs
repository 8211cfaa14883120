/*
 * Chooses on Awake which road segment data repository the sibling RoadSegmentsSpawner reads from,
 * based on the current game setting's mode. Tutorial, endless and test each use a fixed asset,
 * while story uses the entry of the story list at the setting's story id. The chosen repository is
 * initialized before it is given to the spawner, and Awake throws if the mode has no case here or
 * its asset is not assigned.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using GALDETRO.GamePlay.RoadLine.SegmentsDataReposity;

namespace GALDETRO.GamePlay.RoadLine
{
    [RequireComponent(typeof(RoadSegmentsSpawner))]
    public class RoadSegmentDataRepositySetter : MonoBehaviour
    {
        #region Private fields

        [SerializeField]
        [Space]
        private RoadSegmentDataReposity tutorialReposity;

        [SerializeField]
        [Space]
        private RoadSegmentDataReposity endlessReposity;

        [SerializeField]
        [Space]
        private RoadSegmentDataReposity testReposity;

        [SerializeField]
        [Space]
        private List<RoadSegmentDataReposity> storyReposities = new List<RoadSegmentDataReposity>();

        #endregion

        #region Public properties

        public RoadSegmentDataReposity EndlessReposity
        {
            get
            {
                return endlessReposity;
            }
        }

        #endregion

        private void Awake()
        {
            SetRoadSegmentReposity();
        }

        private void SetRoadSegmentReposity()
        {
            RoadSegmentDataReposity roadSegmentDataReposity = GetRoadSegmentsReposity();
            // Runs before the spawner receives the repository.
            roadSegmentDataReposity.Initialize();
            GetComponent<RoadSegmentsSpawner>().RoadSegmentDataReposity = roadSegmentDataReposity;
        }

        private RoadSegmentDataReposity GetRoadSegmentsReposity()
        {
            RoadSegmentDataReposity roadSegmentDataReposity = null;
            // Reads GameSetting.CurrentSetting without a null check, so a current setting must
            // exist by this Awake.
            switch (GameSetting.CurrentSetting.GameMode)
            {
                case GameMode.Tutorial:
                    roadSegmentDataReposity = tutorialReposity;
                    break;
                case GameMode.Story:
                    roadSegmentDataReposity = GetStoryModeRoadSegmentsReposity();
                    break;
                case GameMode.Endless:
                    roadSegmentDataReposity = EndlessReposity;
                    break;
                case GameMode.Test:
                    roadSegmentDataReposity = testReposity;
                    break;
            }
            // An unassigned asset and a mode missing from the switch both end up here as null.
            if (roadSegmentDataReposity == null)
            {
                throw new Exception("RoadSegmentDataRepositySetter does not cover all GameMode.");
            }            
            return roadSegmentDataReposity;
        }

        private RoadSegmentDataReposity GetStoryModeRoadSegmentsReposity()
        {
            int storyId = GameSetting.CurrentSetting.StoryId;
            // The story id is used directly as a list index; an id outside 0 to Count - 1 throws.
            return storyReposities[storyId];
        }
    }
}
