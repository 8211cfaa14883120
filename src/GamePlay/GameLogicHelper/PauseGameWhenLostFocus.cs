using UnityEngine;

namespace GALDETRO.GamePlay.GameLogicHelper {
    /// <summary>
    /// Pauses only when pauseGameWhenLostFocus is set and only while Playing; getting focus back
    /// does not resume the game.
    /// </summary>
    public class PauseGameWhenLostFocus : MonoBehaviour {

        [SerializeField]
        private bool pauseGameWhenLostFocus = false;


        public void OnApplicationFocus(bool focus) {
            if (GameController.Current.GameState != GameState.Playing) {
                return;
            }

            if (!focus && pauseGameWhenLostFocus) {
                GameController.Current.PauseGame();
            }
        }
    }
}
