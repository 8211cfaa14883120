using UnityEngine;

namespace GALDETRO.PlayerProgress {
    /// <summary>
    /// Whether the tutorial has been passed, kept in PlayerPrefs.
    /// </summary>
    public class TutorialProgress {
        private const string PassedKey = "TutorialPassed";

        private static readonly TutorialProgress instance = new TutorialProgress();

        public static TutorialProgress Instance {
            get {
                return instance;
            }
        }

        public bool Passed {
            get {
                return PlayerPrefs.GetInt(PassedKey, 0) == 1;
            }
        }


        public void SetPassed() {
            PlayerPrefs.SetInt(PassedKey, 1);
            PlayerPrefs.Save();
        }
    }
}
