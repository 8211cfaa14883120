/*
 * Apply copies the three inspector switches onto the current GameInput, overwriting all of its tap
 * activations at once.
 */
using UnityEngine;
using UnityEngine.Events;

namespace GALDETRO.GamePlay.GameLogicHelper {
    public class ControlActivation : MonoBehaviour {
        [SerializeField]
        private bool powerupButtonActive = true;
        [SerializeField]
        private bool downButtonActive = true;
        [SerializeField]
        private bool upButtonActive = true;


        public void Apply() {
            // GameInput.Current is read at call time, not cached, so whichever input instance is
            // live when Apply runs is the one changed.
            GameInput gameInput = GameInput.Current;
            gameInput.ActiveTapDown = downButtonActive;
            gameInput.ActiveTapUp = upButtonActive;
            gameInput.ActiveTapPowerup = powerupButtonActive;
        }
    }
}
