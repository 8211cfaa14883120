using UnityEngine;

namespace GALDETRO.Pooling.Resetter {
    /// <summary>
    /// Saves and restores its object's own active state.
    /// </summary>
    public class SelfActivationResetter : MonoBehaviour, IResettable {

        private bool savedActiveSelf;


        public void SaveCurrentState() {
            savedActiveSelf = gameObject.activeSelf;
        }

        public void ResetToLastSavedState() {
            gameObject.SetActive(savedActiveSelf);
        }
    }
}
