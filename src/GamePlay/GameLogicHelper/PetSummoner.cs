/*
 * Forwards inspector calls to the shared pet state machine: one starts summoning, the other moves
 * it on to its next state.
 */
using UnityEngine;


namespace GALDETRO.GamePlay.GameLogicHelper {
    public class PetSummoner : MonoBehaviour {

        public void SummonPet() {
            InteractiveItem.PetStateMachine.StartSummoning();
        }

        public void MoveBackToGame() {
            InteractiveItem.PetStateMachine.NextState();
        }
    }
}
