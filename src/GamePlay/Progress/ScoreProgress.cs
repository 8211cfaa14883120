/*
 * Builds a score from distance travelled, coins hit and obstacles destroyed, each at its own
 * inspector rate. It reports the score as a whole number, either plain or with the player's level
 * bonus.
 */
using UnityEngine;

namespace GALDETRO.GamePlay.Progress {
    public class ScoreProgress : MonoBehaviour {
        [SerializeField]
        private float scorePerDistance;
        private float score;
        private bool newHighScore = false;
        [SerializeField]
        private float scorePerCoinHit = 1f;
        [SerializeField]
        private float scorePerOstacleDestroyed = 1f;


        public int Score {
            get {
                // Truncates, so 9.99 reads as 9.
                return (int)score;
            }
        }

        public int FinalScore {
            get {
                int playerLevel = GameSetting.CurrentSetting.PlayerLevel;
                // The bonus is computed from the truncated score and then added to it.
                return GameSetting.CurrentSetting.PlayerPrototype.GetBonusScore(Score, playerLevel) + Score;
            }
        }

        public bool NewHighScore {
            get {
                return newHighScore;
            }
            set {
                newHighScore = value;
            }
        }



        public void OnUpdateDistance(GaldetroEventParameter p) {
            // Example: at 0.5 score per distance unit, an increment of 4 adds 2.
            AddScore(p.Float * scorePerDistance);
        }


        public void OnHitCoin(GaldetroEventParameter p) {
            // Each coin hit adds a fixed amount, whatever coin value the event carries.
            AddScore(scorePerCoinHit);
        }


        public void OnObstacleDestroyed() {
            AddScore(scorePerOstacleDestroyed);
        }



        private void AddScore(float amount) {
            score += amount;
        }
    }
}
