using GALDETRO.GamePlay.Progress;
using UnityEngine;

namespace GALDETRO.GamePlay {
    /// <summary>
    /// Writes the session's coins and high score to PlayerPrefs when the game ends.
    /// </summary>
    public class SaveGameProgress : MonoBehaviour {
        private const string CoinsKey = "Coins";
        private const string HighScoreKey = "HighScore";

        [SerializeField]
        private CoinProgress coinProgress;
        [SerializeField]
        private ScoreProgress scoreProgress;


        /// <summary>
        /// Coins are added to the saved total (when the setting allows); the score replaces the
        /// high score only when it beats it, and then marks NewHighScore.
        /// </summary>
        public void Save() {
            if (GameSetting.CurrentSetting.SaveCoins) {
                PlayerPrefs.SetInt(CoinsKey, PlayerPrefs.GetInt(CoinsKey, 0) + coinProgress.FinalCoins);
            }

            int finalScore = scoreProgress.FinalScore;
            if (finalScore > PlayerPrefs.GetInt(HighScoreKey, 0)) {
                PlayerPrefs.SetInt(HighScoreKey, finalScore);
                scoreProgress.NewHighScore = true;
            }

            PlayerPrefs.Save();
        }
    }
}
