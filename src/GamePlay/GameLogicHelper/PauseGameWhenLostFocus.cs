using UnityEngine;

namespace GALDETRO.GamePlay.GameLogicHelper {
    /// <summary>
    /// Pauses only while Playing; getting focus back does not resume the game.
    /// </summary>
    public class PauseGameWhenLostFocus : MonoBehaviour {

        [SerializeField]
        private bool pauseGameWhenLostFocus = false;


        public void OnApplicationFocus(bool focus) {
            if (GameController.Current.GameState != GameState.Playing) {
                return;
            }

            if (!focus) {
                GameController.Current.PauseGame();
            }
        }
    }
}
