using UnityEngine;

namespace GALDETRO.PlayerProgress {
    /// <summary>
    /// Which stories have been finished, kept in PlayerPrefs under "StoryFinished_" and the story
    /// id.
    /// </summary>
    public class StoryProgress {
        private const string FinishedKeyPrefix = "StoryFinished_";

        private static readonly StoryProgress instance = new StoryProgress();

        public static StoryProgress Instance {
            get {
                return instance;
            }
        }


        public void FinishStory(int storyId) {
            PlayerPrefs.SetInt(FinishedKeyPrefix + storyId, 1);
            PlayerPrefs.Save();
        }
    }
}
