/*
 * Marks the tutorial as passed, then ends the game at once, with no delay.
 */
using GALDETRO.PlayerProgress;
using UnityEngine;

namespace GALDETRO.GamePlay.GameLogicHelper {
    public class FinishTutorial : MonoBehaviour {
        public void Finish() {
            TutorialProgress.Instance.SetPassed();
            GameController.Current.EndGame();
        }
    }
}
