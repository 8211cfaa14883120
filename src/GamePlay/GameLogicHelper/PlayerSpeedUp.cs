/*
 * Raises the player's horizontal speed by a set amount on each call.
 */
using GALDETRO.GamePlay.Movement;
using UnityEngine;

namespace GALDETRO.GamePlay.GameLogicHelper {
    public class PlayerSpeedUp : MonoBehaviour {

        [SerializeField]
        private float addingSpeed = 2f;

        public float AddingSpeed {
            get {
                return addingSpeed;
            }
            set {
                addingSpeed = value;
            }
        }


        public void AddSpeed() {
            FlexibleVector3 playerVelocity = InteractiveItem.PlayerLinearMover.Velocity;
            // Works on the velocity's original x: with 8 there and 2 added, SetOriginalX receives
            // 10, and repeated calls stack.
            float playerSpeed = playerVelocity.OriginalVector.x + AddingSpeed;
            InteractiveItem.PlayerLinearMover.Velocity.SetOriginalX(playerSpeed);
        }
    }
}
